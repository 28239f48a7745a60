using System;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using JetBrains.Annotations;
using DataModel = Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Sso = Autodesk.Bim360.Revit.Issues.Addin.Sso;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Factory class for creating <see cref="ViewOnlineHostObject"/> instances.
    /// </summary>
    [UsedImplicitly]
    public class ViewOnlineHostObjectFactory : IViewOnlineHostObjectFactory
    {
        private readonly IProcess _processAdapter;
        private readonly Sso.IRevitSso _revitSso;
        private readonly IApplicationState _applicationState;
        private readonly IRiaAuthorization _riaAuthorization;
        private readonly DataModel.IRelatedDataCache _relatedDataCache;
        private readonly IDialogLookup _dialogLookup;
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewOnlineHostObjectFactory"/> class.
        /// </summary>
        /// <param name="processAdapter">Process adapter.</param>
        /// <param name="revitSso">Sso helper.</param>
        /// <param name="applicationState">Add-in application state.</param>
        /// <param name="riaAuthorization">Provider of RIA/Client Credential authorization.</param>
        /// <param name="relatedDataCache">Cache of data related to coordination spaces.</param>
        /// <param name="dialogLookup">Collection of currently opened add-in windows.</param>
        public ViewOnlineHostObjectFactory(IProcess processAdapter, Sso.IRevitSso revitSso, IApplicationState applicationState, 
            IRiaAuthorization riaAuthorization, DataModel.IRelatedDataCache relatedDataCache, IDialogLookup dialogLookup)
        {
            _processAdapter = processAdapter;
            _revitSso = revitSso;
            _applicationState = applicationState;
            _relatedDataCache = relatedDataCache;
            _dialogLookup = dialogLookup;
            _riaAuthorization = riaAuthorization;
        }

        /// <summary>
        /// Creates a <see cref="ViewOnlineHostObject"/>
        /// </summary>
        /// <param name="id">Dialog identifier.</param>
        /// <returns>A new instance of the <see cref="ViewOnlineHostObject"/> class.</returns>
        public IDialogHostObject Create(Guid id)
        {
            return new ViewOnlineHostObject(id, _processAdapter, _revitSso, _applicationState, 
                _riaAuthorization, _relatedDataCache, _dialogLookup);
        }
    }
}
