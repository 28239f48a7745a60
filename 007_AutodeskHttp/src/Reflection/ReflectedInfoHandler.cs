using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.Caching.Memory;

namespace Autodesk.Http.Reflection;
public class ReflectedInfoHandler : RequestInfoHandler
{
    /// <summary>
    ///     GetCachedCallMethodInfo results.
    /// </summary>
    /// <remarks>
    ///     This cache should effectively last for the lifespan of the application prior to any
    ///     recycling (due to memory, process, etc.). The total number of entries in this cache is
    ///     bounded by:
    ///     {Client specific methods that use the ReflectedRestClient} * {all possible responses for the specific reflected
    ///     rest client}
    ///     Or in other words, each client method has a known number of response paths, and for a specific reflected rest client,
    ///     we do not expect
    ///     there to be more than a single client response (i.e. IQuery&lt;SomeResponse&gt;) for any given method.
    ///     Therefore, we expect this cache to stop growing after a certain amount of time (or usage of all methods) but never be
    ///     completely evicted
    ///     due to constant usage.
    /// </remarks>
    private static readonly IMemoryCache _reflectionCache =
        new MemoryCache(new MemoryCacheOptions());

    private readonly Type _callingType;
    private readonly AssemblyName _assemblyName;
    private readonly Type _type;

    /// <summary>
    ///     Initializes a new instance of the <see cref="ReflectedInfoHandler" /> class.
    /// </summary>
    /// <param name="callingType">The "custom" client that is making a call.</param>
    /// <exception cref="System.ArgumentNullException">
    ///     callingType cannot be null.
    /// </exception>
    public ReflectedInfoHandler(Type callingType)
    {
        Check.IsNotNull(callingType, nameof(callingType));

        _callingType = callingType;
        _assemblyName = _callingType.GetTypeInfo().Assembly.GetName();
        _type = GetType();
    }

    /// <summary>Before any handlers are called in the pipeline.</summary>
    /// <param name="context">The context.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public override Task PreInvokeAsync(IRestClientContext context, CancellationToken cancellationToken)
    {
        Check.IsNotNull(context, nameof(context));

        context.RuntimeContext.CallingAssemblyName = _assemblyName;

        var callingMethodInfo = GetCallingMethodInfo(
            _callingType,
            context.RequestContext.Request.GetType(),
            context.ResponseContext.ResponseType,
            context.RequestProvider
        );
        context.RuntimeContext.CallingMethodInfo = callingMethodInfo;
        context.RuntimeContext.CallingType = callingMethodInfo.DeclaringType;

        return base.PreInvokeAsync(context, cancellationToken);
    }

    private MethodInfo GetCallingMethodInfo(Type callingType, Type requestType, Type responseType, IServiceProvider provider)
    {
        var key = $"{_type}.{callingType}.{requestType}.{responseType}";

        if (!_reflectionCache.TryGetValue<IEnumerable<MethodInfo>>(key, out var matchingMethods))
        {
            //If the calling type is an interface we should use the implementing instance
            var theType = callingType;
            if (callingType.IsInterface)
            {
                theType = provider.GetService(callingType).GetType();
            }

            var taskType = typeof(Task<>).MakeGenericType(responseType);
            matchingMethods = theType
                .GetMethods()
                .Where(
                    m =>
                    {
                        if (m.ReturnType == taskType)
                        {
                            var parameters = m.GetParameters();
                            return parameters.Any(p => p.ParameterType == requestType);
                        }
                        return false;
                    }
                );

            matchingMethods = _reflectionCache.Set(
                key,
                matchingMethods,
                new MemoryCacheEntryOptions
                {
                    SlidingExpiration = TimeSpan.FromMinutes(5)
                });
        }

        var singleOrDefaultMethod = matchingMethods.SingleOrMaybe();
        if (singleOrDefaultMethod.HasNoValue)
        {
            throw InvalidMatch(
                matchingMethods,
                requestType,
                responseType);
        }

        return singleOrDefaultMethod.Value;
    }

    private Exception InvalidMatch(
        IEnumerable<MethodInfo> methods,
        Type requestType,
        Type responseType)
    {
        if (!methods.Any())
        {
            return new InvalidOperationException(
                $"No matching signature found for: Task<{responseType.Name}> Method ({requestType.Name}, ...)");
        }

        var sb = new StringBuilder();
        sb.AppendLine("Multiple matching signatures:");
        foreach (var m in methods)
        {
            sb.AppendLine(
                $"Task<{responseType.Name}> {m.Name} ({requestType.Name}, ...)");
        }

        return new InvalidOperationException(sb.ToString());
    }
}
