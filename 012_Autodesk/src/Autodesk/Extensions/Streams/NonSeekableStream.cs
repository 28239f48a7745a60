/*
 * Base for streams that pass reads, writes, flushing and Length through to a wrapped stream while
 * refusing any change of position, so data moves strictly forward; whether disposal reaches the
 * wrapped stream is fixed at construction.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Extensions.Streams
{
    /// <summary>
    /// Forwards reads and writes to an underlying stream and refuses to seek, so that whatever a
    /// derived stream computes over the bytes sees each of them once and in order.
    /// </summary>
    public abstract class NonSeekableStream : Stream
    {
        private readonly Stream _baseStream;
        /// <summary>
        /// When true, this stream owns the wrapped stream and disposes it along with itself.
        /// </summary>
        private readonly bool _disposeUnderlying;

        protected NonSeekableStream(Stream baseStream, bool disposeUnderlying)
        {
            Check.IsNotNull(baseStream, nameof(baseStream));
            _baseStream = baseStream;
            _disposeUnderlying = disposeUnderlying;
        }

        public override bool CanRead => _baseStream.CanRead;
        public override bool CanSeek => false;
        public override bool CanWrite => _baseStream.CanWrite;
        /// <summary>
        /// Length is still taken from the wrapped stream, which may itself throw
        /// NotSupportedException if it cannot seek.
        /// </summary>
        public override long Length => _baseStream.Length;

        public override long Position
        {
            // Reading Position is allowed, so callers can still learn how far the wrapped stream
            // has advanced.
            get => _baseStream.Position;
            set => throw new NotSupportedException();
        }

        public override void Flush() => _baseStream.Flush();

        public override int Read(byte[] buffer, int offset, int count) => _baseStream.Read(buffer, offset, count);

        public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) =>
            _baseStream.ReadAsync(buffer, offset, count, cancellationToken);

        public override void Write(byte[] buffer, int offset, int count) => _baseStream.Write(buffer, offset, count);

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) =>
            _baseStream.WriteAsync(buffer, offset, count, cancellationToken);

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            // When disposing is false (the finalizer path), the wrapped stream is left alone,
            // because it may already have been finalized.
            if (disposing && _disposeUnderlying)
                _baseStream.Dispose();
            base.Dispose(disposing);
        }
    }
}
