using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public interface IExpensiveLookupCache<TArgs, TResponse>
{
    /// <summary>
    /// Gets data from the cache - it will be generated and stored if this hasn't already been done.
    /// </summary>
    Task<TResponse> GetCachedResponse(IExpensiveLookup<TArgs, TResponse> impl, TArgs arguments, CancellationToken ct);
}

public interface IExpensiveLookup<in TArgs, TResponse>
{
    /// <summary>
    /// Get the result of an expensive computation - used with the IExpensiveLookupCache interface to cache that result.
    /// </summary>
    Task<TResponse> GetResult(TArgs arguments, CancellationToken ct);

    /// <summary>
    /// Get the key to use when caching the results of GetResult
    /// </summary>
    string GetCacheKey(TArgs arguments);
}
