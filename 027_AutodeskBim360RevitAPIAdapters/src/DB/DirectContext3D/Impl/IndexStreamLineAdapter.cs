/*
 * Wraps a Revit IndexStreamLine, which IndexBufferAdapter.GetIndexStreamLine returns, so line
 * indices can be written through adapter types.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;

[ExcludeFromCodeCoverage]
public class IndexStreamLineAdapter : RevitAdapter<Revit.DB.DirectContext3D.IndexStreamLine>, IIndexStreamLine
{
    public IndexStreamLineAdapter(Autodesk.Revit.DB.DirectContext3D.IndexStreamLine instance) : base(instance) { }

    public void AddLine(IIndexLine line)
    {
        // The line is checked before ToRevit converts it, so a null line is never converted.
        Check.IsNotNull(line, nameof(line));
        Instance.AddLine(line.ToRevit<Revit.DB.DirectContext3D.IndexLine>());
    }
}
