/*
 * Creates ToleranceSettingsHostObject instances for dialogs. Each gets the dialog id passed in,
 * plus the shared application state and dialog lookup.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.UI;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class ToleranceSettingsHostObjectFactory : IToleranceSettingsHostObjectFactory
    {
        private readonly IApplicationState _applicationState;
        private readonly IDialogLookup _dialogLookup;

        public ToleranceSettingsHostObjectFactory(IApplicationState applicationState, IDialogLookup dialogLookup)
        {
            _applicationState = applicationState;
            _dialogLookup = dialogLookup;
        }

        public IDialogHostObject Create(Guid id)
        {
            // A new host object is created per call, so two calls with the same id give two
            // separate objects.
            return new ToleranceSettingsHostObject(id, _applicationState, _dialogLookup);
        }
    }
}
