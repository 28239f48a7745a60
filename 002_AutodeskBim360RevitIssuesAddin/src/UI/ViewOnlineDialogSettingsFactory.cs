/*
 * Produces settings for the view-online web dialog from the state it will open with. A new GUID
 * identifies both the dialog and its host object. The URI comes from the options based on that
 * state. The dialog size depends on whether the user has MC access.
 */
using System;
using System.Windows;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class ViewOnlineDialogSettingsFactory : IViewOnlineDialogSettingsFactory
    {        
        private readonly IViewOnlineWebBrowserOptions _options;
        private readonly IViewOnlineHostObjectFactory _hostObjectFactory;
        private readonly IGuid _guidFactory;
        /// <summary>
        /// Default size, 800 by 550, used when the user has no MC access.
        /// </summary>
        public static readonly int DialogWidth = 800;
        public static readonly int DialogHeight = 550;

        /// <summary>
        /// Larger size, 1000 by 750, used instead when UserHasMcAccess is true.
        /// </summary>
        public static readonly int DialogWidthMc = 1000;
        public static readonly int DialogHeightMc = 750;

        public ViewOnlineDialogSettingsFactory(IViewOnlineWebBrowserOptions options, IGuid guidFactory, IViewOnlineHostObjectFactory hostObjectFactory)
        {
            Check.IsNotNull(options, nameof(options));
            Check.IsNotNull(guidFactory, nameof(guidFactory));
            Check.IsNotNull(hostObjectFactory, nameof(hostObjectFactory));

            _options = options;
            _guidFactory = guidFactory;
            _hostObjectFactory = hostObjectFactory;
        }

        public IDialogSettings Create(ViewOnlineInitialState viewOnlineInitialState)
        {
            // A null state is rejected at once, since both the size choice and the URI depend on
            // it.
            if (viewOnlineInitialState == null)
            {
                throw new ArgumentNullException(nameof(viewOnlineInitialState));
            }

            var identifier = _guidFactory.NewGuid();

            // For example, a state with UserHasMcAccess false keeps 800 by 550, while true
            // replaces both values with 1000 by 750.
            int width = DialogWidth;
            int height = DialogHeight;
            if (viewOnlineInitialState.UserHasMcAccess)
            {
                width = DialogWidthMc;
                height = DialogHeightMc;
            }

            // The URI is built by the options object from the whole state, not just the access
            // flag.
            return new DialogSettings(
                identifier,
                _hostObjectFactory.Create(identifier),
                new Size(width, height),
                _options.GetViewOnlineUri(viewOnlineInitialState));
        }
    }
}
