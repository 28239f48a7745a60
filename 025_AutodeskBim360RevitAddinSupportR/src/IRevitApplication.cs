/*
 * Contract that creates command and command-availability adapters from the data Revit passes in,
 * each returned inside an IScopedObject of the requested adapter type.
 */
using Autodesk.Bim360.Revit.Addin.Support.Wpf;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitApplication
    {
        IScopedObject<T> CreateCommand<T>(ExternalCommandData commandData) where T : IRevitCommandAdapter;

        IScopedObject<T> CreateCommandAvailability<T>(UIApplication applicationData,
            CategorySet selectedCategories) where T : IRevitCommandAvailabilityAdapter;
    }
}
