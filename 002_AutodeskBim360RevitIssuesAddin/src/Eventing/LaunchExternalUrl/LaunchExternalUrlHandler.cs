/*
 * Opens the request's URL through the process adapter. The URL is signed for the browser first
 * when the request asks for it and the user is logged in.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchExternalUrl
{
    using System.Diagnostics.CodeAnalysis;

    using RevitAPIUI.Adapters;

    using Sso;
    using Revit.Addin.Support.Revit.Mocking;

    /// <summary>
    /// Request handler for RIA issues requests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class LaunchExternalUrlHandler : BaseRequestHandler, IRequestHandler
    {
        // ********************************
        // Constructor
        // ********************************
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public LaunchExternalUrlHandler(
            IProcess processAdapter,
            IRevitSso sso,
            LaunchExternalUrlRequest request)
        {
            // All three dependencies are required at construction, so Execute runs without null
            // checks.
            _processAdapter = processAdapter ?? throw new System.ArgumentNullException(nameof(processAdapter));
            _sso = sso ?? throw new System.ArgumentNullException(nameof(sso));
            _request = request ?? throw new System.ArgumentNullException(nameof(request));
        }

        #endregion

        // ********************************
        // Public methods - Event implementation
        // ********************************
        #region Public Methods

        /// <inheritdoc />
        public override void Execute(IUIApplication uiApplication)
        {
            string url = _request.Url;
            // Signing happens only when it can: if Sign is false or the user is not logged in, the
            // plain URL is opened instead of failing.
            if (_request.Sign && _sso.IsLoggedIn)
            {
                url = _sso.SignUrlForBrowser(url);
            }

            // Whatever SignUrlForBrowser returned is passed to the process adapter unchanged.
            _processAdapter.Start(url);
        }

        #endregion

        #region Private Attributes

        private readonly IProcess _processAdapter;

        private readonly IRevitSso _sso;

        private readonly LaunchExternalUrlRequest _request;

        #endregion
    }
}
