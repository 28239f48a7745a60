/*
 * Asynchronously returns the 2D transforms for one viewable, keyed by project id, version URN and
 * viewable id; the call can be cancelled.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public interface ITwoDimensionalViewableTransformsCache
{
    Task<TwoDimensionalViewableTransforms> GetTwoDimensionalViewableTransforms(Guid projectId, string versionUrn,
        string viewableId, CancellationToken ct);
}
