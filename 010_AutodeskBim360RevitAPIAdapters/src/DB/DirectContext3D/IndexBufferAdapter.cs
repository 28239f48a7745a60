/*
 * Wraps a Revit index buffer. Map, Unmap and IsValid pass straight through to Revit. Each request
 * for a line or triangle stream wraps the stream Revit returns in a stream adapter, so indices
 * added through either interface land in the same Revit buffer.
 */
using Autodesk.Revit.DB.DirectContext3D;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class IndexBufferAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.IndexBuffer>, IIndexBuffer
	{
		public IndexBufferAdapter(Autodesk.Revit.DB.DirectContext3D.IndexBuffer instance) : base(instance)
		{
		}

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
			// A new wrapper is built on every call, so two calls give two distinct adapter
			// objects.
			return new IndexStreamLineAdapter(Instance.GetIndexStreamLine());
		}

		public void Unmap()
		{
			Instance.Unmap();
		}

		public IIndexStreamTriangle GetIndexStreamTriangle()
		{
			return new IndexStreamTriangleAdapter(Instance.GetIndexStreamTriangle());
		}
	}
}
