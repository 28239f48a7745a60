/*
 * Provides 2D issue positions. TryGetCachedPosition returns a bool and hands the position back
 * through an out parameter. EnsureAllPositionsAreRequested asynchronously requests positions for
 * the given issues in a project.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPin2DAccPositionProvider
{
    bool TryGetCachedPosition(Guid issueId, out Acc2DIssuePosition position);
    Task EnsureAllPositionsAreRequested(Guid projectId, IReadOnlyCollection<Acc2DIssueItem> requiredIssues, CancellationToken cancellationToken = default);
}
