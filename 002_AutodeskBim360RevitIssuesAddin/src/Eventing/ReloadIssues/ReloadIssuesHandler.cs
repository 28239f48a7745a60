/*
 * Reloads the issues pane when run, keeping the pane and the request captured by the factory until
 * Execute is called.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ReloadIssues
{
    using System.Diagnostics.CodeAnalysis;

    using RevitAPIUI.Adapters;

    using UI;

    /// <summary>
    /// Request handler for RIA issues requests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ReloadIssuesHandler : BaseRequestHandler
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="issuesPane">Issues Pane Interface</param>
        /// <param name="request">Reload Issues Request</param>
        public ReloadIssuesHandler(
            IIssuesPane issuesPane,
            ReloadIssuesRequest request)
        {
            _issuesPane = issuesPane;
            _request = request;
        }

        /// <inheritdoc />
        public override void Execute(IUIApplication uiApplication)
        {
            // A null request makes Execute do nothing. The constructor does not reject a null
            // request, so this is the only guard, and the Revit application argument is never
            // used.
            if (_request == null)
            {
                return;
            }

            _issuesPane.Reload();
        }

        #region Private Attributes

        private readonly IIssuesPane _issuesPane;

        private readonly ReloadIssuesRequest _request;

        #endregion
    }
}
