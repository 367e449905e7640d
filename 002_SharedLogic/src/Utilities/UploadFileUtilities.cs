/*
 * Reads a file lazily, in chunks of up to 1 MiB.
 */
using System.Collections.Generic;
using System.IO;

namespace SharedLogic.Utilities
{
    public static class UploadFileUtilities
    {
        private const int CHUNK_SIZE_IN_BYTES = 1_048_576;

        /// <summary>
        /// The file's bytes in order, each chunk CHUNK_SIZE_IN_BYTES long but the last.
        /// </summary>
        public static IEnumerable<byte[]> GetChunks(string filePath)
        {
            // The file stays open until the enumeration finishes or its enumerator is disposed. An
            // empty file yields no chunks.
            using (var fileStream = File.OpenRead(filePath))
            {
                var buffer = new byte[CHUNK_SIZE_IN_BYTES];
                int bytesRead;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // The range copies, so the next read into the shared buffer leaves yielded
                    // chunks intact; a final read of 524,288 bytes yields a 524,288-byte chunk.
                    yield return buffer[..bytesRead];
                }
            }
        }
    }
}
