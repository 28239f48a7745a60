/*
 * Disposable vertex buffer sized in floats, the unit the vertex Static helpers report per vertex.
 * Map and Unmap bracket writes made through one of its three typed vertex streams.
 */
using System;


namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    public interface IVertexBuffer : IRevitAdapter, IDisposable
    {
        IVertexStreamPositionNormalColored  GetVertexStreamPositionNormalColored();
        IVertexStreamPosition               GetVertexStreamPosition();
        IVertexStreamPositionColored        GetVertexStreamPositionColored();
        bool                                IsValid();
        void                                Map(Int32 sizeInFloats);
        void                                Unmap();
    }
}
