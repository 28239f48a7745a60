/*
 * Backs the create-issue dialog's browser page. The page calls OnOk to close the dialog and ask
 * for the issue list to reload, and GetToken to get an authorization token through a script
 * callback. Instances come from CreateIssueHostObjectFactory, one per dialog id.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.ReloadIssues;
using Autodesk.Bim360.Revit.Issues.Addin.UI;

using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class CreateIssueHostObject : DialogHostObject
    {
        private readonly IRequestCoordinator _requestCoordinator;
        private readonly IRiaAuthorization   _riaAuthorization;

        public CreateIssueHostObject(Guid id, IDialogLookup dialogLookup, IRequestCoordinator requestCoordinator, IRiaAuthorization riaAuthorization)
            : base(id, dialogLookup)
        {
            _requestCoordinator = requestCoordinator;
            _riaAuthorization = riaAuthorization;
        }

        /// <summary>
        /// Closes the dialog through the base class first, then queues a ReloadIssuesRequest
        /// through the coordinator.
        /// </summary>
        public void OnOk()
        {
            Close();
            _requestCoordinator.Make( new ReloadIssuesRequest() );
        }

        [ExcludeFromCodeCoverage]
        public void GetToken(IJavascriptCallback callback)
        {
            _riaAuthorization.GetToken(callback);
        }
    }
}
