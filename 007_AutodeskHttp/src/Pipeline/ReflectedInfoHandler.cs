/*
 * Before a request runs, records the calling assembly, method and declaring type on the runtime
 * context. The method is found by reflecting over the calling type for one public method that
 * returns Task of the response type and takes the request type. That method's name, cut at
 * "Async", becomes the request name. Candidate lists sit in a static memory cache with a
 * five-minute sliding expiry. No match or several matches raise InvalidOperationException.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;

namespace Autodesk.Http.Pipeline
{
    public class ReflectedInfoHandler : RestClientPipelineHandlerBase
    {
        /// <summary>
        /// Static, so all handler instances share one cache and reuse each other's reflection
        /// results.
        /// </summary>
        private static readonly IMemoryCache _reflectionCache = new MemoryCache(new MemoryCacheOptions());
        private readonly Type _callingType;
        private readonly AssemblyName _assemblyName;
        private readonly Type _type;


        /// <summary>
        /// The assembly name is read once here rather than on every request.
        /// </summary>
        public ReflectedInfoHandler(Type callingType)
        {
            Check.IsNotNull(callingType, "calling type");
            _callingType = callingType;
            _assemblyName = _callingType.GetTypeInfo().Assembly.GetName();
            // The runtime type, not this class, so subclasses get separate cache keys.
            _type = GetType();
        }


        public override Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
        {
            //set the reflected info, short circuit our reflection if we can
            context.RuntimeContext.CallingAssemblyName = _assemblyName;
            // The request type is taken from the runtime request object, so a derived request must
            // appear as a parameter type in the matched signature.
            MethodInfo method = GetCallingMethodInfo(_callingType, context.RequestContext.Request.GetType(), context.ResponseContext.ResponseType, context.RequestProvider);
            context.RuntimeContext.CallingMethodInfo = method;
            context.RuntimeContext.CallingType = method.DeclaringType;

            //calc the request name while we are here
            string methodName = context.RuntimeContext.CallingMethodInfo.Name;
            // Case-insensitive and cut at the first occurrence, so "GetItemsAsync" gives
            // "GetItems", while a name without "Async" is kept whole.
            int idx = methodName.IndexOf("Async", StringComparison.OrdinalIgnoreCase);
            string requestName = idx != -1 ? methodName.Substring(0, idx) : methodName;
            context.RequestContext.RequestName = requestName;
            return Task.FromResult(0);
        }

        private MethodInfo GetCallingMethodInfo(Type callingType, Type requestType, Type responseType, IServiceProvider provider)
        {
            //create our cache key
            string cacheKey = string.Format("{0}.{1}.{2}.{3}", _type, callingType, requestType, responseType);
            // The key combines handler, calling, request and response types, so each distinct
            // request/response pair on a caller is reflected once until the entry expires.
            if (!_reflectionCache.TryGetValue(cacheKey, out IEnumerable<MethodInfo> matches))
            {
                //simple matching algorithm: a method named anything, taking in request as first param, returning Task<ResponseType>
                Type type = callingType;
                // An interface is swapped for the concrete type resolved from the request's
                // service provider, and the search runs on that type's methods.
                if (callingType.IsInterface)
                    type = provider.GetService(callingType).GetType();

                // For a response type of Foo this builds Task<Foo>, which must equal the method's
                // return type exactly.
                Type taskType = typeof(Task<>).MakeGenericType(responseType);

                MethodInfo[] methods = type.GetMethods();
                // The request type may sit at any parameter position, not only the first.
                matches = methods.Where(m => m.ReturnType == taskType && m.GetParameters().Any(p => p.ParameterType == requestType));
                _reflectionCache.Set(cacheKey, matches, new MemoryCacheEntryOptions()
                {
                    SlidingExpiration = TimeSpan.FromMinutes(5.0)
                });
            }

            // Only a single candidate is accepted; InvalidMatch then describes the failure as
            // either no match or several.
            Maybe<MethodInfo> method = matches.SingleOrMaybe();
            if (method.HasNoValue)
                throw InvalidMatch(matches, requestType, responseType);

            MethodInfo callingMethod = method.Value;
            return callingMethod;
        }

        /// <summary>
        /// Builds, without throwing, the error text listing every conflicting method name so the
        /// caller can throw it.
        /// </summary>
        private Exception InvalidMatch(IEnumerable<MethodInfo> methods, Type requestType, Type responseType)
        {
            if (!methods.Any())
                return new InvalidOperationException("No matching signature found for: Task<" + responseType.Name + "> Method (" + requestType.Name + ", ...)");

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Multiple matching signatures:");
            foreach (var method in methods)
                sb.AppendLine("Task<" + responseType.Name + "> " + method.Name + " (" + requestType.Name + ", ...)");
            return new InvalidOperationException(sb.ToString());
        }
    }
}
