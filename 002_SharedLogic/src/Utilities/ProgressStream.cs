/*
 * Wraps another stream so that each Read and Write raises its own event and then BytesMoved, both
 * carrying the inner stream's position after the call; seeks and length changes pass through
 * without any event. Disposing the wrapper disposes the inner stream and then raises Disposed, so
 * a listener following the progress can tell when the stream is finished.
 */
using System;
using System.IO;

namespace SharedLogic.Utilities
{
    /// <summary>
    /// Wraps a stream and reports each read and write with the wrapped stream's position.
    /// </summary>
    public class ProgressStream : Stream
    {
        private readonly Stream _innerStream;

        public event ProgressStreamReportDelegate BytesRead;
        public event ProgressStreamReportDelegate BytesWritten;
        public event ProgressStreamReportDelegate BytesMoved;
        public event EventHandler Disposed;

        public ProgressStream(Stream innerStream)
        {
            _innerStream = innerStream;
        }

        public override bool CanRead => _innerStream.CanRead;
        public override bool CanSeek => _innerStream.CanSeek;
        public override bool CanWrite => _innerStream.CanWrite;
        public override long Length => _innerStream.Length;

        public override long Position
        {
            get { return _innerStream.Position; }
            set { _innerStream.Position = value; }
        }

        public override void Flush()
        {
            _innerStream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Reports even when zero bytes are read at the end of the stream, so a listener may
            // see the same position twice.
            var bytesRead = _innerStream.Read(buffer, offset, count);
            Report(BytesRead);
            return bytesRead;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _innerStream.Write(buffer, offset, count);
            Report(BytesWritten);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // Seek and SetLength raise no event, so a listener learns of a new position only at
            // the next read or write.
            return _innerStream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _innerStream.SetLength(value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _innerStream.Dispose();
                // Raised after the inner stream is disposed, and only on an explicit Dispose,
                // since a finalizer call passes disposing as false.
                Disposed?.Invoke(this, EventArgs.Empty);
            }
            base.Dispose(disposing);
        }

        private void Report(ProgressStreamReportDelegate bytesEvent)
        {
            // The position is read after the operation, so it shows where the stream ended up:
            // writing 4096 bytes from position 0 reports 4096. One args object is shared by both
            // events.
            var args = new ProgressStreamReportEventArgs(_innerStream.Position);
            bytesEvent?.Invoke(this, args);
            BytesMoved?.Invoke(this, args);
        }
    }

    /// <summary>
    /// Carries the inner stream's position at the time of the report; for a stream written from its
    /// start, this equals the number of bytes written so far.
    /// </summary>
    public class ProgressStreamReportEventArgs : EventArgs
    {
        public ProgressStreamReportEventArgs(long streamPosition)
        {
            StreamPosition = streamPosition;
        }

        public long StreamPosition { get; private set; }
    }
}
