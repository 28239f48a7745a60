/*
 * Wraps a Revit IndexBuffer and forwards its Map and Unmap calls unchanged. The two stream getters
 * wrap the Revit stream they get back, and they give access to the line or triangle index streams.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;

[ExcludeFromCodeCoverage]
public class IndexBufferAdapter : RevitAdapter<IndexBuffer>, IIndexBuffer
{
    public IndexBufferAdapter(IndexBuffer instance) : base(instance) { }

    public bool IsValid()
    {
        return Instance.IsValid();
    }

    public void Map(int sizeInShortInts)
    {
        Instance.Map(sizeInShortInts);
    }

    public IIndexStreamLine GetIndexStreamLine()
    {
        var r = Instance.GetIndexStreamLine();
        // Each call creates a new adapter object around the stream returned by Revit.
        return new IndexStreamLineAdapter(r);
    }

    public void Unmap()
    {
        Instance.Unmap();
    }

    public IIndexStreamTriangle GetIndexStreamTriangle()
    {
        var r = Instance.GetIndexStreamTriangle();
        return new IndexStreamTriangleAdapter(r);
    }
}
