/*
 * Creates a 3D issue from the picked context and the attributes, returning a tuple of the new
 * issue id and a snapshot upload error string.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IIssueCreator
{
    Task<(Guid issueId, string snapshotUploadError)> Create3DIssue(ICreateIssue3DContext context, AccNewIssueAttributes newIssueAttributes,
        CancellationToken ct);

}
