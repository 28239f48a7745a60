/*
 * Shows a modal information dialog built from the add-in information provider, the startup options
 * and the image helper. The options value is unwrapped once in the constructor, so the dialog uses
 * the configuration as it was when the handler was created.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchInformation
{
    using System.Diagnostics.CodeAnalysis;

    using RevitAPIUI.Adapters;

    using UI;
    using Revit.Addin.Support.Revit;
    using Configuration;
    using Autodesk.Extensions;

    using Microsoft.Extensions.Options;

    /// <summary>
    /// Request handler for RIA info requests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LaunchInformationHandler : BaseRequestHandler
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="request">Launch Information Request</param>
        /// <param name="addinVersionProvider">The addin version provider.</param>
        public LaunchInformationHandler(
            IOptions<StartupOptions> startupOptions,
            LaunchInformationRequest request,
            IAddinInformationProvider addinVersionProvider,
            IImageHelper imageHelper)
        {
            Check.IsNotNull(startupOptions, nameof(startupOptions));
            // Both the options wrapper and its Value are checked, because the handler stores Value
            // itself; the version provider is not checked here.
            Check.IsNotNull(startupOptions.Value, nameof(startupOptions.Value));
            Check.IsNotNull(imageHelper, nameof(imageHelper));

            _startupOptions = startupOptions.Value;
            _request = request;
            _versionProvider = addinVersionProvider;
            _imageHelper = imageHelper;
        }

        #endregion

        /// <inheritdoc />
        public override void Execute(IUIApplication uiApplication)
        {
            // A null request skips the dialog; the constructor accepts a null request, so this is
            // the only place it is handled.
            if (_request == null)
            {
                return;
            }

            var dlg = new InformationDialog(_versionProvider, _startupOptions, _imageHelper)
            {
                Width = INFORMATION_DIALOG_WIDTH,
                Height = INFORMATION_DIALOG_HEIGHT,
            };

            // ShowDialog blocks Execute until the user closes the dialog.
            dlg.ShowDialog();
        }

        #region Private Attributes

        private const double INFORMATION_DIALOG_WIDTH = 400;

        private const double INFORMATION_DIALOG_HEIGHT = 275;

        private readonly LaunchInformationRequest _request;

        private readonly IAddinInformationProvider _versionProvider;
        private readonly StartupOptions _startupOptions;
        private readonly IImageHelper _imageHelper;

        #endregion
    }
}
