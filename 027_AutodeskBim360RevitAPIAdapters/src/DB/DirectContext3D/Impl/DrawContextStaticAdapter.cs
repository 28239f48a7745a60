/*
 * Lets callers reach the static DrawContext calls of Revit's DirectContext3D API through the
 * IDrawContextStatic interface instead of the static Revit class. FlushBuffer checks its four
 * object arguments, converts each adapter and the PrimitiveType enum to Revit's types, and passes
 * the counts and offsets through unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;

[ExcludeFromCodeCoverage]
public class DrawContextStaticAdapter : IDrawContextStatic
{
    public bool IsTransparentPass()
    {
        return Autodesk.Revit.DB.DirectContext3D.DrawContext.IsTransparentPass();
    }

    public void FlushBuffer(IVertexBuffer vertexBuffer, int vertexCount, IIndexBuffer indexBuffer, int indexCount,
        IVertexFormat vertexFormat, IEffectInstance effectInstance, PrimitiveType primitiveType, int start,
        int primitiveCount)
    {
        // All four object arguments are checked before any of them is converted, so nothing
        // reaches Revit while one is null; primitiveType is an enum and is not checked.
        Check.IsNotNull(vertexBuffer, nameof(vertexBuffer));
        Check.IsNotNull(indexBuffer, nameof(indexBuffer));
        Check.IsNotNull(vertexFormat, nameof(vertexFormat));
        Check.IsNotNull(effectInstance, nameof(effectInstance));


        // EnumConverter maps the adapter PrimitiveType to Revit's own PrimitiveType.
        var primitive = EnumConverter.Convert<PrimitiveType, Revit.DB.DirectContext3D.PrimitiveType>(primitiveType);

        Autodesk.Revit.DB.DirectContext3D.DrawContext.FlushBuffer(
            vertexBuffer.ToRevit<Revit.DB.DirectContext3D.VertexBuffer>(),
            vertexCount,
            indexBuffer.ToRevit<Revit.DB.DirectContext3D.IndexBuffer>(), 
            indexCount,
            vertexFormat.ToRevit<Revit.DB.DirectContext3D.VertexFormat>(),
            effectInstance.ToRevit<Revit.DB.DirectContext3D.EffectInstance>(),
            primitive,
            start,
            primitiveCount);
    }
}
