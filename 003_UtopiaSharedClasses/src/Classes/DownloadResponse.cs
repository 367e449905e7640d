/*
 * Returns a downloaded file as a Stream together with its name, extension, length and identifier;
 * no JSON attributes are set.
 */
using System.IO;

namespace UtopiaSharedClasses.Classes
{
    public class DownloadResponse
    {
        public string FileName { get; set; }
        public string Extension { get; set; }
        public long ContentLength { get; set; }
        public Stream FileStream { get; set; }
        public string FileIdentifier { get; set; }
    }
}
