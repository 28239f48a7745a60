/*
 * Creates the pieces a direct-rendering pass needs. Vertex buffers are sized in floats and index
 * buffers in short ints. Vertex and index records are built from points, colors and indices, and
 * format and effect objects come from VertexFormatBits. The Get methods return per-type size
 * helpers. Each buffer size can then be computed as element count times the size one element
 * reports.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Revit.DB;
using ARDB = Autodesk.Revit.DB;
using ARDC = Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    /// <summary>
    /// Factory interface to create API objects related to direct rendering
    /// </summary>
    public interface IDirectContext3DFactory
    {
        IDrawContext CreateDrawContext();

        IVertexPositionNormalColored CreateVertexPositionNormalColored(IXYZ position, IXYZ normal,
            IColorWithTransparency color);

        IVertexBuffer CreateVertexBuffer(int sizeInFloats);
        IVertexPositionColored CreateVertexPositionColored(IXYZ position, IColorWithTransparency color);
        IVertexPosition CreateVertexPosition(IXYZ position);
        IIndexBuffer CreateIndexBuffer(int sizeInShortInts);
        IIndexLine CreateIndexLine(int index0, int index1);
        /// <summary>
        /// Triangle indices are long here, while line indices are int.
        /// </summary>
        IIndexTriangle CreateIndexTriangle(long index0, long index1, long index2);
        IVertexFormat CreateVertexFormat(VertexFormatBits vertexFormatBits);
        IEffectInstance CreateEffectInstance(VertexFormatBits vertexFormatBits);

        IIndexTriangleStatic GetIndexTriangle();
        IVertexPositionStatic GetVertexPosition();
        IVertexPositionNormalColoredStatic GetVertexPositionNormalColored();
        IVertexPositionColoredStatic GetVertexPositionColored();
    }
}
