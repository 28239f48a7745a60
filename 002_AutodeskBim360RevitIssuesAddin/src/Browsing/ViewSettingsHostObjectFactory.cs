using System;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using JetBrains.Annotations;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Factory class for creating <see cref="ViewSettingsHostObject"/> instances.
    /// </summary>
    [UsedImplicitly]
    public class ViewSettingsHostObjectFactory : IViewSettingsHostObjectFactory
    {
        private readonly IApplicationState _applicationState;
        private readonly IDialogLookup _dialogLookup;
        private readonly ICustomViewManager _customViewManager;
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewSettingsHostObjectFactory"/> class.
        /// </summary>
        /// <param name="applicationState">The application state.</param>
        /// <param name="dialogLookup">Collection of currently opened add-in windows.</param>
        /// <param name="customViewManager">the object to manage custom view</param>
        public ViewSettingsHostObjectFactory(IApplicationState applicationState, IDialogLookup dialogLookup, ICustomViewManager customViewManager)
        {
            _applicationState = applicationState;
            _dialogLookup = dialogLookup;
            _customViewManager = customViewManager;
        }
        /// <summary>
        /// Creates a <see cref="ViewSettingsHostObject"/>
        /// </summary>
        /// <param name="id">Dialog identifier.</param>
        /// <returns>A new instance of the <see cref="ViewSettingsHostObject"/> class.</returns>
        public IDialogHostObject Create(Guid id)
        {
            return new ViewSettingsHostObject(id, _applicationState, _dialogLookup, _customViewManager);
        }
    }
}
