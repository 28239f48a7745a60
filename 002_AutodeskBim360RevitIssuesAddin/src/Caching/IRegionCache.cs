/*
 * Resolves the Region for an account id asynchronously, with cancellation support.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public interface IRegionCache
{
    Task<Region> GetRegion(string accountId, CancellationToken ct);
}
