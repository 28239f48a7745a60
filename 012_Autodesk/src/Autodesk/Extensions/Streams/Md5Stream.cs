using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Threading;

namespace Autodesk.Extensions.Streams
{
    /// <summary>
    /// Creates a stream which will compute the MD5 hash of a given stream while it
    /// is being read from or written without requiring it to be seekable.
    /// As it is not seekable, no stream can be created without specifying itself as
    /// the underlying stream.
    ///
    /// See <see cref="Sha1Stream"/>
    /// for a non-seekable stream which computes a SHA1 hash.
    /// </summary>
    public class Md5Stream : NonSeekableStream
    {
        private readonly MD5 _md5Read;
        private readonly MD5 _md5Written;

        public Md5Stream(Stream baseStream, bool disposeUnderlying = true)
            : base(baseStream, disposeUnderlying)
        {
            _md5Read = MD5.Create();
            _md5Written = MD5.Create();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _md5Read.Dispose();
                _md5Written.Dispose();
                base.Dispose(true);
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int result = base.Read(buffer, offset, count);
            _md5Read.TransformBlock(buffer, offset, result, null, 0);
            return result;
        }

        public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            int result = await base.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false);
            _md5Read.TransformBlock(buffer, offset, result, null, 0);
            return result;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _md5Written.TransformBlock(buffer, offset, count, null, 0);
            base.Write(buffer, offset, count);
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            _md5Written.TransformBlock(buffer, offset, count, null, 0);
            return base.WriteAsync(buffer, offset, count, cancellationToken);
        }

        public byte[] GetMd5Read()
        {
            _md5Read.TransformFinalBlock(new byte[0], 0, 0);
            return _md5Read.Hash;
        }

        public byte[] GetMd5Written()
        {
            _md5Written.TransformFinalBlock(new byte[0], 0, 0);
            return _md5Written.Hash;
        }
    }
}
