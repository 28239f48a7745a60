using System;
using System.IO;

namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// Request Response with body in the form of a raw readable stream
    /// </summary>
    public class StreamResponse : RestResponse, IDisposable
    {
        /// <summary>
        /// Constructs a StreamResponse with default values
        /// </summary>
        public StreamResponse()
        {
        }

        /// <summary>
        /// Disposes the resource Stream
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Body?.Dispose();
            }
        }

        // IDisposable.Dispose()
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// The stream to read from
        /// </summary>
        public Stream Body { get; set; }
    }
}
