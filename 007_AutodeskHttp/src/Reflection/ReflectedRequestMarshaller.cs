/*
 * Builds an HttpRequestMessage from a RestRequest by reading attributes on the request type and on
 * the client method that ReflectedInfoHandler recorded in the runtime context. MarshalAsync
 * fetches per-request-type metadata (header properties, body properties or a single target
 * property, and the HTTP method) from a static cache, applies headers, method and Accept values,
 * then hands the body to the subclass's SerializeObjectAsync for POST, PUT and PATCH only. Both
 * MarshalAsync and GetRequestName depend on the calling type and method being set in the runtime
 * context before they run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.Caching.Memory;

namespace Autodesk.Http.Reflection;
public abstract class ReflectedRequestMarshaller : RequestMarshallerBase
{
    /// <summary>
    ///     The "AcceptedResponseTypes" request header(s) to apply.
    /// </summary>
    /// <value>
    ///     The accepted response types.
    /// </value>
    protected List<string> AcceptedResponseTypes { get; } = new();

    /// <summary>
    ///     The reflection cache.
    /// </summary>
    private static readonly IMemoryCache ReflectionCache =
        new MemoryCache(new MemoryCacheOptions());

    /// <summary>
    /// Runtime type of the concrete marshaller, used only to name it in the missing-handler error
    /// message.
    /// </summary>
    private readonly Type _thisType;

    protected ReflectedRequestMarshaller()
    {
        _thisType = GetType();
    }

    /// <summary>
    ///     Adds the headers that are properties on the input parameter.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="headerProperties">The header properties.</param>
    /// <param name="input">The rest input object.</param>
    /// <param name="httpRequest">The HTTP request message.</param>
    protected virtual void AddHeaderProperties(
        IRestClientContext context,
        Dictionary<string, PropertyInfo> headerProperties,
        RestRequest input,
        HttpRequestMessage httpRequest)
    {
        // Each entry maps a header name to the property holding its value; the value sent is the
        // property's ToString(), or null when the property is null.
        foreach (var headerPropInfo in headerProperties)
        {
            httpRequest.Headers.Add(
                headerPropInfo.Key,
                headerPropInfo.Value.GetValue(input)?.ToString());
        }
    }

    protected virtual bool CanSerialize(IRestClientContext context, HttpRequestMessage httpRequest)
    {
        // HttpMethod equality compares the method text, so a new PATCH instance matches a PATCH
        // method set elsewhere.
        return httpRequest.Method == HttpMethod.Post ||
               httpRequest.Method == HttpMethod.Put ||
               httpRequest.Method == new HttpMethod("PATCH");
    }

    protected virtual HttpMethod GetHttpMethod(IRestClientContext context)
    {
        var methodInfo = context.RuntimeContext.CallingMethodInfo;
        // Inherited attributes count, so an attribute on an overridden base method also applies.
        // This runs inside the cache factory, so it is evaluated once per cache entry rather than
        // per call.
        var httpMethodAttribute = methodInfo.GetCustomAttribute<HttpMethodAttribute>(true);
        Check.IsNotNull(
            httpMethodAttribute,
            nameof(HttpMethodAttribute));
        Check.IsNotNull(httpMethodAttribute.Method, nameof(httpMethodAttribute.Method));

        return httpMethodAttribute.Method;
    }

    [return: NotNull]
    protected virtual object GetObjectToSerialize(
        ReflectedRequestMarshallerInfo info,
        RestRequest input)
    {
        // Picks the body in order: the value of the [MarshalTarget] property, else a name-to-value
        // dictionary of the serializable properties, else an empty dictionary. When a target
        // property exists but holds null, SerializableProperties is null too, so the body becomes
        // the empty dictionary.
        var objToSerialize = info.TargetProperty?.GetValue(input) ??
                             info.SerializableProperties?.ToDictionary(k => k.Key, v => v.Value.GetValue(input)) ??
                             new Dictionary<string, object>();

        return objToSerialize;
    }

    [return: NotNull]
    protected virtual ReflectedRequestMarshallerInfo GetReflectedRequestMarshallerInfo(
        IRestClientContext context,
        Type restRequestType)
    {
        Check.IsNotNull(context, nameof(context));
        Check.IsNotNull(context.RuntimeContext, nameof(context.RuntimeContext));
        Check.IsNotNull(
            context?.RuntimeContext?.CallingType,
            $"{typeof(RuntimeContext)} not set up, {_thisType} is a {typeof(ReflectedRequestMarshaller)} which is not supported without a {typeof(ReflectedInfoHandler)} in the pipeline");

        var runtimeContext = context.RuntimeContext;

        // Entries are keyed by calling type, calling method name and request type, so one request
        // type used from two client methods gets separate entries, each with its own HTTP method.
        var cacheKey = $"{runtimeContext.CallingType.FullName}.{runtimeContext.CallingMethodInfo.Name}.{restRequestType.FullName}";
        var regInfo = ReflectionCache.GetOrCreate(
            cacheKey,
            entry =>
            {
                var properties = restRequestType.GetProperties();
                var targetProperty = properties.SingleOrDefault(p => p.GetCustomAttributes().Any(a => a is MarshalTargetAttribute));

                // The sliding window keeps an entry alive as long as it is read at least every
                // five minutes; SingleOrDefault above throws if more than one property carries
                // [MarshalTarget].
                entry.SlidingExpiration = TimeSpan.FromMinutes(5);
                return new ReflectedRequestMarshallerInfo
                {
                    TargetProperty = targetProperty,
                    SerializableProperties = GetSerializableProperties(targetProperty, properties),
                    HeaderProperties = GetHeaderProperties(properties),
                    Method = GetHttpMethod(context)
                };
            });

        return regInfo;
    }

    /// <summary>
    ///     Parse the object to marshal, adding any "header" properties, and allowing override of the body.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="input">The object to marshal.</param>
    /// <param name="ct">The cancellation token.</param>
    public override async Task<HttpRequestMessage> MarshalAsync(
        IRestClientContext context,
        RestRequest input,
        CancellationToken ct)
    {
        var httpRequest = new HttpRequestMessage();

        var info = GetReflectedRequestMarshallerInfo(context, input.GetType());

        AddHeaders(context, input, httpRequest);

        AddHeaderProperties(context, info.HeaderProperties, input, httpRequest);

        // The method must be set before CanSerialize runs, since that check decides from it
        // whether a body is written.
        httpRequest.Method = info.Method;

        // Each entry in AcceptedResponseTypes becomes an Accept value;
        // ReflectedJsonRequestMarshaller adds application/json in its constructor.
        AcceptedResponseTypes.ForEach(s => httpRequest.Headers.Accept.ParseAdd(s));

        if (CanSerialize(context, httpRequest))
        {
            var objToSerialize = GetObjectToSerialize(info, input);

            //Not checking for nulls, we have the pipeline guarantee's that we will not be using un serializable objects.
            httpRequest.Content = await SerializeObjectAsync(context, objToSerialize, ct)
                .ConfigureAwait(false);
        }

        return httpRequest;
    }

    public override Task<string> GetRequestName(IRestClientContext context, RestRequest request, CancellationToken ct)
    {
        Check.IsNotNull(context, nameof(context));
        Check.IsNotNull(context.RuntimeContext, nameof(context.RuntimeContext));
        Check.IsNotNull(context.RuntimeContext.CallingMethodInfo, nameof(context.RuntimeContext.CallingMethodInfo));

        var methodName = context.RuntimeContext.CallingMethodInfo.Name;
        // Strips a trailing Async in any letter case: GetUserAsync (12 characters) gives index 7
        // and the name GetUser; a name without the suffix is returned unchanged.
        var index = methodName.EndsWith("Async", StringComparison.OrdinalIgnoreCase) ? methodName.Length - "Async".Length : -1;
        var requestName = index != -1 ? methodName.Substring(
            startIndex: 0,
            length: index) : methodName;

        return Task.FromResult(requestName);
    }

    /// <summary>
    ///     Serialize the content only if the http request is of a type that would even be serializable.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="objToSerialize">The un-serialized object.</param>
    /// <param name="ct"></param>
    /// <returns></returns>
    protected abstract Task<HttpContent> SerializeObjectAsync(IRestClientContext context, object objToSerialize, CancellationToken ct);

    /// <summary>
    /// When two properties declare the same header name, the later one in GetProperties order
    /// replaces the earlier in the dictionary.
    /// </summary>
    private static Dictionary<string, PropertyInfo> GetHeaderProperties(PropertyInfo[] properties)
    {
        var headerProperties = new Dictionary<string, PropertyInfo>();
        foreach (var prop in properties)
        {
            var rh = prop.GetCustomAttribute<MarshalHeaderAttribute>();
            if (rh != null)
            {
                headerProperties[rh.HeaderName] = prop;
            }
        }
        return headerProperties;
    }

    private static Dictionary<string, PropertyInfo> GetSerializableProperties(
        PropertyInfo targetProperty,
        PropertyInfo[] properties)
    {
        if (targetProperty == null)
        {
            // Only used when no target property exists; otherwise null is returned and the
            // target's value is the whole body. Properties declared on RestRequest or RestMessage,
            // header properties and ignored properties are left out, and each key is the
            // [MarshalName] name or else the property name. ToDictionary throws if two properties
            // end up with the same key.
            return properties
            .Where(
                p =>
                    p.DeclaringType != typeof(RestRequest) &&
                    p.DeclaringType != typeof(RestMessage) &&
                    !p.GetCustomAttributes().Any(a => a is MarshalHeaderAttribute || a is MarshalIgnoreAttribute))
            .ToDictionary(
                k => k.GetCustomAttribute<MarshalNameAttribute>()?.Name ?? k.Name,
                v => v);
        }

        return null;
    }

    /// <summary>
    ///     Container for reflection-based marshaller metadata.
    /// </summary>
    protected class ReflectedRequestMarshallerInfo
    {
        [NotNull] public Dictionary<string, PropertyInfo> HeaderProperties { get; set; }

        [NotNull] public HttpMethod Method { get; set; }

        [NotNull] public Dictionary<string, PropertyInfo> SerializableProperties { get; set; }

        [MaybeNull] public PropertyInfo TargetProperty { get; set; }
    }
}
