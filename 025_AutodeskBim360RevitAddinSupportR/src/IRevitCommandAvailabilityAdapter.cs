/*
 * Contract answering whether a command may run right now.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitCommandAvailabilityAdapter
    {
        bool IsCommandAvailable();
    }
}
