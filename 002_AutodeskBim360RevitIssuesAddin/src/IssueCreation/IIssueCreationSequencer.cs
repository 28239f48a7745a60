/*
 * Turns user-entered new-issue attributes into an issue asynchronously; the token lets the caller
 * cancel the sequence.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IIssueCreationSequencer
{
    Task CreateIssueFromUserInput(AccNewIssueAttributes newIssueAttributes, CancellationToken ct);
}
