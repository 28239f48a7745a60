/*
 * Wraps a Revit ViewOrientation3D for View3DAdapter; eye position, forward direction and up
 * direction are each wrapped in a new XYZAdapter on every read.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewOrientation3DAdapter : RevitAdapter<ViewOrientation3D>, IViewOrientation3D
{
    public ViewOrientation3DAdapter(ViewOrientation3D instance) : base(instance) { }

    public IXYZ EyePosition => new XYZAdapter(Instance.EyePosition);

    public IXYZ ForwardDirection => new XYZAdapter(Instance.ForwardDirection);

    public IXYZ UpDirection => new XYZAdapter(Instance.UpDirection);
}
