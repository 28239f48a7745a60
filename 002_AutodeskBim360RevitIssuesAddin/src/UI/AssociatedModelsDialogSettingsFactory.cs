/*
 * Builds the settings for the associated-models web dialog. Each Create call draws a fresh GUID
 * and passes it to the host object factory, so the host object and the dialog share one id. It
 * pairs them with a fixed 1000 by 700 size and the configured associated-models URI. DialogLookup
 * keys open dialogs by that id, so every call produces a separately tracked dialog.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using System.Windows;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class AssociatedModelsDialogSettingsFactory

    /// <inheritdoc />
    public class AssociatedModelsDialogSettingsFactory : IAssociatedModelsDialogSettingsFactory
    {
        /// <summary>
        /// Width and height are in WPF device-independent units and become the Size of every dialog
        /// this factory describes.
        /// </summary>
        private const int  DialogWidth  = 1000;
        private const int  DialogHeight = 700;

        private readonly IAssociatedModelsWebBrowserOptions  _browserOptions;
        private readonly IGuid                               _guidFactory;
        private readonly IAssociatedModelsHostObjectFactory  _associatedModelsHostObjectFactory;

        #region Constructors

        /// <inheritdoc />
        public AssociatedModelsDialogSettingsFactory(
            IAssociatedModelsWebBrowserOptions browserOptions,
            IGuid                              guidFactory,
            IAssociatedModelsHostObjectFactory associatedModelsHostObjectFactory)
        {
            Check.IsNotNull(browserOptions, nameof(browserOptions));
            Check.IsNotNull(guidFactory, nameof(guidFactory));
            Check.IsNotNull(associatedModelsHostObjectFactory, nameof(associatedModelsHostObjectFactory));

            _browserOptions = browserOptions;
            _guidFactory = guidFactory;
            _associatedModelsHostObjectFactory = associatedModelsHostObjectFactory;
        }

        #endregion Constructors

        #region Public Methods

        /// <inheritdoc />
        public IDialogSettings Create()
        {
            // The id is generated once and reused for both the host object and the settings, so
            // the two always agree.
            var id = _guidFactory.NewGuid();
            return new DialogSettings(
                                      id,
                                      _associatedModelsHostObjectFactory.Create(id),
                                      new Size(DialogWidth, DialogHeight), 
                                      _browserOptions.AssociatedModelsUri);
        }

        #endregion Public Methods
    }

    #endregion Class AssociatedModelsDialogSettingsFactory
}
