/*
 * Produces the settings for the view settings web dialog. Each Create call draws a new GUID and
 * uses it both as the dialog identifier and to build the view settings host object. It pairs these
 * with a fixed 800 by 580 size and the view settings URI from the browser options.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using System.Windows;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class ViewSettingsDialogSettingsFactory : IViewSettingsDialogSettingsFactory
    {

        private readonly IViewSettingsWebBrowserOptions _browserOptions;
        private readonly IGuid _guidFactory;
        private readonly IViewSettingsHostObjectFactory _viewSettingsHostObjectFactory;
        /// <summary>
        /// Public static fields, so the size can be read without an instance. Create always uses
        /// these two values and takes no input that could change them.
        /// </summary>
        public static readonly int DialogWidth = 800;
        public static readonly int DialogHeight = 580;

        public ViewSettingsDialogSettingsFactory(IViewSettingsWebBrowserOptions browserOptions, IGuid guidFactory, IViewSettingsHostObjectFactory viewSettingsHostObjectFactory)
        {
            Check.IsNotNull(browserOptions, nameof(browserOptions));
            Check.IsNotNull(guidFactory, nameof(guidFactory));
            Check.IsNotNull(viewSettingsHostObjectFactory, nameof(viewSettingsHostObjectFactory));
            _browserOptions = browserOptions;
            _guidFactory = guidFactory;
            _viewSettingsHostObjectFactory = viewSettingsHostObjectFactory;
        }

        public IDialogSettings Create()
        {
            // A new identifier on every call, shared by the dialog settings and its host object,
            // so each dialog gets its own host object.
            var identifier = _guidFactory.NewGuid();
            return new DialogSettings(
                identifier,
                _viewSettingsHostObjectFactory.Create(identifier),
                new Size(DialogWidth, DialogHeight),
                _browserOptions.ViewSettingsUri);
        }
    }
}
