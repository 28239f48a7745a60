/*
 * Concrete IView wrapper for any Revit View, built by closing ViewAdapterBase<T> over View itself.
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ViewAdapter : ViewAdapterBase<View>
    {
        public ViewAdapter(View instance)
            : base(instance)
        {
        }
    }
}
