/*
 * Wraps a Revit IndexStreamTriangle, which IndexBufferAdapter.GetIndexStreamTriangle returns, so
 * triangle indices can be written through adapter types.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;

[ExcludeFromCodeCoverage]
public class IndexStreamTriangleAdapter : RevitAdapter<Revit.DB.DirectContext3D.IndexStreamTriangle>, IIndexStreamTriangle
{
    public IndexStreamTriangleAdapter(Autodesk.Revit.DB.DirectContext3D.IndexStreamTriangle instance) : base(instance) { }

    public void AddTriangle(IIndexTriangle triangle)
    {
        // The triangle is checked before ToRevit converts it, so a null triangle is never
        // converted.
        Check.IsNotNull(triangle, nameof(triangle));
        Instance.AddTriangle(triangle.ToRevit<Revit.DB.DirectContext3D.IndexTriangle>());
    }
}
