using System;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Fluent;
using Autodesk.Http.Fluent.Implementation;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// an exception marshaller that converts an http response to a FluentRestException using
    /// a synchronous delegate function
    /// </summary>
    public class SyncDelegateExceptionMarshaller : IExceptionMarshaller
    {
        private readonly Func<HttpResponseMessage, FluentRestException> del;

        /// <summary>
        /// Constructor for SyncDelegateExceptionMarshaller
        /// </summary>
        /// <param name="del">the synchronous delegate function that translates an http response message to a FluentRestException</param>
        public SyncDelegateExceptionMarshaller(Func<HttpResponseMessage, FluentRestException> del)
        {
            this.del = del;
        }

        // IExceptionMarshaller.GetException()
        public Task<FluentRestException?> GetException(HttpResponseMessage http)
        {
            return Task.FromResult<FluentRestException?>(this.del(http));
        }
    }
}
