using System;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Fluent;
using Autodesk.Http.Fluent.Implementation;

namespace Autodesk.Http.Fluent.Implementation
{
    /// <summary>
    /// an exception marshaller that converts an http response to a FluentRestException
    /// using an asynchronous delegate function 
    /// </summary>
    public class AsyncDelegateExceptionMarshaller : IExceptionMarshaller
    {
        private readonly Func<HttpResponseMessage, Task<FluentRestException?>> del;

        /// <summary>
        /// Constructor for AsyncDelegateExceptionMarshaller
        /// </summary>
        /// <param name="del">the asynchronous delegate function that translates an http response message to a FluentRestException</param>
        public AsyncDelegateExceptionMarshaller(Func<HttpResponseMessage, Task<FluentRestException?>> del)
        {
            this.del = del;
        }

        // IExceptionMarshaller.GetException()
        public Task<FluentRestException?> GetException(HttpResponseMessage http)
        {
            return this.del(http);
        }
    }
}
