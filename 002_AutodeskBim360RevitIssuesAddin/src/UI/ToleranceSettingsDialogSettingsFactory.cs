/*
 * Produces the settings for the tolerance settings web dialog. Each Create call draws a new GUID
 * and uses it both as the dialog identifier and to build the matching host object. It pairs these
 * with a fixed 800 by 640 size and the tolerance settings URI from the browser options.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using System.Windows;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class ToleranceSettingsDialogSettingsFactory : IToleranceSettingsDialogSettingsFactory
    {
        private readonly IToleranceSettingsWebBrowserOptions _browserOptions;
        private readonly IGuid _guidFactory;
        private readonly IToleranceSettingsHostObjectFactory _hostObjectFactory;
        /// <summary>
        /// Public static fields, so the size can be read without an instance. Create passes them as
        /// a WPF Size.
        /// </summary>
        public static readonly int DialogWidth = 800;
        public static readonly int DialogHeight = 640;

        public ToleranceSettingsDialogSettingsFactory(IToleranceSettingsWebBrowserOptions browserOptions, IGuid guidFactory, IToleranceSettingsHostObjectFactory hostObjectFactory)
        {
            Check.IsNotNull(browserOptions, nameof(browserOptions));
            Check.IsNotNull(guidFactory, nameof(guidFactory));
            Check.IsNotNull(hostObjectFactory, nameof(hostObjectFactory));
            _browserOptions = browserOptions;
            _guidFactory = guidFactory;
            _hostObjectFactory = hostObjectFactory;
        }

        public IDialogSettings Create()
        {
            // The same identifier goes to both the dialog settings and the host object, which ties
            // the two together. A new GUID is drawn on every call.
            var identifier = _guidFactory.NewGuid();
            return new DialogSettings(
                identifier,
                _hostObjectFactory.Create(identifier),
                new Size(DialogWidth, DialogHeight),
                _browserOptions.ToleranceSettingsUri);
        }
    }
}
