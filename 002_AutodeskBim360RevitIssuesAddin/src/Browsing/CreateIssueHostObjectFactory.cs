/*
 * Builds a CreateIssueHostObject for a given dialog id, handing each one the same dialog lookup,
 * request coordinator and authorization objects this factory was built with.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.UI;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class CreateIssueHostObjectFactory
    {
        private readonly IDialogLookup          _dialogLookup;
        private readonly IRequestCoordinator    _requestCoordinator;
        private readonly IRiaAuthorization      _riaAuthorization;

        public CreateIssueHostObjectFactory(IDialogLookup dialogLookup, IRequestCoordinator requestCoordinator, IRiaAuthorization riaAuthorization)
        {
            _dialogLookup = dialogLookup;
            _requestCoordinator = requestCoordinator;
            _riaAuthorization = riaAuthorization;
        }

        /// <summary>
        /// Returns a new host object on every call; nothing is cached, so two calls with the same
        /// id give two separate objects.
        /// </summary>
        public IDialogHostObject Create(Guid id)
        {
            return new CreateIssueHostObject(id, _dialogLookup, _requestCoordinator, _riaAuthorization);
        }
    }
}
