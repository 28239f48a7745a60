/*
 * Asynchronously reports whether a view, given by its unique id, is published in the given project
 * version.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IPublishedViewChecker
{
    Task<bool> IsViewPublished(string viewUniqueId, Guid projectId, string versionUrn, CancellationToken ct);
}
