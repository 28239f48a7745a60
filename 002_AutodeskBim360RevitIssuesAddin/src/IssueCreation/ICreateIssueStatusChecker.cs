/*
 * Asynchronously works out the create-issue status from the active view's unique id, whether that
 * view is 3D, and the active model props.
 */
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface ICreateIssueStatusChecker
{
    Task<CreateIssueStatus> GetCreateIssueStatus(string activeViewUniqueId, bool activeViewIs3D, IssueModelProps activeModelProps, CancellationToken ct);
}
