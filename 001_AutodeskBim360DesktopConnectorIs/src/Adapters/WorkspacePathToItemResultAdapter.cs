/*
 * Wraps a connector path-to-item lookup result, passing Result straight through and exposing the
 * item as an IItemAdapter.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
    [ExcludeFromCodeCoverage]
    internal class WorkspacePathToItemResultAdapter : IWorkspacePathToItemResultAdapter
    {
        private readonly WorkspacePathToItemResult _workspacePathToItemResult;

        public WorkspacePathToItemResultAdapter(WorkspacePathToItemResult workspacePathToItemResult)
        {
            // Fails fast on a null result, so later reads of Result and Item never dereference a
            // null wrapped object.
            this._workspacePathToItemResult = workspacePathToItemResult ?? throw new System.ArgumentNullException(nameof(workspacePathToItemResult));
        }

        public Result Result => this._workspacePathToItemResult.Result;

        public IItemAdapter Item
        {
            get
            {
                // A null item throws rather than being wrapped, so callers should check Result
                // first. Each read builds a new ItemAdapter, so repeated reads are not
                // reference-equal.
                if (_workspacePathToItemResult.Item == null)
                {
                    throw new System.InvalidOperationException("Null Item requested, has Result been correctly checked?");
                }

                return new ItemAdapter(_workspacePathToItemResult.Item);
            }
        }
    }
}
