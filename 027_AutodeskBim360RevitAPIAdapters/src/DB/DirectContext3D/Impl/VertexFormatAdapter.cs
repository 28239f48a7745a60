/*
 * Wraps a Revit VertexFormat as IVertexFormat, the form that DrawContextStaticAdapter.FlushBuffer
 * converts back with ToRevit.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;

[ExcludeFromCodeCoverage]
public class VertexFormatAdapter : RevitAdapter<VertexFormat>, IVertexFormat
{
    public VertexFormatAdapter(VertexFormat instance) : base(instance) { }

    public bool IsValid()
    {
        return Instance.IsValid();
    }
}
