/*
 * Contract wrapping one Revit UI application adapter.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitCurrentUIApplication
    {
        IUIApplication Application { get; }
    }
}
