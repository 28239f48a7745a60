/*
 * Launches a dialog through the dialog lookup, using the settings carried by the request.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchDialog
{
    using System.Diagnostics.CodeAnalysis;

    using RevitAPIUI.Adapters;

    using UI;

    /// <summary>
    /// Request handler for RIA dialog requests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LaunchDialogHandler : BaseRequestHandler
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dialogLookup">The dialog lookup.</param>
        /// <param name="request">The request to launch the dialog.</param>
        public LaunchDialogHandler(IDialogLookup dialogLookup, ILaunchDialogRequest request)
        {
            _dialogLookup = dialogLookup;
            _request = request;
        }

        /// <inheritdoc />
        public override void Execute(IUIApplication app)
        {
            // Neither constructor argument is checked, so a null request is handled here by doing
            // nothing. The settings are passed on without inspection, so null settings reach the
            // lookup.
            if (_request == null)
            {
                return;
            }

            IDialogSettings settings = _request.Settings;

            _dialogLookup.Launch(settings);
        }

        #region Private Attributes

        private readonly IDialogLookup _dialogLookup;

        private readonly ILaunchDialogRequest _request;

        #endregion
    }
}
