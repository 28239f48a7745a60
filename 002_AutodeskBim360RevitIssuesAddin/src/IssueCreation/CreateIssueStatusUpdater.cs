/*
 * Recomputes whether an issue can be created for the active view and stores the result in the
 * shared application state. If no model is active, or the token is canceled before or after the
 * check, the stored status is left as it was.
 */
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class CreateIssueStatusUpdater : ICreateIssueStatusUpdater
    {
        private readonly ICreateIssueStatusChecker _createIssueStatusChecker;
        private readonly IApplicationState _state;

        public CreateIssueStatusUpdater(ICreateIssueStatusChecker createIssueStatusChecker, IApplicationState state)
        {
            _createIssueStatusChecker = createIssueStatusChecker;
            _state = state;
        }

        public async Task UpdateStatus(string activeViewUniqueId, bool activeViewIs3d, CancellationToken ct)
        {
            // If no active model then don't perturb anything. This should never happen.
            Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.IssueModelProps activeModel = _state.ActiveModel;
            if (activeModel == null)
            {
                return;
            }
            
            ct.ThrowIfCancellationRequested();

            // Refresh CreateIssueStatus
            CreateIssueStatus updatedStatus = await _createIssueStatusChecker
                .GetCreateIssueStatus(activeViewUniqueId, activeViewIs3d, activeModel, ct).ConfigureAwait(false);
            
            // Checked again after the await so that a result arriving after cancellation is thrown
            // away and never written to the shared state.
            ct.ThrowIfCancellationRequested();

            _state.CreateIssueStatus = updatedStatus;
        }
    }
}
