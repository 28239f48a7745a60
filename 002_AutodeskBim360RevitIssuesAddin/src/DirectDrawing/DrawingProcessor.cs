/*
 * Turns geometry collected in a drawing buffer storage into DirectContext3D buffers: ProcessEdges
 * writes tessellated edge points as line primitives, and ProcessFaces writes mesh vertices as
 * colored triangles, adding normals for opaque and realistic styles. Each method fills a vertex
 * buffer while recording where every edge or mesh starts, then fills an index buffer that points
 * at those offsets. Each then creates a vertex format and effect instance from the same
 * FormatBits. Both rely on the storage's VertexBufferCount and PrimitiveCount already matching its
 * stored geometry, and each call replaces the storage's buffers.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using System;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    /// <summary>
    /// This class is responsible to convert geometry information into buffer data that can be rendered in directX.
    /// </summary>
    public class DrawingProcessor : IDrawingProcessor
    {
        /// <summary>
        /// Creates every buffer, vertex, index, color, format and effect object built here.
        /// </summary>
        private readonly IAdapterFactory _adapterFactory;
        /// <summary>
        /// These helpers are fetched once and used only to read per-element sizes when computing
        /// buffer lengths.
        /// </summary>
        private readonly IIndexTriangleStatic _indexTriangleStatic;
        private readonly IVertexPositionStatic _vertexPositionStatic;
        private readonly IVertexPositionNormalColoredStatic _vertexPositionNormalColoredStatic;
        private readonly IVertexPositionColoredStatic _vertexPositionColoredStatic;
        public DrawingProcessor(IAdapterFactory adapterFactory)
        {
            _adapterFactory = adapterFactory;
            _indexTriangleStatic = _adapterFactory.GetIndexTriangle();
            _vertexPositionStatic = _adapterFactory.GetVertexPosition();
            _vertexPositionColoredStatic = _adapterFactory.GetVertexPositionColored();
            _vertexPositionNormalColoredStatic = _adapterFactory.GetVertexPositionNormalColored();
        }

        /// <summary>
        /// Expects storage filled through Add(IEdge), so VertexBufferCount is the total number of
        /// tessellated points and PrimitiveCount the total number of segments.
        /// </summary>
        public void ProcessEdges(IDrawingBufferStorage bufferStorage, IXYZ offset)
        {
            if (bufferStorage == null)
                throw new ArgumentNullException(nameof(bufferStorage));
            if (offset == null)
                throw new ArgumentNullException(nameof(offset));

            var EdgeXYZs = bufferStorage.EdgeXyz;
            // With no edges, the method returns before creating anything, and any existing buffers
            // on the storage stay as they were.
            if (EdgeXYZs.Count == 0)
                return;

            // Edge vertices carry position only, with no normal or color.
            bufferStorage.FormatBits = VertexFormatBits.Position;

            // The length is counted in floats: floats per Position vertex times the total number
            // of vertices across all edges.
            int sizeOfVertex = _vertexPositionStatic.GetSizeInFloats() * bufferStorage.VertexBufferCount;
            // StartVertex is a running prefix sum of edge sizes. For edges of 3 and 4 points it
            // becomes [0, 3, 7], giving each edge's first vertex in the shared buffer, plus a
            // trailing total.
            List<int> StartVertex = new List<int>
                    {
                        // zero for the first one
                     0
                    };

            bufferStorage.VertexBuffer = _adapterFactory.CreateVertexBuffer(sizeOfVertex);
            // Vertices can only be written while the buffer is mapped, so the stream is taken
            // after Map and the buffer is closed with Unmap once every edge is written.
            bufferStorage.VertexBuffer.Map(sizeOfVertex);
            var stream = bufferStorage.VertexBuffer.GetVertexStreamPosition();
            foreach (var edge in EdgeXYZs)
            {
                foreach (var xyz in edge)
                {
                    // The offset translates each point as it is written; the stored EdgeXyz points
                    // are left as they are.
                    stream.AddVertex(_adapterFactory.CreateVertexPosition(xyz.Add(offset)));
                }

                StartVertex.Add(StartVertex.Last() + edge.Count);
            }

            bufferStorage.VertexBuffer.Unmap();

            int faceIndex = 0;

            // Indicate how many buffer short data in a given index buffer.
            bufferStorage.IndexBufferCount = bufferStorage.PrimitiveCount * _indexTriangleStatic.GetSizeInShortInts();
            int sizeOfIndexBuffer = bufferStorage.IndexBufferCount;


            // The buffer length is the IndexBufferCount set above, that is, PrimitiveCount times
            // the short-int size of one index triangle.
            bufferStorage.IndexBuffer = _adapterFactory.CreateIndexBuffer(sizeOfIndexBuffer);

            bufferStorage.IndexBuffer.Map(sizeOfIndexBuffer);
            var lines = bufferStorage.IndexBuffer.GetIndexStreamLine();
            foreach (var xyzs in EdgeXYZs)
            {

                int offsetVertex = StartVertex[faceIndex]; // the offset of the group of points for this edge;
                for (int i = 1; i < xyzs.Count; i++) // start in 1 because a line need 2 points by definition.
                {
                    // Each consecutive pair of points becomes one line. In the example, the second
                    // edge at offset 3 yields (3,4), (4,5) and (5,6), so no segment joins two
                    // separate edges.
                    lines.AddLine(_adapterFactory.CreateIndexLine(offsetVertex + i - 1, offsetVertex + i));
                }
                // next index edge
                faceIndex++;
            }
            bufferStorage.IndexBuffer.Unmap();

            // All data is in the index buffer now, so just pass the reference onto the actual draw call.
            bufferStorage.VertexFormat = _adapterFactory.CreateVertexFormat(bufferStorage.FormatBits);
            // The format and effect are built from the same FormatBits as the vertex data, so the
            // draw reads the buffer in the layout it was written in. NeedsUpdate asks for a
            // rebuild when any of these four objects is null or invalid.
            bufferStorage.EffectInstance = _adapterFactory.CreateEffectInstance(bufferStorage.FormatBits);
        }

        /// <summary>
        /// Expects storage filled through Add(MeshInfo), so VertexBufferCount sums the vertices of
        /// every mesh and PrimitiveCount sums their triangles. With no meshes, it returns without
        /// touching the buffers.
        /// </summary>
        public void ProcessFaces(IDrawingBufferStorage bufferStorage, IXYZ offset)
        {
            if (bufferStorage == null)
                throw new ArgumentNullException(nameof(bufferStorage));

            if (offset == null)
                throw new ArgumentNullException(nameof(offset));

            var meshInfos = bufferStorage.Meshes;
            if (meshInfos.Count == 0)
                return;

            List<int> StartVertex = new List<int>();

            // Only these two display styles get a normal per vertex; every other style writes
            // position and color only.
            bool isOpaqueOrRealisticDisplayStyle = (bufferStorage.DisplayStyle == DisplayStyle.OpaqueAndHiddenEdges ||
                                    bufferStorage.DisplayStyle == DisplayStyle.RealisticAndHiddenEdges);
            // Indicate which type of position we want to input into the buffer.
            bufferStorage.FormatBits = isOpaqueOrRealisticDisplayStyle ? VertexFormatBits.PositionNormalColored : VertexFormatBits.PositionColored;

            // Floats per vertex depend on the layout chosen above, so the size must use the same
            // choice as FormatBits.
            int sizeOfVertex = (isOpaqueOrRealisticDisplayStyle ? _vertexPositionNormalColoredStatic.GetSizeInFloats() : _vertexPositionColoredStatic.GetSizeInFloats()) * bufferStorage.VertexBufferCount;

            // zero for the first one
            StartVertex.Add(0);

             bufferStorage.VertexBuffer = _adapterFactory.CreateVertexBuffer(sizeOfVertex);
            bufferStorage.VertexBuffer.Map(sizeOfVertex);
            // Fill our vertex buffer with all the triangle vertex data.


            if (isOpaqueOrRealisticDisplayStyle)
            {
                // Meshes must be written here in the same order as the index loop below, because
                // StartVertex is looked up by each mesh's position in meshInfos.
                var vertexBufferV = bufferStorage.VertexBuffer.GetVertexStreamPositionNormalColored();
                foreach (var meshInfo in meshInfos)
                {
                    var mesh = meshInfo.Mesh;
                    foreach (var xyz in mesh.Vertices)
                    {
                        // Every vertex of a mesh gets that mesh's single normal and color.
                        IVertexPositionNormalColored vertexPosition = _adapterFactory.CreateVertexPositionNormalColored(xyz.Add(offset), meshInfo.Normal, meshInfo.ColorWithTransparency);
                        vertexBufferV.AddVertex(vertexPosition);
                    }

                    StartVertex.Add(StartVertex.Last() + mesh.Vertices.Count);
                }
            }
            else
            {
                var vertexBufferV = bufferStorage.VertexBuffer.GetVertexStreamPositionColored();
                foreach (var meshInfo in meshInfos)
                {
                    var mesh = meshInfo.Mesh;
                    // we need modify the ColorWithTransparency for the GhostShadedTransparent display style
                    var colorWithTransparency = bufferStorage.DisplayStyle == DisplayStyle.GhostShadedTransparent ?  
                        /*fixed white color for transparency shading*/ _adapterFactory.CreateColorWithTransparency(255, 255, 255, meshInfo.ColorWithTransparency.GetTransparency()) :
                        meshInfo.ColorWithTransparency;

                    foreach (var xyz in mesh.Vertices)
                    {
                        IVertexPositionColored vertexPosition = _adapterFactory.CreateVertexPositionColored(xyz.Add(offset), colorWithTransparency);
                        vertexBufferV.AddVertex(vertexPosition);
                    }

                    StartVertex.Add(StartVertex.Last() + mesh.Vertices.Count);
                }
            }

            // The vertex buffer is closed before the index buffer is mapped and filled.
            bufferStorage.VertexBuffer.Unmap();

            int faceIndex = 0;

            // Indicate how many buffer short data in a given index buffer.
            bufferStorage.IndexBufferCount = bufferStorage.PrimitiveCount * _indexTriangleStatic.GetSizeInShortInts();

            int sizeOfIndexBuffer = bufferStorage.IndexBufferCount;

            bufferStorage.IndexBuffer = _adapterFactory.CreateIndexBuffer(sizeOfIndexBuffer);

            bufferStorage.IndexBuffer.Map(sizeOfIndexBuffer);
            var triangles = bufferStorage.IndexBuffer.GetIndexStreamTriangle();

            foreach (var meshInfo in meshInfos)
            {
                IMesh mesh = meshInfo.Mesh;
                int offsetVertex = StartVertex[faceIndex]; // the offset of the group of points for this face;
                // Looping over NumTriangles for each mesh writes, in total, the PrimitiveCount
                // triangles that sized this buffer.
                for (int i = 0; i < mesh.NumTriangles; i++)
                {
                    var triangle = mesh.get_Triangle(i);
                    int p0 = triangle.get_Index(0);
                    int p1 = triangle.get_Index(1);
                    int p2 = triangle.get_Index(2);

                    // Triangle indices are local to their mesh and are rebased onto the shared
                    // buffer. For meshes of 4 and 3 vertices, StartVertex is [0, 4, 7], so the
                    // second mesh's triangle (0, 1, 2) becomes (4, 5, 6).
                    IIndexTriangle indx = _adapterFactory.CreateIndexTriangle(offsetVertex + p0,
                                                                                           offsetVertex + p1,
                                                                                           offsetVertex + p2);

                    triangles.AddTriangle(indx);
                }

                // next index face
                faceIndex++;
            }


            bufferStorage.IndexBuffer.Unmap();

            // All data is in the index buffer now, so just pass the reference onto the actual draw call.
            bufferStorage.VertexFormat = _adapterFactory.CreateVertexFormat(bufferStorage.FormatBits);
            // As in ProcessEdges, the format and effect follow the FormatBits chosen for this
            // display style.
            bufferStorage.EffectInstance = _adapterFactory.CreateEffectInstance(bufferStorage.FormatBits);
        }

    }

}
