/*
 * Drives the issues pane shown in a CefSharp browser. Each Swap method first sets or clears
 * creating-mode info on the host object bound to the page. It then loads the matching pane URL, or
 * queues it through LoadOrDefer if the browser is not ready yet. The other public methods pass
 * selection, notifications and creation results to that same host object. A loading-state handler
 * tells the host object every time a page load starts.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Extensions;
using CefSharp;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    [ExcludeFromCodeCoverage]
    public sealed class IssuesWebBrowser : RiaRefreshableWebBrowser, IIssuesWebBrowser, IIssuesUriChanger
    {
        private readonly IIssuesHostObject _hostObject;
        private readonly IIssuesWebBrowserOptions _options;
        private readonly IIssuePickingModeWebBrowserOptions _pickingOptions;
        private readonly IIssueCreatingModeWebBrowserOptions _creatingOptions;

        public IssuesWebBrowser(ITemplateProvider templateProvider,
            IIssuesHostObject hostObject,
            IDownloadHandler downloadHandler,
            IIssuesWebBrowserOptions options,
            IIssuePickingModeWebBrowserOptions pickingOptions,
            IIssueCreatingModeWebBrowserOptions creatingOptions,
            ILogger logger)
            : base(templateProvider, logger, hostObject)
        {
            // hostObject is not checked here because the RiaWebBrowser base constructor already
            // throws ArgumentNullException for a null host object.
            options.IsNotNull(nameof(options));
            pickingOptions.IsNotNull(nameof(pickingOptions));
            creatingOptions.IsNotNull(nameof(creatingOptions));

            _hostObject = hostObject;
            DownloadHandler = downloadHandler;
            AllowDrop = true;
            _options = options;
            _pickingOptions = pickingOptions;
            _creatingOptions = creatingOptions;

            LoadingStateChanged += OnLoadingStateChanged;
        }

        public async Task WaitForAccIssuesPaneSuccessfullyLoaded(CancellationToken ct)
        {
            await _hostObject.WaitForAccIssuesPaneSuccessfullyLoaded(ct).ConfigureAwait(false);
        }

        /// <summary>
        /// A new DispatcherAdapter wrapping the control's WPF Dispatcher is created on every read.
        /// </summary>
        public IDispatcherAdapter UiDispatcher => new DispatcherAdapter(Dispatcher);

        public void SwapToPickingMode()
        {
            // The info is cleared before the URL is loaded or queued, so the host object keeps no
            // placement or view name from an earlier SwapToCreatingMode call.
            _hostObject.ClearCreatingModeInfo();
            LoadOrDefer(_pickingOptions.IssuePickingModePaneUri);
        }

        public void SwapToCreatingMode(string placement, string viewName)
        {
            _hostObject.SetCreatingModeInfo(placement, viewName);
            LoadOrDefer(_creatingOptions.IssueCreatingModePaneUri);
        }

        public void SwapToIssuesPane()
        {
            _hostObject.ClearCreatingModeInfo();
            LoadOrDefer(_options.IssuesUri);
        }

        public void SelectIssue(Guid newIssueId)
        {
            // The id is sent in the default hyphenated 36-character Guid format.
            _hostObject.PushPinClicked(newIssueId.ToString());
        }

        public void SetCreationSuccess()
        {
            _hostObject.Notify("success", AddinResources.IssueCreationSuccessfulNotice);
        }

        public void SetCreationError(string errorMessage)
        {
            _hostObject.Notify("error", errorMessage);
        }

        public void SetCreateIssueRequestComplete(IssueCreationResult result)
        {
            _hostObject.CreateIssueRequestComplete(result);
        }

        private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            // Only the start of a load is reported; the change back to not loading is ignored.
            if (e.IsLoading)
            {
                _hostObject.PaneLoadStarted();
            }
        }
    }
}
