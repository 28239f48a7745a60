/*
 * Builds the settings for the select-model dialog. Each Create call draws a new GUID and uses it
 * both as the request id and to create the matching host object. It pairs these with a fixed 800
 * by 550 size and the select-model URI from environment configuration.
 */
using System.Windows;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Helpers;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class SelectModelDialogSettingsFactory : ISelectModelDialogSettingsFactory
    {
        public static readonly int DialogWidth = 800;
        public static readonly int DialogHeight = 550;

        private readonly IEnvironmentConfigProvider _environmentConfigProvider;
        private readonly IGuidFactory _guidFactory;
        private readonly ISelectModelHostObjectFactory _selectModelHostObjectFactory;

        public SelectModelDialogSettingsFactory(
            IEnvironmentConfigProvider environmentConfigProvider,
            IGuidFactory guidFactory,
            ISelectModelHostObjectFactory selectModelHostObjectFactory)
        {
            _environmentConfigProvider = environmentConfigProvider;
            _guidFactory = guidFactory;
            _selectModelHostObjectFactory = selectModelHostObjectFactory;
        }

        public IDialogSettings Create()
        {
            // A fresh id on each call keeps the returned settings and their host object tied to
            // the same request, separate from every earlier dialog.
            var requestId = _guidFactory.NewGuid();
            var hostObjectIntermediary = _selectModelHostObjectFactory.Create(requestId);
            return new DialogSettings(
                requestId,
                hostObjectIntermediary,
                new Size(DialogWidth, DialogHeight),
                _environmentConfigProvider.SelectModelUri);
        }
    }
}
