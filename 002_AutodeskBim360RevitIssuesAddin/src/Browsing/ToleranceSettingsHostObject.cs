/*
 * Dialog host object that lets the tolerance settings page read and replace the ToleranceSettings
 * held in the shared application state.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.UI;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class ToleranceSettingsHostObject : DialogHostObject
    {
        private readonly IApplicationState _applicationState;

        public ToleranceSettingsHostObject(
            System.Guid id,
            IApplicationState applicationState,
            IDialogLookup dialogLookup) : base(id, dialogLookup)
        {
            _applicationState = applicationState;
        }

        public void PutSettings(ToleranceSettings toleranceSettings)
        {
            // Replaces the whole stored settings object with the one the page sends.
            _applicationState.ToleranceSettings = toleranceSettings;
        }

        public ToleranceSettings GetSettings()
        {
            return  _applicationState.ToleranceSettings;
        }
    }
}
