/*
 * Builds the settings for a new create-issue dialog. A fresh GUID ties the dialog to the host
 * object made for it. The dialog gets a fixed 1000 by 700 size and the create-issue address from
 * the environment configuration.
 */
using System.Windows;

using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Helpers;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class CreateIssueDialogSettingsFactory
    {
        private const int DialogWidth = 1000;
        private const int DialogHeight = 700;

        private readonly IEnvironmentConfigProvider _environmentConfigProvider;
        private readonly IGuidFactory _guidFactory;
        private readonly CreateIssueHostObjectFactory _createIssueHostObjectFactory;

        public CreateIssueDialogSettingsFactory(
            IEnvironmentConfigProvider environmentConfigProvider,
            IGuidFactory guidFactory,
            CreateIssueHostObjectFactory createIssueHostObjectFactory)
        {
            _environmentConfigProvider = environmentConfigProvider;
            _guidFactory = guidFactory;
            _createIssueHostObjectFactory = createIssueHostObjectFactory;
        }

        public IDialogSettings Create()
        {
            // The same GUID goes to both the host object and the dialog settings, so each call
            // returns a matching pair that differs from any earlier dialog.
            var newGuid = _guidFactory.NewGuid();
            var newIssueHostObject = _createIssueHostObjectFactory.Create(newGuid);

            return new DialogSettings(
                newGuid,
                newIssueHostObject,
                new Size(DialogWidth, DialogHeight),
                _environmentConfigProvider.CreateIssueUri);
        }
    }
}
