using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Threading;

namespace Autodesk.Extensions.Streams
{
    /// <summary>
    /// Creates a stream which will compute the SHA1 hash of a given stream while it
    /// is being read from or written without requiring it to be seekable.
    /// As it is not seekable, no stream can be created without specifying itself as
    /// the underlying stream.
    ///
    /// See <see cref="Md5Stream"/>
    /// for a non-seekable stream which computes a MD5 hash.
    /// </summary>
    public class Sha1Stream : NonSeekableStream
    {
        private readonly SHA1Managed _sha1Read;
        private readonly SHA1Managed _sha1Written;

        public Sha1Stream(Stream baseStream, bool disposeUnderlying = true)
            : base(baseStream, disposeUnderlying)
        {
            _sha1Read = new SHA1Managed();
            _sha1Written = new SHA1Managed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _sha1Read.Dispose();
                _sha1Written.Dispose();
                base.Dispose(true);
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int result = base.Read(buffer, offset, count);
            _sha1Read.TransformBlock(buffer, offset, result, null, 0);
            return result;
        }

        public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            int result = await base.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false);
            _sha1Read.TransformBlock(buffer, offset, result, null, 0);
            return result;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _sha1Written.TransformBlock(buffer, offset, count, null, 0);
            base.Write(buffer, offset, count);
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            _sha1Written.TransformBlock(buffer, offset, count, null, 0);
            return base.WriteAsync(buffer, offset, count, cancellationToken);
        }

        public byte[] GetSha1Read()
        {
            _sha1Read.TransformFinalBlock(new byte[0], 0, 0);
            return _sha1Read.Hash;
        }

        public byte[] GetSha1Written()
        {
            _sha1Written.TransformFinalBlock(new byte[0], 0, 0);
            return _sha1Written.Hash;
        }
    }
}
