/*
 * Wraps a native Revit View in the IView adapter.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Rvt = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories;

public interface IViewFactory
{
    IView Create(Rvt.View element);
}
