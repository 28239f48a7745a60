/*
 * Asynchronously returns a read-only collection of viewable identifiers for one model version,
 * identified by project Guid and version URN.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public interface IViewableIdentifiersCache
{
    Task<IReadOnlyCollection<ViewableIdentifier>> GetViewableIdentifiers(Guid projectId, string versionUrn, CancellationToken ct);
}
