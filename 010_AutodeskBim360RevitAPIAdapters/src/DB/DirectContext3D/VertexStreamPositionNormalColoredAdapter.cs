/*
 * Wraps a Revit vertex stream for position, normal and color. Each added vertex is unwrapped to
 * Revit's VertexPositionNormalColored and then appended.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexStreamPositionNormalColoredAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexStreamPositionNormalColored>, IVertexStreamPositionNormalColored
	{
		public VertexStreamPositionNormalColoredAdapter(Autodesk.Revit.DB.DirectContext3D.VertexStreamPositionNormalColored instance) : base(instance)
		{
		}

		public void AddVertex(IVertexPositionNormalColored vertex)
		{
			// The vertex must implement IRevitAdapter, for example
			// VertexPositionNormalColoredAdapter, or the cast throws InvalidCastException; a null
			// vertex makes ToRevit throw NullReferenceException.
			Instance.AddVertex(((IRevitAdapter)vertex).ToRevit<Autodesk.Revit.DB.DirectContext3D.VertexPositionNormalColored>());
		}
	}
}
