/*
 * Tells whether a view adapter is a 3D view by testing its type.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.Extensions;

internal static class ViewExtensions
{
    public static bool Is3D(this IView view)
    {
        return view is IView3D;
    }
}
