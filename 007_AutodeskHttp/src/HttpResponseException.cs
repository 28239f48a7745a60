/*
 * An exception that carries a whole HttpResponseMessage and an optional error summary, and
 * supports ISerializable serialization. GetObjectData flattens the response and, when one is
 * attached, its request into named entries, with headers held as HeaderDefinition lists. The
 * protected constructor rebuilds new message objects from those entries and parks the header lists
 * in non-serialized fields. The OnDeserialized callback then adds those headers and clears the
 * fields. Message bodies are not written, so a rebuilt Response has no content from the original.
 */
using Autodesk.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;

namespace Autodesk.Http
{
    [Serializable]
    public class HttpResponseException : Exception
    {
        /// <summary>
        /// These entry names are shared by GetObjectData and the deserialization constructor, so
        /// both must agree; renaming one makes existing serialized data unreadable.
        /// </summary>
        private const string ErrorSummaryKey         = "ErrorSummary";
        private const string ResponseVersionKey      = "Response.Version";
        private const string ResponseStatusCodeKey   = "Response.StatusCode";
        private const string ResponseReasonPhraseKey = "Response.ReasonPhrase";
        private const string ResponseHeadersKey      = "Response.Headers";
        private const string ResponseTrailingHeadersKey = "Response.TrailingHeaders";
        /// <summary>
        /// This boolean is written in every case; the request entries below it exist only when it
        /// is true.
        /// </summary>
        private const string RequestPresenceKey      = "Request.Exists";
        private const string RequestVersionKey       = "Request.Version";
        private const string RequestMethodKey        = "Request.Method";
        private const string RequestUriKey           = "Request.RequestUri";
        private const string RequestHeadersKey       = "Request.Headers";

        /// <summary>
        /// Status-code constructors build a new response with no RequestMessage, so serializing
        /// them writes Request.Exists as false.
        /// </summary>
        public HttpResponseException(System.Net.HttpStatusCode statusCode)
            : this(new HttpResponseMessage(statusCode))
        {
        }

        public HttpResponseException(System.Net.HttpStatusCode statusCode, string message)
            : this(new HttpResponseMessage(statusCode), message)
        {
        }

        public HttpResponseException(System.Net.HttpStatusCode statusCode, string message, string errorSummary)
            : this(new HttpResponseMessage(statusCode), message, errorSummary)
        {
        }

        public HttpResponseException(System.Net.HttpStatusCode statusCode, string message, Exception innerException)
            : this(new HttpResponseMessage(statusCode), message, innerException)
        {
        }

        public HttpResponseException(System.Net.HttpStatusCode statusCode, string message, string errorSummary, Exception innerException)
            : this(new HttpResponseMessage(statusCode), message, errorSummary, innerException)
        {
        }

        /// <summary>
        /// The message defaults to "HTTP response exception" and ErrorSummary to null.
        /// </summary>
        public HttpResponseException(HttpResponseMessage response)
            : this(response, "HTTP response exception")
        {
        }

        public HttpResponseException(HttpResponseMessage response, string message)
            : this(response, message, (string)null)
        {
        }

        public HttpResponseException(HttpResponseMessage response, string message, string errorSummary)
            : base(message)
        {
            response.IsNotNull(nameof(response));

            this.Response = response;
            this.ErrorSummary = errorSummary;
        }

        /// <summary>
        /// Forwards with a null error summary to the four-argument constructor, which passes
        /// innerException on to the base Exception.
        /// </summary>
        public HttpResponseException(HttpResponseMessage response, string message, Exception innerException)
            : this(response, message, null, innerException)
        {
        }

        public HttpResponseException(HttpResponseMessage response, string message, string errorSummary, Exception innerException)
            : base(message, innerException)
        {
            response.IsNotNull(nameof(response));

            this.Response = response;
            this.ErrorSummary = errorSummary;
        }

        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected HttpResponseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            info.IsNotNull(nameof(info));

            // Do the deserializaton going through the HttpResponseMessage
            _tempSerializingResponseHeaders = (List<HeaderDefinition>)info.GetValue(HttpResponseException.ResponseHeadersKey, typeof(List<HeaderDefinition>));
            // The header lists are only stored here, because the HeaderDefinition items inside
            // them may not be deserialized yet; SetValuesOnDeserialized reads them later.
            _tempSerializingResponseTrailingHeaders = (List<HeaderDefinition>)info.GetValue(HttpResponseException.ResponseTrailingHeadersKey, typeof(List<HeaderDefinition>));
            Version httpVersion = (Version)info.GetValue(HttpResponseException.ResponseVersionKey, typeof(Version));
            System.Net.HttpStatusCode httpStatusCode = (System.Net.HttpStatusCode)info.GetValue(HttpResponseException.ResponseStatusCodeKey, typeof(System.Net.HttpStatusCode));
            string httpReasonPhrase = info.GetString(HttpResponseException.ResponseReasonPhraseKey);
            var requestExists = info.GetBoolean(HttpResponseException.RequestPresenceKey);
            HttpRequestMessage requestMessage = null;
            // Request entries are read only when GetObjectData recorded a request; otherwise
            // RequestMessage stays null and no request header list is kept.
            if (requestExists)
            {
                Version requestVersion = (Version)info.GetValue(HttpResponseException.RequestVersionKey, typeof(Version));
                string requestMethod = info.GetString(HttpResponseException.RequestMethodKey);
                Uri requestUri = (Uri)info.GetValue(HttpResponseException.RequestUriKey, typeof(Uri));
                _tempSerializingRequestHeaders = (List<HeaderDefinition>)info.GetValue(HttpResponseException.RequestHeadersKey, typeof(List<HeaderDefinition>));
                // The method is rebuilt from its string name, e.g. "GET" becomes new
                // HttpMethod("GET").
                requestMessage = new HttpRequestMessage(new HttpMethod(requestMethod), requestUri) { Version = requestVersion };
            }

            this.Response = new HttpResponseMessage(httpStatusCode) { Version = httpVersion, ReasonPhrase = httpReasonPhrase, RequestMessage = requestMessage };
            // Set only on this path, so callers can tell a rebuilt exception from one raised
            // directly.
            this.IsFromSerialization = true;

            this.ErrorSummary = info.GetString(HttpResponseException.ErrorSummaryKey);
        }

        [OnDeserialized]
        private void SetValuesOnDeserialized(StreamingContext context)
        {
            // Runs once the formatter has finished the whole graph. Both response lists must be
            // present, since GetObjectData always writes them, even when they are empty.
            _tempSerializingResponseHeaders.IsNotNull(nameof(_tempSerializingResponseHeaders));
            _tempSerializingResponseTrailingHeaders.IsNotNull(nameof(_tempSerializingResponseTrailingHeaders));

            foreach (var tempSerializingResponseHeader in _tempSerializingResponseHeaders)
            {
                Response.Headers.Add(tempSerializingResponseHeader.Key, tempSerializingResponseHeader.Values);
            }

            foreach (var tempSerializingResponseHeader in _tempSerializingResponseTrailingHeaders)
            {
                Response.TrailingHeaders.Add(tempSerializingResponseHeader.Key, tempSerializingResponseHeader.Values);
            }

            // Update the request headers
            if (Response.RequestMessage != null)
            {
                // A request header list is required only when the constructor rebuilt a request.
                _tempSerializingRequestHeaders.IsNotNull(nameof(_tempSerializingRequestHeaders));
                foreach (var tempSerializingRequestHeader in _tempSerializingRequestHeaders)
                {
                    Response.RequestMessage.Headers.Add(tempSerializingRequestHeader.Key, tempSerializingRequestHeader.Values);
                }
            }

            // Reset the temp properties
            _tempSerializingResponseHeaders = null;
            _tempSerializingResponseTrailingHeaders = null;
            _tempSerializingRequestHeaders = null;
        }

        [Obsolete(DiagnosticId = "SYSLIB0051")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.IsNotNull(nameof(info));

            // Serialize the HttpResponseMessage (Headers)
            var httpResponseHeaders = new List<HeaderDefinition>();
            // Header value enumerations are copied into lists so they can be stored in
            // SerializationInfo as HeaderDefinition objects.
            foreach (var header in this.Response.Headers)
            {
                httpResponseHeaders.Add(new HeaderDefinition(header.Key, header.Value.ToList()));
            }

            var httpResponseTrailingHeaders = new List<HeaderDefinition>();
            foreach (var trailingHeader in this.Response.TrailingHeaders)
            {
                httpResponseTrailingHeaders.Add(new HeaderDefinition(trailingHeader.Key, trailingHeader.Value.ToList()));
            }

            info.AddValue(ResponseVersionKey, this.Response.Version);
            info.AddValue(ResponseStatusCodeKey, this.Response.StatusCode);
            info.AddValue(ResponseReasonPhraseKey, this.Response.ReasonPhrase);
            info.AddValue(ResponseHeadersKey, httpResponseHeaders);
            info.AddValue(ResponseTrailingHeadersKey, httpResponseTrailingHeaders);
            if (this.Response.RequestMessage != null)
            {
                var requestHeaders = new List<HeaderDefinition>();
                foreach (var requestHeader in this.Response.RequestMessage.Headers)
                {
                    requestHeaders.Add(new HeaderDefinition(requestHeader.Key, requestHeader.Value.ToList()));
                }
                info.AddValue(HttpResponseException.RequestPresenceKey, true);
                info.AddValue(HttpResponseException.RequestVersionKey, this.Response.RequestMessage.Version);
                info.AddValue(HttpResponseException.RequestMethodKey, this.Response.RequestMessage.Method.Method);
                info.AddValue(HttpResponseException.RequestUriKey, this.Response.RequestMessage.RequestUri);
                info.AddValue(HttpResponseException.RequestHeadersKey, requestHeaders);
            }
            else
            {
                info.AddValue(HttpResponseException.RequestPresenceKey, false);
            }

            // ErrorSummary may be null; GetString returns it as null when it is read back.
            info.AddValue(ErrorSummaryKey, this.ErrorSummary);

            // base.GetObjectData adds the Exception's own fields, such as message and inner
            // exception, which the base deserialization constructor restores.
            base.GetObjectData(info, context);
        }

        public HttpResponseMessage Response { get; }
        public string ErrorSummary { get; }
        /// <summary>
        /// True only for instances rebuilt by the deserialization constructor.
        /// </summary>
        public bool IsFromSerialization { get; }

        public override string ToString()
        {
            // Appends the response's own text, which includes status, reason phrase and headers,
            // after the standard exception text.
            return base.ToString() + Environment.NewLine + "Response: " + (Response == null ? null : Response.ToString());
        }

        [Serializable]
        private sealed class HeaderDefinition : ISerializable
        {
            public HeaderDefinition(string key, List<string> values)
            {
                // Both parts are checked, since the deserialization callback passes them straight
                // to Headers.Add.
                key.IsNotNull(nameof(key));
                values.IsNotNull(nameof(values));

                Key = key;
                Values = values;
            }

            private HeaderDefinition(SerializationInfo info, StreamingContext context)
            {
                info.IsNotNull(nameof(info));

                Key = info.GetString("Key");
                Values = (List<string>)info.GetValue("Values", typeof(List<string>));
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.IsNotNull(nameof(info));

                info.AddValue("Key", Key);
                info.AddValue("Values", Values);
            }

            public string Key { get; }
            public List<string> Values { get; }
        }

        /// <summary>
        /// These fields only carry data from the deserialization constructor to
        /// SetValuesOnDeserialized, and are null at all other times.
        /// </summary>
        [NonSerialized]
        private List<HeaderDefinition> _tempSerializingResponseHeaders;
        [NonSerialized]
        private List<HeaderDefinition> _tempSerializingResponseTrailingHeaders;
        [NonSerialized]
        private List<HeaderDefinition> _tempSerializingRequestHeaders;
    }
}
