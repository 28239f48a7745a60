namespace Autodesk.Bim360.RevitAPI.Adapters.Extensions;

/// <summary>
///     Extension methods associated with any adapter implementations, namely for converting from adapter to Revit
///     objects.
/// </summary>
public static class AdapterExtensions
{
    /// <summary>
    ///     Converts a collection of adapters to their Revit counterparts
    /// </summary>
    /// <typeparam name="TAdapter">Type of input adapters, which must implement <see cref="IRevitAdapter" /></typeparam>
    /// <typeparam name="TRevit">Type of Revit object</typeparam>
    /// <param name="collection">Collection of adapters</param>
    /// <returns>Collection of Revit API objects</returns>
    public static ICollection<TRevit> ToRevit<TAdapter, TRevit>( this IEnumerable<TAdapter> collection )
        where TAdapter : IRevitAdapter
        where TRevit : class =>
        collection.Select( x => x.ToRevit<TRevit>() ).ToList();
}
