/*
 * Wraps a Revit position-only vertex stream. Each added vertex is unwrapped to Revit's
 * VertexPosition and then appended.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexStreamPositionAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexStreamPosition>, IVertexStreamPosition
	{
		public VertexStreamPositionAdapter(Autodesk.Revit.DB.DirectContext3D.VertexStreamPosition instance) : base(instance)
		{
		}

		public void AddVertex(IVertexPosition vertex)
		{
			// The vertex must implement IRevitAdapter, for example VertexPositionAdapter, or the
			// cast throws InvalidCastException; a null vertex makes ToRevit throw
			// NullReferenceException.
			Instance.AddVertex(((IRevitAdapter)vertex).ToRevit<Autodesk.Revit.DB.DirectContext3D.VertexPosition>());
		}
	}
}
