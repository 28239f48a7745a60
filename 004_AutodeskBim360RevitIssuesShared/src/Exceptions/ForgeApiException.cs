/*
 * Serializable exception that can carry an HTTP status code, which is kept when the exception is
 * serialized and deserialized, such as across AppDomains.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

namespace Autodesk.Bim360.Revit.Issues.Shared.Exceptions
{
    [Serializable]
    public class ForgeApiException : Exception
    {
        public HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Constructors that take no status leave StatusCode at its default of 0.
        /// </summary>
        public ForgeApiException()
        {
        }

        public ForgeApiException(string message) : base(message)
        {
        }

        public ForgeApiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Passes a null message, so the base Exception supplies its default message.
        /// </summary>
        public ForgeApiException(HttpStatusCode statusCode) : this(statusCode, null)
        {
        }

        public ForgeApiException(HttpStatusCode statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        protected ForgeApiException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            StatusCode = (HttpStatusCode)info.GetValue(nameof(StatusCode), typeof(HttpStatusCode));
        }

        /// <summary>
        /// Writes StatusCode under its property name; the protected constructor reads it back with
        /// the same key, so the two must stay in step.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            info.AddValue(nameof(StatusCode), StatusCode);

            base.GetObjectData(info, context);
        }
    }
}
