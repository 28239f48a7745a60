/*
 * Builds each request's absolute URI before the rest of the pipeline runs. For the calling type
 * and method, it reads the class-level host attribute and the method-level HTTP attribute once,
 * picks a format provider, and caches all three. Scheme, host and port come from those attributes
 * and from the configured host override, with later sources winning. Path and query templates are
 * filled from same-named properties of the request object through the format provider, merged with
 * the override's path and query, and written to the request message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.Reflection
{
    /// <summary>
    /// Resolves the request URI based on client and method data at runtime
    /// </summary>
    public sealed class ReflectedUriHandler : RestClientPipelineDelegatingHandler, IDisposable
    {
        /// <summary>
        /// Per-method reflection results, cached so that attribute lookup and format provider
        /// creation happen once per cache key instead of once per request.
        /// </summary>
        private class UriHandlerCacheValue
        {
            public DefaultHostAttribute ClientAttribute { get; set; }

            public IReflectedUriFormatProvider FormatProvider { get; set; }

            public HttpMethodAttribute MethodAttribute { get; set; }
        }

        /// <summary>
        /// Host from the pipeline options. When set, its scheme, host and port win over both
        /// attributes, and its path and query are combined ahead of the method's templates.
        /// </summary>
        private readonly UriFragment _override;
        private readonly IMemoryCache _reflectionCache = new MemoryCache(new MemoryCacheOptions());

        /// <summary>
        /// For cleanup, if needed
        /// </summary>
        public void Dispose()
        {
            _reflectionCache?.Dispose();
        }

        /// <summary>
        /// When requests are reformatted (query string is trimmed, for example),
        /// should query values that are empty be removed.
        /// </summary>
        public bool RemoveEmptyQueryValues { get; set; }

        /// <summary>
        /// Specifies the default format for the uri if unspecified
        /// </summary>
        /// <remarks>
        /// Primarily designed for proxies
        /// </remarks>
        public IReflectedUriFormatProvider DefaultUriFormatProvider { get; set; }

        /// <summary>
        /// Calculated properties based on contextual information
        /// </summary>
        public ReflectedUriHandler(PipelineOptions configuration)
        {
            _override = configuration.Host;
            // Empty query values are dropped unless a caller sets this to false after
            // construction.
            RemoveEmptyQueryValues = true;
        }

        /// <summary>
        /// Allow for pre pipeline invocation manipulation of the request context
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override System.Threading.Tasks.Task PreInvokeAsync(IRestClientContext context, System.Threading.CancellationToken cancellationToken)
        {
            //Create endpoint data
            var uri = this.ResolveEndpoint(context);
            context.RequestContext.HttpRequest.RequestUri = uri;
            return System.Threading.Tasks.Task.FromResult(0);
        }

        private UriHandlerCacheValue GetOrCreateCacheValue(IRestClientContext context)
        {
            // The key joins the calling type name, request type, response type and method name, so
            // overloads that match on all four share one cache entry.
            var cacheKey = $"{context.RuntimeContext.CallingType.Name}.{context.RequestContext.Request.GetType()}.{context.ResponseContext.ResponseType}.{context.RuntimeContext.CallingMethodInfo.Name}";
            return _reflectionCache.GetOrCreate(cacheKey, cacheEntry =>
            {
                var callingType = context.RuntimeContext.CallingType.GetTypeInfo();

                //Class Level Attribute
                var clientAttribute = callingType.GetCustomAttribute<DefaultHostAttribute>();

                //Method Level Attribute
                var callingMethodInfo = context.RuntimeContext.CallingMethodInfo?.GetCustomAttribute<HttpMethodAttribute>(true);

                var cacheItem = new UriHandlerCacheValue { ClientAttribute = clientAttribute, MethodAttribute = callingMethodInfo };

                if (callingMethodInfo != null && callingMethodInfo.UriFormatProvider != null)
                {
                    // A provider type named on the method attribute is created through the
                    // request's service provider, which supplies its constructor dependencies.
                    cacheItem.FormatProvider = (IReflectedUriFormatProvider)ActivatorUtilities.CreateInstance(context.RequestProvider, callingMethodInfo.UriFormatProvider);
                }

                // Precedence is the method's provider, then DefaultUriFormatProvider, then a
                // ReflectedUriFormatProvider built from services. Because the result is cached,
                // later changes to DefaultUriFormatProvider do not reach entries already in the
                // cache.
                cacheItem.FormatProvider = cacheItem.FormatProvider
                                            ?? this.DefaultUriFormatProvider
                                            ?? (IReflectedUriFormatProvider)ActivatorUtilities.CreateInstance(context.RequestProvider, typeof(ReflectedUriFormatProvider));

                cacheEntry.Value = cacheItem;
                // An entry that is not read for five minutes expires and is rebuilt on the next
                // call.
                cacheEntry.SlidingExpiration = TimeSpan.FromMinutes(5);

                return cacheItem;
            });
        }

        private static UriFragment MergeFragments(IEnumerable<UriFragment> fragments)
        {
            var merged = new UriFragment();
            foreach (var f in fragments)
            {
                // Each fragment overwrites only the parts it sets, so the last non-null value
                // wins. For example, a class fragment with host a and port 80 followed by an
                // override with host b gives host b and port 80.
                merged.Scheme = f.Scheme ?? merged.Scheme;
                merged.Host = f.Host ?? merged.Host;
                merged.Port = f.Port ?? merged.Port;
            }
            return merged;
        }

        private Uri ResolveEndpoint(IRestClientContext context)
        {
            var ufs = new List<UriFragment>();

            var cacheValue = GetOrCreateCacheValue(context);

            //Class Level Attribute
            var clientAttribute = cacheValue.ClientAttribute;
            // Fragments are added weakest first: the class attribute, then the method attribute,
            // then the configured override.
            if (clientAttribute != null)
            {
                ufs.Add(new UriFragment
                {
                    Scheme = clientAttribute.Scheme,
                    Host = clientAttribute.Host,
                    Port = clientAttribute.Port
                });
            }

            var callingMethodInfo = cacheValue.MethodAttribute;
            if (callingMethodInfo != null)
            {
                ufs.Add(new UriFragment
                {
                    Scheme = callingMethodInfo.Scheme,
                    Host = callingMethodInfo.Host,
                    Port = callingMethodInfo.Port
                });
            }

            if (_override != null)
            {
                UriFragment overrider = new UriFragment { Host = _override.Host, Port = _override.Port, Scheme = _override.Scheme };
                ufs.Add(overrider);
            }

            var uf = MergeFragments(ufs);

            // When no source gives a port it stays unset, while scheme and host fall back to
            // HttpDefaults.
            uf.Scheme = uf.Scheme ?? HttpDefaults.Scheme;
            uf.Host = uf.Host ?? HttpDefaults.Host;

            var uriBuilder = new UriStringBuilder(uf);

            // The override path is passed first and the method template second.
            var combinedPath = UriStringBuilder.CombinePathComponents(_override?.Path, callingMethodInfo?.PathTemplate);
            var combinedQuery = UriStringBuilder.ParseQuery(_override?.Query);

            uriBuilder.Path = ResolvePath(context.RequestContext.Request, combinedPath, cacheValue.FormatProvider);
            uriBuilder.Query = ResolveQuery(context.RequestContext.Request, combinedQuery, callingMethodInfo?.QueryTemplate, cacheValue.FormatProvider, RemoveEmptyQueryValues);

            return uriBuilder.ToUri();
        }

        private static string ResolvePath(
            object instance,
            string pathTemplate,
            IReflectedUriFormatProvider uriFormatter)
        {
            if (string.IsNullOrWhiteSpace(pathTemplate))
            {
                return null;
            }

            var workingTemplate = pathTemplate;
            // Matches are taken from the original template while replacements go into a copy, so
            // substituted text is never rescanned. Replace swaps every occurrence of the token:
            // with Id = 7, /users/{Id}/orders becomes /users/ followed by the provider's text for
            // 7, then /orders.
            var m = Regex.Match(pathTemplate, @"{(\w+)}");
            while (m.Success)
            {
                var propName = m.Groups[1].Value;
                var prop = instance.GetType().GetProperty(propName);
                // Each placeholder must name a public property on the request object, and that
                // property's value must not be null.
                Check.IsNotNull(prop, "property info");
                var value = prop.GetValue(instance);
                Check.IsNotNull(value, "path value");
                var pathPart = uriFormatter.FormatPathVariable(value);
                workingTemplate = workingTemplate.Replace(m.Value, pathPart);
                m = m.NextMatch();
            }
            return workingTemplate;
        }

        private static string ResolveQuery(
            object instance,
            IDictionary<string, HashSet<string>> baseQuery,
            string queryTemplate,
            IReflectedUriFormatProvider uriFormatter,
            bool removeEmptyQueryValues)
        {
            // There is nothing to emit when there is neither a template nor an override query.
            if (string.IsNullOrWhiteSpace(queryTemplate) && !baseQuery.Any())
            {
                return null;
            }

            var templateParts = UriStringBuilder.ParseQuery(queryTemplate);
            // A template without both braces has no placeholders, so it is merged exactly as
            // parsed.
            if (queryTemplate == null || !queryTemplate.Contains("{") || !queryTemplate.Contains("}"))
            {
                return MergeQueries(baseQuery, templateParts, removeEmptyQueryValues);
            }

            var callingType = instance.GetType();
            // Only keys with a single value can be placeholders. ToList takes a snapshot because
            // the loop assigns into templateParts, which would otherwise break the enumeration.
            var csvs = templateParts.Where(x => x.Value.Count == 1).ToList();
            foreach (var p in csvs)
            {
                // A value such as {Name} is replaced by the formatted Name property. Unlike path
                // values, a null property value is passed on to the formatter.
                if (p.Value.Single().StartsWith("{") && p.Value.Single().EndsWith("}"))
                {
                    var propName = p.Value.Single().TrimStart('{').TrimEnd('}');
                    var propInfo = callingType.GetProperty(propName);
                    Check.IsNotNull(propInfo, $"Cannot find {propName} on type {callingType}.");
                    var propValue = propInfo.GetValue(instance);
                    var queryPart = uriFormatter.FormatQueryVariable(propValue);
                    templateParts[p.Key] = queryPart;
                }
            }
            return MergeQueries(baseQuery, templateParts, removeEmptyQueryValues);
        }

        private static string MergeQueries(
            IDictionary<string, HashSet<string>> q1,
            IDictionary<string, HashSet<string>> q2,
            bool removeEmptyQueryValues)
        {
            // Keys from both sides are grouped and their values unioned, so duplicates collapse:
            // {a:[1]} with {a:[2], b:[""]} gives {a:[1,2], b:[""]}.
            var merged = q1.Union(q2).GroupBy(x => x.Key)
                .ToDictionary(x => x.Key, x => new HashSet<string>(x.SelectMany(y => y.Value)));

            if (removeEmptyQueryValues)
            {
                // A key is dropped only when its single value is blank, so b above is removed,
                // while keys with several values are kept.
                merged = merged.Where(kvp => kvp.Value.Count != 1 || !string.IsNullOrWhiteSpace(kvp.Value.Single())).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }

            return UriStringBuilder.CombineQueryComponents(merged);
        }
    }
}
