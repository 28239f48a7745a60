using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using Autodesk.Extensions;
using Autodesk.Http.Fluent.Implementation;

namespace Autodesk.Http.DevPortal
    {
    /// <summary>
    /// http exception that contains an apigee error
    /// </summary>
    /// <seealso cref="HttpResponseException" />
    [Serializable]
    public class ApigeeException : FluentRestException
        {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApigeeException"/> class.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="parsedResponse"></param>
        public ApigeeException(HttpResponseMessage response, ApigeeError parsedResponse)
            : base(response, CheckNotNull(parsedResponse).DeveloperMessage, CheckNotNull(parsedResponse).ErrorCode)
            {
            ApigeeError = parsedResponse;
            }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApigeeException"/> class.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <param name="parsedResponse"></param>
        /// <param name="innerException">The inner exception.</param>
        public ApigeeException(HttpResponseMessage response, ApigeeError parsedResponse, Exception innerException)
            : base(response, CheckNotNull(parsedResponse).DeveloperMessage, CheckNotNull(parsedResponse).ErrorCode, innerException)
            {
            ApigeeError = parsedResponse;
            }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApigeeException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="System.ArgumentNullException">
        /// info
        /// or
        /// context
        /// </exception>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected ApigeeException(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            info.IsNotNull(nameof(info));
            ApigeeError = (ApigeeError)info.GetValue(nameof(ApigeeError), typeof(ApigeeError));
            }

        /// <summary>
        /// Gets the apigee error.
        /// </summary>
        /// <value>
        /// The apigee error.
        /// </value>
        public ApigeeError ApigeeError { get; }

        /// <summary>
        /// Sets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">
        /// info
        /// or
        /// context
        /// </exception>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
            info.IsNotNull(nameof(info));
            info.AddValue(nameof(ApigeeError), ApigeeError);
            base.GetObjectData(info, context);
            }

        private static ApigeeError CheckNotNull(ApigeeError parsedResponse)
            {
            ((object)parsedResponse).IsNotNull(nameof(parsedResponse));
            return parsedResponse;
            }
        }
    }
