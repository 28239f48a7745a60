/*
 * Accumulates everything needed for one HTTP call through a fluent chain, then hands itself to the
 * client's SendAsync. It sends along a RequestMarshaller wrapping it, a response marshaller, the
 * cancellation token and the timeout. Each implemented interface exposes one stage of the chain
 * (method, path, query, body, headers, invocation), and every stage method returns this same
 * instance typed as the next stage. The method, body marshaller, exception marshaller and signer
 * can each be assigned once only, and a second assignment throws InvalidOperationException. Path
 * fragments, query values, form-signing overrides and content encodings accumulate, while the
 * other content headers and the timeout are overwritten by each call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Collections;
using Autodesk.Extensions.Json.Serialization;
using Autodesk.Http.Pipeline;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Autodesk.Http.Fluent.Implementation
{
    public class RequestBuilder :
        RestRequest,
        ISelectMethod,
        IInvoke,
        IRequestParts,
        IBuildPath,
        IBuildQuery,
        IContent
    {
        
        /// <summary>
        /// Client that performs the send; every response and send method passes this builder to its
        /// SendAsync.
        /// </summary>
        private readonly IExtendableFluentRestClient _client;
        private readonly IJsonSerializationSettingsProvider _jsonSerializationSettingsProvider;
        
        /// <summary>
        /// Once-only pair: the flag records that an assignment happened even when the value was
        /// null, so SendingNoBody followed by any SendingX call still throws.
        /// </summary>
        private IContentMarshaller _contentMarshaller;
        private bool _contentMarshallerSet;
        
        /// <summary>
        /// Set only through WithExceptionOnFailure, with the same once-only rule as the body
        /// marshaller.
        /// </summary>
        private IExceptionMarshaller _expectionMarshaller;
        private bool                 _expectionMarshallerSet;
        
        /// <summary>
        /// Stays null unless WithSigner is called; the send methods pass whatever is here.
        /// </summary>
        private IRestRequestSigner _restRequestSigner;
        private bool _restRequestSignerSet;
        
        /// <summary>
        /// Set by the verb properties such as GET or POST.
        /// </summary>
        private HttpMethod _httpMethod;
        private bool       _httpMethodSet;




        /// <summary>
        /// The getter returns null both before any body choice and after SendingNoBody; the flag is
        /// what tells these two cases apart.
        /// </summary>
        public IContentMarshaller ContentMarshaller
        {
            get { return _contentMarshaller; }
            private set
            {
                // The null check and the flag together reject a second assignment, whether the
                // first one stored a marshaller or null.
                if (_contentMarshaller != null || _contentMarshallerSet)
                {
                    throw new InvalidOperationException("Not possible to set multiple content marshallers");
                }

                _contentMarshallerSet = true;
                _contentMarshaller = value;
            }
        }

        public IExceptionMarshaller ExceptionMarshaller
        {
            get { return _expectionMarshaller; }
            private set
            {
                
                if (_expectionMarshaller != null || _expectionMarshallerSet)
                {
                    throw new InvalidOperationException("Not possible to set multiple exception marshallers");
                }

                _expectionMarshallerSet = true;
                _expectionMarshaller = value;
            }
        }

        public IRestRequestSigner Signer
        {
            get { return _restRequestSigner; }
            private set
            {
                if (_restRequestSigner != null || _restRequestSignerSet)
                {
                    throw new InvalidOperationException("Not possible to set multiple request signers");
                }

                _restRequestSignerSet = true;
                _restRequestSigner = value;
            }
        }

        
        /// <summary>
        /// Reading two verb properties on one builder throws, because the first sets the flag; for
        /// example, GET followed by POST fails on POST.
        /// </summary>
        public HttpMethod Method
        {
            get { return _httpMethod; }

            private set
            {
                if (_httpMethod != null || _httpMethodSet)
                {
                    throw new InvalidOperationException("Not possible to set multiple HTTP methods");
                }

                _httpMethodSet = true;
                _httpMethod = value;
            }
        }
        
        /// <summary>
        /// Segments from AddPathFragment and AddRelativeUrl, kept in call order; each one has
        /// passed the non-blank check.
        /// </summary>
        public IList<string> PathItems { get; }

        /// <summary>
        /// Maps each query name to its values. The values are held in a HashSet, so one name can
        /// carry several distinct values (tag=a, then tag=b), while a repeated identical pair adds
        /// nothing.
        /// </summary>
        public Dictionary<string, HashSet<string>> QueryValues { get; }
        
        /// <summary>
        /// Non-blank label that is validated at construction.
        /// </summary>
        public string RequestName { get; }
        
        // Request Headers
        
        //The Content-Encoding request header lists any encodings that have been applied to the requestbody. If any encodings are chained, they are specified in the order parsed.
        //https://www.keycdn.com/support/request-header/content-encoding
        public ICollection<string> ContentEncoding { get; }

        //The Content-MD5 header is a base64 encoded 128-bit MD5 digest of the message body. This is used as a message integrity check to verify that the data is the same data that was originally sent.
        //https://www.keycdn.com/support/request-header/content-md5
        public byte[]       ContentMd5      { get; private set; }

        /// <summary>
        /// These content header properties are overwritten on every call, unlike the once-only
        /// members above.
        /// </summary>
        public long? ContentLength { get; private set; }
        public MediaTypeHeaderValue      ContentType     { get; private set; }
        public ContentRangeHeaderValue   ContentRange    { get; private set; }

        public ContentDispositionHeaderValue ContentDisposition { get; private set; }
        /// <summary>
        /// Passed as the last argument of every SendAsync call. It is null when WithRequestTimeout
        /// was never called or was called with null.
        /// </summary>
        public TimeSpan?                     RequestTimeout     { get; private set; }




        /// <summary>
        /// Form keys registered by WithSigningPayloadAsFormParameter; being a set, registering a
        /// key twice keeps a single entry.
        /// </summary>
        public HashSet<string> FormSigningOverrides { get; }


        /// <summary>
        /// Validates all three arguments and creates the empty collections; the method, body,
        /// signer and exception marshaller all start unset.
        /// </summary>
        public RequestBuilder(
            IExtendableFluentRestClient client,
            IJsonSerializationSettingsProvider jsonSerializationSettingsProvider,
            string requestName
        )
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(jsonSerializationSettingsProvider, nameof(jsonSerializationSettingsProvider));
            Check.IsNotNullOrWhitespace(requestName, nameof(requestName));

            _client = client;
            _jsonSerializationSettingsProvider = jsonSerializationSettingsProvider;

            PathItems = new List<string>();
            QueryValues = new Dictionary<string, HashSet<string>>();

            RequestName = requestName;
            
            FormSigningOverrides = new HashSet<string>();
            ContentEncoding = new List<string>();

        }


        /// <summary>
        /// Every response method passes the same request-side arguments: this builder, Signer, a
        /// new RequestMarshaller over this builder, the token and RequestTimeout. The methods
        /// differ only in the response marshaller and the result type. Here the marshaller is a
        /// DefaultJsonResponseMarshaller&lt;T&gt; built from the settings provider.
        /// </summary>
        public Task<JsonResponse<T>> GetResponseAsync<T>(CancellationToken cancellationToken = default(CancellationToken))
        {
            return _client.SendAsync<JsonResponse<T>>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                new DefaultJsonResponseMarshaller<T>(_jsonSerializationSettingsProvider),
                cancellationToken,
                RequestTimeout
            );
        }

        /// <summary>
        /// TMarshaller is created with new(), so a custom JSON marshaller used here needs a public
        /// parameterless constructor.
        /// </summary>
        public Task<JsonResponse<TMessage>> GetResponseAsync<TMessage, TMarshaller>(CancellationToken cancellationToken = default(CancellationToken)) where TMarshaller : JsonResponseMarshaller<TMessage>, new()
        {
            return _client.SendAsync<JsonResponse<TMessage>>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                new TMarshaller(),
                cancellationToken,
                RequestTimeout
            );
        }

        /// <summary>
        /// Takes a caller-built marshaller instance, for marshallers that need constructor
        /// arguments.
        /// </summary>
        public Task<JsonResponse<TMessage>> GetResponseAsync<TMessage>(JsonResponseMarshaller<TMessage> responseMarshaller, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _client.SendAsync<JsonResponse<TMessage>>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                responseMarshaller,
                cancellationToken,
                RequestTimeout
            );
        }

        /// <summary>
        /// Uses a fresh default StringResponseMarshaller; the overload below accepts a
        /// caller-supplied one.
        /// </summary>
        public Task<StringResponse> GetResponseAsStringAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return _client.SendAsync<StringResponse>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                new StringResponseMarshaller(),
                cancellationToken,
                RequestTimeout
            );
        }

        public Task<StringResponse> GetResponseAsStringAsync(StringResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _client.SendAsync<StringResponse>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                responseMarshaller,
                cancellationToken,
                RequestTimeout
            );
        }

        /// <summary>
        /// Uses a fresh default StreamResponseMarshaller; the overload below accepts a
        /// caller-supplied one.
        /// </summary>
        public Task<StreamResponse> GetResponseAsStreamAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return _client.SendAsync<StreamResponse>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                new StreamResponseMarshaller(),
                cancellationToken,
                RequestTimeout
            );
        }

        public Task<StreamResponse> GetResponseAsStreamAsync(StreamResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _client.SendAsync<StreamResponse>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                responseMarshaller,
                cancellationToken,
                RequestTimeout
            );
        }

        /// <summary>
        /// Expects no response body; the marshaller type is instantiated through its new()
        /// constraint.
        /// </summary>
        public Task<EmptyResponse> SendAsync<TMarshaller>(CancellationToken cancellationToken = default(CancellationToken)) where TMarshaller : EmptyResponseMarshaller, new()
        {
            return _client.SendAsync<EmptyResponse>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                new TMarshaller(),
                cancellationToken,
                RequestTimeout
            );
        }

        public Task<EmptyResponse> SendAsync(EmptyResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _client.SendAsync<EmptyResponse>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                responseMarshaller,
                cancellationToken,
                RequestTimeout
            );
        }

        /// <summary>
        /// The most general form, taking any IRestResponseMarshaller and any RestResponse type with
        /// a parameterless constructor; TResponse becomes the type argument of the client's
        /// SendAsync.
        /// </summary>
        public Task<TResponse> SendAsync<TResponse>(IRestResponseMarshaller responseMarshaller, CancellationToken cancellationToken = default(CancellationToken)) where TResponse : RestResponse, new()
        {
            return _client.SendAsync<TResponse>
            (
                this,
                Signer,
                new RequestMarshaller(this),
                responseMarshaller,
                cancellationToken,
                RequestTimeout
            );
        }
        
        /// <summary>
        /// Shorthand for SendAsync&lt;EmptyResponseMarshaller&gt;, which creates the default
        /// EmptyResponseMarshaller.
        /// </summary>
        public Task<EmptyResponse> SendAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync<EmptyResponseMarshaller>(cancellationToken);
        }



        /// <summary>
        /// A null value is skipped rather than stored, so optional headers can be passed without a
        /// guard; the header name itself must be non-blank.
        /// </summary>
        public IInvoke WithHeader
        (
            string header,
            string value
        )
        {
            Check.IsNotNullOrWhitespace(header, nameof(header));

            if (value != null)
            {
                Headers[header] = value;
            }

            return this;
        }
        
        public IInvoke WithHeader
        (
            string header,
            long? value
        )
        {
            Check.IsNotNullOrWhitespace(header, nameof(header));

            if (value.HasValue)
            {
                // Invariant culture keeps the text independent of the current thread culture.
                Headers[header] = value.Value.ToString(CultureInfo.InvariantCulture);
            }

            return this;
        }

        public IInvoke WithHeader
        (
            string header,
            int? value
        )
        {
            Check.IsNotNullOrWhitespace(header, nameof(header));

            if (value.HasValue)
            {
                Headers[header] = value.Value.ToString();
            }

            return this;
        }

        public IInvoke WithHeader
        (
            string header,
            bool? value
        )
        {
            Check.IsNotNullOrWhitespace(header, nameof(header));

            if (value.HasValue)
            {
                // bool.ToString gives "True" or "False", and lowering it yields "true" or "false".
                Headers[header] = value.Value.ToString().ToLowerInvariant();
            }

            return this;
        }
        
        public IInvoke WithHeader
        (
            string header,
            Guid? value
        )
        {
            Check.IsNotNullOrWhitespace(header, nameof(header));

            if (value.HasValue)
            {
                // The default Guid format is the hyphenated 36-character form.
                Headers[header] = value.Value.ToString();
            }

            return this;
        }

        /// <summary>
        /// Formats through EnumToString, which checks the value with Check.IsDefined before any
        /// header is written.
        /// </summary>
        public IInvoke WithEnumHeader<T>
        (
            string header,
            T? value
        )
            where T : struct, IConvertible
        {
            Check.IsNotNullOrWhitespace(header, nameof(header));

            if (value.HasValue)
            {
                Headers[header] = EnumToString(value.Value);
            }

            return this;
        }


        /// <summary>
        /// Overwrites any earlier value; the once-only rule applies only to the method, body,
        /// signer and exception marshaller.
        /// </summary>
        public IInvoke WithContentLength(long? value)
        {
            ContentLength = value;
            return this;
        }
        public IInvoke WithContentMd5(byte[] value)
        {
            ContentMd5 = value;
            return this;
        }
        public IInvoke WithContentType(MediaTypeHeaderValue value)
        {
            ContentType = value;
            return this;
        }
        public IInvoke WithContentRange(ContentRangeHeaderValue value)
        {
            ContentRange = value;
            return this;
        }
        public IInvoke WithContentDisposition(ContentDispositionHeaderValue value)
        {
            ContentDisposition = value;
            return this;
        }
        /// <summary>
        /// Encodings accumulate in the order they are added.
        /// </summary>
        public IInvoke WithContentEncoding(string encoding)
        {
            ContentEncoding.Add(encoding);
            return this;
        }

        /// <summary>
        /// When enabled is false the call does nothing and the name is not even validated;
        /// otherwise it forwards to the two-argument overload.
        /// </summary>
        public IBuildQuery QueryItem
        (
            bool enabled,
            string name,
            string value
        )
        {
            if (!enabled)
            {
                return this;
            }

            return QueryItem(name, value);
        }

        public IBuildQuery QueryItem
        (
            string name,
            string value
        )
        {
            Check.IsNotNullOrWhitespace(name, nameof(name));

            // A null value adds nothing, while a name repeated with different values collects
            // every value.
            if (value != null)
            {
                QueryValues.AddToValueCollection(name, value);
            }

            return this;
        }

        public IBuildQuery QueryItem
        (
            bool enabled,
            string name,
            int? value
        )
        {
            if (!enabled)
            {
                return this;
            }

            return QueryItem(name, value);
        }
        
        public IBuildQuery QueryItem
        (
            string name,
            int? value
        )
        {
            Check.IsNotNullOrWhitespace(name, nameof(name));

            if (value.HasValue)
            {
                // Invariant culture keeps the number text independent of the current thread
                // culture.
                QueryValues.AddToValueCollection(name, value.Value.ToString(CultureInfo.InvariantCulture));
            }

            return this;
        }

        public IBuildQuery QueryItem
        (
            bool enabled,
            string name,
            long? value
        )
        {
            if (!enabled)
            {
                return this;
            }

            return QueryItem(name, value);
        }

        public IBuildQuery QueryItem
        (
            string name,
            long? value
        )
        {
            Check.IsNotNullOrWhitespace(name, nameof(name));

            if (value.HasValue)
            {
                QueryValues.AddToValueCollection(name, value.Value.ToString(CultureInfo.InvariantCulture));
            }

            return this;
        }

        public IBuildQuery QueryItem
        (
            bool enabled,
            string name,
            bool? value
        )
        {
            if (!enabled)
            {
                return this;
            }

            return QueryItem(name, value);
        }

        public IBuildQuery QueryItem
        (
            string name,
            bool? value
        )
        {
            Check.IsNotNullOrWhitespace(name, nameof(name));

            if (value.HasValue)
            {
                // Lowercased like the bool header, so true becomes "true".
                QueryValues.AddToValueCollection(name, value.Value.ToString().ToLowerInvariant());
            }

            return this;
        }
        
        public IBuildQuery QueryItem
        (
            bool enabled,
            string name,
            Guid? value
        )
        {
            if (!enabled)
            {
                return this;
            }

            return QueryItem(name, value);
        }

        public IBuildQuery QueryItem
        (
            string name,
            Guid? value
        )
        {
            Check.IsNotNullOrWhitespace(name, nameof(name));

            if (value.HasValue)
            {
                QueryValues.AddToValueCollection(name, value.Value.ToString());
            }

            return this;
        }

        public IBuildQuery QueryEnumItem<T>
        (
            bool enabled,
            string name,
            T? value
        )
            where T : struct, IConvertible
        {
            if (!enabled)
            {
                return this;
            }

            return QueryEnumItem(name, value);
        }

        public IBuildQuery QueryEnumItem<T>
        (
            string name,
            T? value
        )
            where T : struct, IConvertible
        {
            Check.IsNotNullOrWhitespace(name, nameof(name));

            if (value.HasValue)
            {
                // Goes through the same defined-member check as WithEnumHeader.
                QueryValues.AddToValueCollection(name, EnumToString(value.Value));
            }

            return this;
        }

        /// <summary>
        /// Every SendingX method assigns ContentMarshaller, so a builder allows one body choice
        /// only; a second choice, including SendingNoBody, throws.
        /// </summary>
        public IInvoke SendingBody(IContentMarshaller marshaller)
        {
            Check.IsNotNull(marshaller, nameof(marshaller));

            ContentMarshaller = marshaller;

            return this;
        }

        public IInvoke SendingBody(Func<HttpContent> body)
        {
            Check.IsNotNull(body, nameof(body));

            // Wraps a synchronous content factory; the delegate is stored here, not invoked.
            ContentMarshaller = new SyncDelegateContentMarshaller(body);

            return this;
        }

        public IInvoke SendingBody(Func<CancellationToken, Task<HttpContent>> body)
        {
            Check.IsNotNull(body, nameof(body));

            // Same as above, but for a factory that produces the content asynchronously with a
            // cancellation token.
            ContentMarshaller = new AsyncDelegateContentMarshaller(body);

            return this;
        }

        public IInvoke SendingStringBody
        (
            string body
        )
        {
            Check.IsNotNull(body, nameof(body));

            ContentMarshaller = new StringContentMarshaller(body);

            return this;
        }

        public IInvoke SendingStringBody
        (
            string body,
            Encoding encoding
        )
        {
            Check.IsNotNull(body, nameof(body));

            // Same as the overload above, with a caller-chosen encoding passed to the marshaller.
            ContentMarshaller = new StringContentMarshaller(body, encoding);

            return this;
        }

        public IInvoke SendingJsonBody
        (
            object body,
            Maybe<JsonSerializerSettings> serializerSettings = default
        )
        {
            Check.IsNotNull(body, nameof(body));

            // The caller's settings win when the Maybe holds a value; otherwise the provider's
            // settings with DefaultNamingStrategy apply, which keeps member names as declared. The
            // fallback argument is evaluated before Or runs, so the provider is asked for settings
            // even when the caller supplied some.
            var settings = serializerSettings.Or(_jsonSerializationSettingsProvider.CreateSerializerSettings(new DefaultNamingStrategy()));

            ContentMarshaller = new JsonContentMarshaller(body, settings);

            return this;
        }


        public IInvoke SendingFormBody(
            Dictionary<string, string> formParameters
        )
        {
            Check.IsNotNull(formParameters, nameof(formParameters));


            // FormContentMarshaller keeps this dictionary by reference, and its OverrideKey writes
            // into it, so any override also changes the caller's dictionary. This must be called
            // before WithSigningPayloadAsFormParameter, which requires it.
            ContentMarshaller = new FormContentMarshaller(formParameters);

            return this;
        }

        public IInvoke SendingStreamBody
        (
            Stream stream
        )
        {
            Check.IsNotNull(stream, nameof(stream));



            ContentMarshaller = new StreamContentMarshaller(stream);
            // A single fixed stream instance records true for the content-reuse request property.
            Properties[RestRequestPropertyConstants.RequestMarshallingHttpContentReusePropertyName] = true;

            return this;
        }

        

        public IInvoke SendingStreamBody
        (
            Func<Stream> streamGettor
        )
        {
            Check.IsNotNull(streamGettor, nameof(streamGettor));



            ContentMarshaller = new StreamContentMarshaller(streamGettor);
            // The stream-factory overload records false for that same property.
            Properties[RestRequestPropertyConstants.RequestMarshallingHttpContentReusePropertyName] = false;

            return this;
        }
        
        

        /// <summary>
        /// This getter has a side effect: reading it stores an explicit null marshaller, after
        /// which any SendingX call throws. DebuggerBrowsable Never keeps the debugger from
        /// evaluating it and triggering the setter.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IInvoke SendingNoBody
        {
            get
            {
                ContentMarshaller = null;

                return this;
            }
        }
        
        
        
        /// <summary>
        /// Order matters: the body must already be a marshaller implementing
        /// IFormParametersOverride, such as the one from SendingFormBody, or this throws. It then
        /// sets the header-signing-control property to false and adds the key to
        /// FormSigningOverrides, and calling it with several keys registers each one.
        /// </summary>
        public IInvoke WithSigningPayloadAsFormParameter(string key)
        {
            if (!(ContentMarshaller is IFormParametersOverride))
            {
                throw new InvalidOperationException("You cannot set a form parameter to be overridden with the payload from an attached signer without form content to be marshalled that allows overriding - ensure your marshaller derives from IFormParametersOverride");
            }
            Properties[RestRequestPropertyConstants.RequestHeaderSigningControlPropertyName] = false;
            FormSigningOverrides.Add(key);
            return this;

        }



        public IBuildPath AddPathFragment
        (
            string pathItem
        )
        {
            // Blank fragments are rejected here, and this check also applies to every segment
            // added through AddRelativeUrl.
            Check.IsNotNullOrWhitespace(pathItem, nameof(pathItem));

            PathItems.Add(pathItem);

            return this;
        }

        public IBuildPath AddRelativeUrl
        (
            string relativeUrl
        )
        {
            // Each path segment goes through AddPathFragment, and only when a '?' is present is
            // the query parsed. Each query value then goes through QueryItem, so null values are
            // skipped and repeated names accumulate.
            var path = UriStringBuilder.ParsePath(relativeUrl);

            foreach (var p in path)
            {
                AddPathFragment(p);
            }

            if (relativeUrl.IndexOf("?", StringComparison.Ordinal) >= 0)
            {
                var query = UriStringBuilder.ParseQuery(relativeUrl);

                foreach (var kvp in query)
                {
                    foreach (var value in kvp.Value)
                    {
                        QueryItem(kvp.Key, value);
                    }
                }
            }

            return this;
        }

        
        /// <summary>
        /// The verb getters set Method, so they are hidden from the debugger to keep inspection
        /// from assigning it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath GET
        {
            get {
                Method = HttpMethod.Get;
                return this;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath HEAD
        {
            get {
                Method = HttpMethod.Head;
                return this;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath OPTIONS
        {
            get
            {
                Method = HttpMethod.Options;
                return this;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath PATCH
        {
            get
            {
                // Built from the method name string rather than taken from a static HttpMethod
                // member.
                Method = new HttpMethod("PATCH");
                return this;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath POST
        {
            get
            {
                Method = HttpMethod.Post;
                return this;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath PUT
        {
            get
            {
                Method = HttpMethod.Put;
                return this;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath DELETE
        {
            get
            {
                Method = HttpMethod.Delete;
                return this;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IBuildPath TRACE
        {
            get
            {
                Method = HttpMethod.Trace;
                return this;
            }
        }


        
        /// <summary>
        /// Once-only. The three overloads accept an IExceptionMarshaller, or a synchronous or
        /// asynchronous delegate that maps an HttpResponseMessage to a FluentRestException.
        /// </summary>
        public IInvoke WithExceptionOnFailure(
            IExceptionMarshaller exceptionMarshaller
        )
        {
            Check.IsNotNull(exceptionMarshaller, nameof(exceptionMarshaller));

            ExceptionMarshaller = exceptionMarshaller;

            return this;
        }

        public IInvoke WithExceptionOnFailure(
            Func<HttpResponseMessage, FluentRestException> exceptionMarshaller
        )
        {
            Check.IsNotNull(exceptionMarshaller, nameof(exceptionMarshaller));

            ExceptionMarshaller = new SyncDelegateExceptionMarshaller(exceptionMarshaller);

            return this;
        }

        public IInvoke WithExceptionOnFailure(
            Func<HttpResponseMessage, Task<FluentRestException>> exceptionMarshaller
        )
        {
            Check.IsNotNull(exceptionMarshaller, nameof(exceptionMarshaller));

            ExceptionMarshaller = new AsyncDelegateExceptionMarshaller(exceptionMarshaller);

            return this;
        }

        /// <summary>
        /// Once-only; without this call Signer remains null, and null is what the send methods pass
        /// on.
        /// </summary>
        public IInvoke WithSigner(IRestRequestSigner signer)
        {
            Check.IsNotNull(signer, nameof(signer));

            Signer = signer;

            return this;
        }

        public IInvoke WithRequestTimeout(TimeSpan? timeout)
        {
            // Overwrites the timeout, and passing null clears one set earlier.
            RequestTimeout = timeout;

            return this;
        }

        /// <summary>
        /// A null dictionary is ignored. Otherwise each pair is added to the same Properties that
        /// SendingStreamBody and WithSigningPayloadAsFormParameter write to.
        /// </summary>
        public IInvoke WithProperties(IDictionary<string, object> properties)
        {
            if (properties != null)
            {
                foreach (var kvp in properties)
                {
                    Properties.Add(kvp.Key, kvp.Value);
                }
            }
            

            return this;
        }

        
        /// <summary>
        /// Shared by the enum header and query methods: the value must pass Check.IsDefined for T,
        /// and Enum&lt;T&gt;.ToString then produces the text.
        /// </summary>
        private string EnumToString<T>(T value)
            where T : struct, IConvertible
        {
            Check.IsDefined(typeof(T), value, nameof(value));

            return global::Autodesk.Extensions.Enum<T>.ToString(value, true);
        }
    }
}
