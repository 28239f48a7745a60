using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Addin.Analytics;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using CefSharp;
using JetBrains.Annotations;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Bridging the functionality of the Add-In and the functionality of the 
    /// JavaScript within the Forge Issues WebApp.
    /// <para>This is the class for exporting functionality for "ViewSettings".</para>
    /// </summary>
    public class ViewSettingsHostObject : DialogHostObject
    {
        private readonly IApplicationState _applicationState;
        private readonly ICustomViewManager _customViewManager;
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewSettingsHostObject"/> class.
        /// </summary>
        /// <param name="id">The GUID identifier for this dialog.</param>
        /// <param name="applicationState">The applicationState <see cref="IApplicationState"/>.</param>
        /// <param name="dialogLookup">Contains the dialogs currently opened by the add-in.</param>
        /// <param name="customViewManager">The object to work with the custom view</param>
        public ViewSettingsHostObject(Guid id, IApplicationState applicationState, IDialogLookup dialogLookup, ICustomViewManager customViewManager)
            : base(id, dialogLookup)
        {
            _applicationState = applicationState;
            _customViewManager = customViewManager;
        }
        /// <summary>
        /// Called by the "View Settings" frontend, so we can save it.
        /// </summary>
        /// <param name="viewSettings">Setting for this view.</param>
        [UsedImplicitly]
        public void PutSettings(ViewSettings viewSettings)
        {
            _applicationState.ViewSettings = viewSettings;
        }
        /// <summary>
        /// Called by the "View Settings" front-end, so we can retrieve the setting for this view.
        /// </summary>
        /// <returns>The settings for this view <see cref="ViewSettings"/></returns>
        [UsedImplicitly]
        public ViewSettings GetSettings()
        {
            return _applicationState.ViewSettings;
        }
        /// <summary>
        /// Called by the "View Settings" frontend, so we can get analytics information.
        /// </summary>
        /// <param name="callback">The JavaScript callback.</param>
        /// <exception cref="ArgumentNullException">if <paramref name="callback"></paramref> is null.</exception>
        [UsedImplicitly, ExcludeFromCodeCoverage]
        public void GetAnalyticsInfo(IJavascriptCallback callback)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));

            Task.Run(async () =>
            {
                // DO NOT WaitForPendingAndFaultTelemetry in async calls, it will cause a deadlock.
                await GetAnalyticsInfoAsync(callback).ConfigureAwait(false);
            });
        }
        public async Task GetAnalyticsInfoAsync(IJavascriptCallback callback)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));

            // The JavaScript code we call into is expected to invoke the Dispose() method on the callback. We change
            // the behavior here depending on whether the callback has already been disposed - e.g. if the user navigated
            // to a different view.
            if (!callback.CanExecute)
                return;

            var activeModel = _applicationState.ActiveModel;
            var myAnalyticsInfo = new AnalyticsInfo();
            if (activeModel != null)
            {
                myAnalyticsInfo.AccountId = activeModel.PermanentId.AccountId;
                myAnalyticsInfo.ProjectId = activeModel.PermanentId.ProjectId;
            }
            var value = myAnalyticsInfo.ToJson();
            await callback.ExecuteAsync(value).ConfigureAwait(false);
        }

        public string GetIssuesCustomViewName()
        {
            var currentDocument = _applicationState.CurrentDocument;
            if (currentDocument == null)
            {
                return "";
            }
            return _customViewManager.GetCustomIssuesViewName(currentDocument);
        }
    }
}
