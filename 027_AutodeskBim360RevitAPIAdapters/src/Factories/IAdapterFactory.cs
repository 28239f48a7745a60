/*
 * Acts as the single entry point for building adapter objects: element ids, points, outlines,
 * transactions, views, DirectShape elements, and the colours, buffers, vertices, index primitives
 * and formats used in direct-context drawing. It also hands out the temporary graphics factory and
 * static helper interfaces, so callers obtain wrapped values through it instead of constructing
 * Revit types themselves.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories;

public interface IAdapterFactory
{
    ITemporaryGraphicsFactory TemporaryGraphics { get; }
    IColorWithTransparency CreateColorWithTransparency(uint red, uint green, uint blue, uint transparency);
    IDirectShape CreateDirectShape(IDocument document, IElementId elementId);
    IEffectInstance CreateEffectInstance(VertexFormatBits vertexFormatBits);
    IElementId CreateElementId(long id);
    /// <summary>
    /// Because of params, callers can pass any number of ids, for example CreateElementIds(1, 2) to
    /// get a list built from two ids.
    /// </summary>
    IList<IElementId> CreateElementIds(params long[] ids);
    IElementId CreateElementId(BuiltInCategory categoryId);
    /// <summary>
    /// Index buffer size is counted in short integers and vertex buffer size in floats, not in
    /// bytes.
    /// </summary>
    IIndexBuffer CreateIndexBuffer(int sizeInShortInts);
    IIndexLine CreateIndexLine(int index0, int index1);
    /// <summary>
    /// Triangle indices are typed as long while line indices are typed as int.
    /// </summary>
    IIndexTriangle CreateIndexTriangle(long index0, long index1, long index2);
    IElementId CreateInvalidElementId();
    IOutline CreateOutline(IXYZ minimumPoint, IXYZ maximumPoint);
    ITransaction CreateTransaction(IDocument document);
    IVertexBuffer CreateVertexBuffer(int sizeInFloats);
    IVertexFormat CreateVertexFormat(VertexFormatBits vertexFormatBits);
    IVertexPosition CreateVertexPosition(IXYZ position);
    IVertexPositionColored CreateVertexPositionColored(IXYZ position, IColorWithTransparency color);
    IVertexPositionNormalColored CreateVertexPositionNormalColored(IXYZ position, IXYZ normal, IColorWithTransparency color);
    /// <summary>
    /// Takes an untyped object, unlike IViewFactory, which requires a Revit View.
    /// </summary>
    IView CreateView(object view);
    IXYZ CreateXYZ();
    IXYZ CreateXYZ(double x, double y, double z);
    /// <summary>
    /// These Get methods return static helper interfaces rather than creating new drawing objects.
    /// </summary>
    IDrawContextStatic GetDrawContext();
    IIndexTriangleStatic GetIndexTriangle();
    IVertexPositionStatic GetVertexPosition();
    IVertexPositionColoredStatic GetVertexPositionColored();
    IVertexPositionNormalColoredStatic GetVertexPositionNormalColored();
}
