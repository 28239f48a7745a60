/*
 * Carries the settings of the dialog to launch and exposes them through the ILaunchDialogRequest
 * interface that the handler uses. The settings are stored as given, null included.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.UI;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchDialog
{
    /// <summary>
    /// Request to launch a dialog.
    /// </summary>
    public class LaunchDialogRequest : BaseRequest, ILaunchDialogRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LaunchDialogRequest(IDialogSettings settings) : base(true)
        {
            Settings = settings;
        }

        /// <inheritdoc />
        public IDialogSettings Settings { get; }
    }
}
