/*
 * HTTP failure exception for the fluent client, built either from a status code or from an
 * HttpResponseMessage, with an optional message, error summary and inner exception. Every
 * constructor passes its arguments unchanged to the matching HttpResponseException constructor and
 * adds no state, so all data comes from the base class. It is the type that the delegate overloads
 * of RequestBuilder.WithExceptionOnFailure must produce.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;

namespace Autodesk.Http.Fluent.Implementation
{
    [Serializable]
    public class FluentRestException : HttpResponseException
    {
        public FluentRestException(HttpStatusCode statusCode)
            : base(statusCode)
        {
        }

        public FluentRestException(HttpStatusCode statusCode, string message)
            : base(statusCode, message)
        {
        }

        public FluentRestException(HttpStatusCode statusCode, string message, string errorSummary)
            : base(statusCode, message, errorSummary)
        {
        }

        public FluentRestException(HttpStatusCode statusCode, string message, Exception innerException)
            : base(statusCode, message, innerException)
        {
        }

        public FluentRestException(HttpStatusCode statusCode, string message, string errorSummary, Exception innerException)
            : base(statusCode, message, errorSummary, innerException)
        {
        }

        public FluentRestException(HttpResponseMessage input)
            : base(input)
        {
        }

        public FluentRestException(HttpResponseMessage input, string message)
            : base(input, message)
        {
        }

        public FluentRestException(HttpResponseMessage input, string message, string errorSummary)
            : base(input, message, errorSummary)
        {
        }

        public FluentRestException(HttpResponseMessage input, string message, Exception innerException)
            : base(input, message, innerException)
        {
        }

        public FluentRestException(HttpResponseMessage input, string message, string errorSummary, Exception innerException)
            : base(input, message, errorSummary, innerException)
        {
        }

#pragma warning disable SYSLIB0051 // Type or member is obsolete
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected FluentRestException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
#pragma warning restore SYSLIB0051 // Type or member is obsolete
    }
}
