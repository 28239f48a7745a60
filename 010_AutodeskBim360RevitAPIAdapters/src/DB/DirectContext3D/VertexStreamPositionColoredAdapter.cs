/*
 * Wraps a Revit position-colored vertex stream. Each added vertex is unwrapped to Revit's
 * VertexPositionColored and then appended.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexStreamPositionColoredAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexStreamPositionColored>, IVertexStreamPositionColored
	{
		public VertexStreamPositionColoredAdapter(Autodesk.Revit.DB.DirectContext3D.VertexStreamPositionColored instance) : base(instance)
		{
		}

		public void AddVertex(IVertexPositionColored vertex)
		{
			// The vertex must implement IRevitAdapter, for example VertexPositionColoredAdapter,
			// or the cast throws InvalidCastException; a null vertex makes ToRevit throw
			// NullReferenceException.
			Instance.AddVertex(((IRevitAdapter)vertex).ToRevit<Autodesk.Revit.DB.DirectContext3D.VertexPositionColored>());
		}
	}
}
