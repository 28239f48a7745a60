/*
 * Turns dialog settings into a BrowserDialog: the settings' id becomes the window id, and a web
 * browser built from the host object and URI becomes its content. The settings' size sets the
 * window width and height.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class DialogFactory

    public class DialogFactory : IDialogFactory
    {
        private readonly IDialogWebBrowserFactory _dialogWebBrowserFactory;
        private readonly IHelpLauncher _helpLauncher;

        public DialogFactory(IDialogWebBrowserFactory dialogWebBrowserFactory, IHelpLauncher helpLauncher)
        {
            _dialogWebBrowserFactory = dialogWebBrowserFactory;
            _helpLauncher = helpLauncher;
        }

        public IBrowserDialog Create(IDialogSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            // The window is only built here, not shown; the caller is responsible for calling
            // ShowDialog.
            var dialog = new BrowserDialog(settings.Id, _helpLauncher);
            var hostObject = settings.DialogHostObject;
            dialog.Content = _dialogWebBrowserFactory.Create(hostObject, settings.Uri);
            dialog.Width = settings.Size.Width;
            dialog.Height = settings.Size.Height;

            return dialog;
        }
    }

    #endregion Class DialogFactory
}
