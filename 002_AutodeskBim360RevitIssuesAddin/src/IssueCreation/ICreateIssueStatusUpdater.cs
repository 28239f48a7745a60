/*
 * Asynchronously updates the create-issue status for the active view, given its unique id and
 * whether it is 3D.
 */
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface ICreateIssueStatusUpdater
{
    Task UpdateStatus(string activeViewUniqueId, bool activeViewIs3d, CancellationToken ct);
}
