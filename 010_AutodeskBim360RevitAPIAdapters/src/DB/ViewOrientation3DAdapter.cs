/*
 * Wraps a Revit ViewOrientation3D as IViewOrientation3D, adding no members beyond the base
 * wrapper.
 */
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public class ViewOrientation3DAdapter : RevitAdapter<ViewOrientation3D>, IViewOrientation3D
    {
        public ViewOrientation3DAdapter(ViewOrientation3D instance) : base(instance)
        {
        }
    }
}
