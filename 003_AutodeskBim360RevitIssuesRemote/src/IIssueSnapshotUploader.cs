/*
 * Contract for uploading an issue's snapshot bytes within a project, returning a string
 * asynchronously.
 */
namespace Autodesk.Bim360.Revit.Issues.Remote
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    
    public interface IIssueSnapshotUploader
    {
        Task<string> UploadIssueSnapshot(Guid projectId, Guid issueId, byte[] snapshot, CancellationToken cancellationToken);
    }
}
