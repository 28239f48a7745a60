using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System.Collections.Generic;
using System;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    /// <summary>
    /// Represents an class that contains all the geometry information neccesarry to draw the cube with each diferent type of DisplayStyle
    /// </summary>
    internal class DrawingBufferStorage
    {
        private readonly object _lock = new object();
        public DrawingBufferStorage(DisplayStyle displayStyle)
        {
            DisplayStyle = displayStyle;

            Meshes = new List<MeshInfo>();
            EdgeXyz = new List<IList<IXYZ>>();
        }

        /// <summary>
        /// Gets an if the need of a coampleate new BufferStorage.
        /// </summary>
        /// <param name="newDisplayStyle">An displayStyle to compare whit actuals buffers.</param>
        /// <returns>true or false about if you need to create new BufferStorage</returns>
        public bool NeedsUpdate(DisplayStyle newDisplayStyle)
        {
            // if displayStyle changes we need recreate all.
            if(!newDisplayStyle.Equals(DisplayStyle))
            {
                return true;
            }

            // if we haven't primitives to draw we don't need recreate it.
            if(PrimitiveCount <= 0)
            {
                return false;
            }

            // if displaystyle is the same and in some of vertexBuffer, indexBuffer, vertexFormat and effectIntance are invalid
            // we need recreate whit new data.
            if (VertexBuffer == null || !VertexBuffer.IsValid() ||
                IndexBuffer == null || !IndexBuffer.IsValid() ||
                VertexFormat == null || !VertexFormat.IsValid() ||
                EffectInstance == null || !EffectInstance.IsValid())
            {
                return true;
            }

            return false;
        }

        #region IDrawingBufferStorage Members

        /// <summary>
        /// Represents the DisplayStyle type related with buffer storage
        /// </summary>
        public DisplayStyle DisplayStyle
        {
            get; set;
        }

        /// <summary>
        /// Represents a bit mask indicating which stream positions are used for the buffer
        /// </summary>
        public VertexFormatBits FormatBits
        {
            get; set;
        }

        /// <summary>
        /// list of Meshes that contians this storage
        /// </summary>
        public List<MeshInfo> Meshes
        {
            get; set;
        }

        /// <summary>
        /// list of edges points that contians this storage
        /// </summary>
        public List<IList<IXYZ>> EdgeXyz
        {
            get; set;
        }

        /// <summary>
        /// return the number of primitives to draw with this buffer.
        /// </summary>
        public int PrimitiveCount
        {
            get; private set;
        }

        /// <summary>
        /// return the number of vertices in the buffer.
        /// </summary>
        public int VertexBufferCount
        {
            get;private set;
        }

        /// <summary>
        /// number of points related with size of IndexBuffer
        /// </summary>
        public int IndexBufferCount
        {
            get;set;
        }

        /// <summary>
        /// Vertex buffer pointer created a record at editor-level as unmanaged memory referencing
        /// </summary>
        public IVertexBuffer VertexBuffer
        {
            get;set;
        }

        /// <summary>
        /// Index buffer pointer created a record at editor-level as unmanaged memory referencing
        /// </summary>
        public IIndexBuffer IndexBuffer
        {
            get;set;
        }

        /// <summary>
        /// The Vertex format wrapper that contains a pointer created at editor-level as unmanaged memory
        /// </summary>
        public IVertexFormat VertexFormat
        {
            get;set;
        }

        /// <summary>
        /// The Effect instance created a record at editor-level as unmanaged memory referencing to draw the geometry
        /// </summary>
        public IEffectInstance EffectInstance
        {
            get;set;
        }

        /// <summary>
        /// add a new geometry to the BufferStorage
        /// </summary>
        /// <param name="meshInfo">mesh information to add</param>
        public void Add(MeshInfo meshInfo)
        {
            if (meshInfo == null)
                throw new ArgumentNullException(nameof(meshInfo));

            lock (_lock)
            {
                Meshes.Add(meshInfo);

                VertexBufferCount += meshInfo.Mesh.Vertices.Count;
                PrimitiveCount += meshInfo.Mesh.NumTriangles;
            }
        }

        /// <summary>
        /// add a region colored wireFrame from the face of the model.
        /// </summary>
        /// <param name="edge">A wireframe region of an opaque model.<see cref="IEdge"/></param>
        public void Add(IEdge edge)
        {
            if (edge is null)
                throw new ArgumentNullException(nameof(edge));

            IList<IXYZ> xyz = edge.Tessellate();

            lock (_lock)
            {
                VertexBufferCount += xyz.Count;
                PrimitiveCount += xyz.Count - 1;
                EdgeXyz.Add(xyz);
            }
        }

        public void AddRange(params IEdge[] edges)
        {
            foreach (var edge in edges)
            {
                Add(edge);
            }
        }
        #endregion
    }
}
