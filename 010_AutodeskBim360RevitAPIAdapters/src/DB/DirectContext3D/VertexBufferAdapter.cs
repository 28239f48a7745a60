/*
 * Wraps a Revit vertex buffer. Map, Unmap, IsValid and Dispose pass straight to Revit. Each stream
 * getter wraps the stream Revit returns in a new adapter, whose AddVertex unwraps vertices back to
 * Revit. Map is sized in floats; the vertex static adapters supply the size of one vertex, so n
 * vertices need n times that figure.
 */
using Autodesk.Revit.DB.DirectContext3D;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexBufferAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexBuffer>, IVertexBuffer
	{
		public VertexBufferAdapter(Autodesk.Revit.DB.DirectContext3D.VertexBuffer instance) : base(instance)
		{
		}

		public IVertexStreamPositionNormalColored GetVertexStreamPositionNormalColored()
		{
			return new VertexStreamPositionNormalColoredAdapter(Instance.GetVertexStreamPositionNormalColored());
		}

		public IVertexStreamPosition GetVertexStreamPosition()
		{
			return new VertexStreamPositionAdapter(Instance.GetVertexStreamPosition());
		}

		public IVertexStreamPositionColored GetVertexStreamPositionColored()
		{
			var vertexStreamPositionColored = Instance.GetVertexStreamPositionColored();
			return new VertexStreamPositionColoredAdapter(vertexStreamPositionColored);
		}

		public bool IsValid()
		{
			return Instance.IsValid();
		}

		public void Map(int sizeInFloats)
		{
			Instance.Map(sizeInFloats);
		}

		public void Unmap()
		{
			Instance.Unmap();
		}

		/// <summary>
		/// Disposes the wrapped Revit buffer itself, so neither this adapter nor any stream taken
		/// from it should be used afterwards.
		/// </summary>
		public void Dispose()
		{
			Instance.Dispose();
		}
	}
}
