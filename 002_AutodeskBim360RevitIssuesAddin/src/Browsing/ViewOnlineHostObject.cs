using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchExternalUrl;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using CefSharp;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class ViewOnlineHostObject : DialogHostObject
    {
        private readonly IProcess _processAdapter;
        private readonly IRevitSso _revitSso;
        private readonly IApplicationState _applicationState;
        private readonly IRiaAuthorization _riaAuthorization;
        private readonly IRelatedDataCache _relatedDataCache;
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewOnlineHostObject"/> class.
        /// </summary>
        /// <param name="id">Dialog identifier.</param>
        /// <param name="processAdapter">Process adapter instance.</param>
        /// <param name="revitSso">Sso instance.</param>
        /// <param name="applicationState">Current application state.</param>
        /// <param name="riaAuthorization">Provider of RIA/Client Credential authorization.</param>
        /// <param name="relatedDataCache">Cache of coordination spaces associated with projects.</param>
        /// <param name="dialogLookup">Contains the dialogs currently opened by the add-in.</param>
        public ViewOnlineHostObject(Guid id, IProcess processAdapter, IRevitSso revitSso, IApplicationState applicationState,
            IRiaAuthorization riaAuthorization, IRelatedDataCache relatedDataCache, IDialogLookup dialogLookup)
            : base(id, dialogLookup)
        {
            _processAdapter = processAdapter;
            _revitSso = revitSso;
            _applicationState = applicationState;
            _riaAuthorization = riaAuthorization;
            _relatedDataCache = relatedDataCache;
        }
        /// <summary>
        /// A hook for the UI.
        /// <para>If don't show again is check, disable the trials pop-up ("Announce BIM 360 Document Management".</para>
        /// <para>Then launch the url, and close the window.</para>
        /// </summary>
        public void OnOpenInDocs(string url, bool dontShowAgain)
        {
            _applicationState.ShowMcTrial = !dontShowAgain;
            if (!string.IsNullOrEmpty(url))
                LaunchBrowser(url, true);
            Close();
        }
        /// <summary>
        /// A hook for the UI.
        /// <para>Launch the url, and close the window.</para>
        /// </summary>
        public void OnOpenCoordinationSpace(string url)
        {
            if (!string.IsNullOrEmpty(url))
                LaunchBrowser(url, true);
            Close();
        }
        /// <summary>
        /// Launch URL in web browser.
        /// </summary>
        /// <param name="url">URL to display.</param>
        /// <param name="sign">Whether the URL needs to be signed.</param>
        public void LaunchBrowser(string url, bool sign)
        {
            var request = new LaunchExternalUrlRequest(url, sign);
            var eventHandler = new LaunchExternalUrlHandler(_processAdapter, _revitSso, request);
            eventHandler.Execute(null);
        }
        /// <summary>
        /// Exposes the active <see cref="IssueModelProps"/> (the model for the currently opened document) to the JavaScript UI.
        /// </summary>
        /// <param name="callback">The JavaScript callback where to set the value.</param>
        /// <remarks>
        /// This API is required. If the JavaScript tries to fetch the value before it was set by a call to the 
        /// <see cref="ViewOnlineInit.OnActiveModelChanged"/>, a <see cref="NullReferenceException"/> will be thrown.
        /// </remarks>
        [UsedImplicitly]
        public void GetActiveModel(IJavascriptCallback callback)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));

            // The JavaScript code we call into is expected to invoke the Dispose() method on the callback. We change
            // the behavior here depending on whether the callback has already been disposed - e.g. if the user navigated
            // to a different view.
            if (!callback.CanExecute)
                return;

            var value = new ModelDto(_applicationState.ActiveModel).ToJson();
            callback.ExecuteAsync(value).ConfigureAwait(false);
        }
        /// <summary>
        /// Gets an OAuth2 Token for the Acc user the addin is acting upon.
        /// </summary>
        /// <param name="callback">Callback to get the token.</param>
        /// <returns>The ConfiguredTaskAwaitable.</returns>
        [UsedImplicitly]
        public ConfiguredTaskAwaitable GetOAuth2Token(IJavascriptCallback callback)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));

            return Task.Run(async () =>
            {
                if (!callback.CanExecute)
                    return;

                using (callback)
                {
                    var riaAuth = _riaAuthorization.GetOAuth2Token();
                    await callback.ExecuteAsync(riaAuth).ConfigureAwait(false);
                }
            }).ConfigureAwait(false);
        }
        /// <summary>
        /// Exposes the selected <see cref="RelatedModelDto"/> to the JavaScript UI.
        /// </summary>
        /// <returns>A json serialized <see cref="RelatedModelDto"/>.</returns>
        /// <remarks>
        /// This API is required for versions of FORGE that have the "viewer-select-models" extension.
        /// </remarks>
        [UsedImplicitly] public IList<RelatedModelDto> GetSelectedModels() => Task.Run(() => GetSelectedModelsAsync()).GetAwaiter().GetResult();

        /// <summary>
        /// Sets the Coordination Space List for the given project and folder.
        /// </summary>
        /// <param name="projectId">the project id.</param>
        /// <param name="folderUrn">the folder urn.</param>
        /// <param name="coordinationSpaces">The list of coordination spaces to set.</param>
        [UsedImplicitly]
        public void SetCoordinationSpaces(string projectId, string folderUrn, IList<RelatedCoordinationSpace> coordinationSpaces)
        {
            _relatedDataCache.SetCoordinationSpaces(projectId, folderUrn, coordinationSpaces);
        }
        /// <summary>
        /// Gets the Coordination Space List for the given project and folder.
        /// </summary>
        /// <param name="projectId">the project id.</param>
        /// <param name="folderUrn">the folder urn.</param>
        /// <returns>The list of coordination spaces.</returns>
        [UsedImplicitly]
        public IList<RelatedCoordinationSpace> GetCoordinationSpaces(string projectId, string folderUrn)
        {
            return _relatedDataCache.GetCoordinationSpaces(projectId, folderUrn);
        }
        private async Task<IList<RelatedModelDto>> GetSelectedModelsAsync(CancellationToken cancellationToken = default)
        {
            return (await _applicationState.GetSelectedModels(cancellationToken).ConfigureAwait(false))
                .Select(rmp => new RelatedModelDto(rmp))
                .ToList();
        }
    }
}
