/*
 * Wraps a Revit position-colored vertex so that VertexStreamPositionColoredAdapter.AddVertex can
 * unwrap it through ToRevit.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexPositionColoredAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexPositionColored>, IVertexPositionColored
	{
		public VertexPositionColoredAdapter(Autodesk.Revit.DB.DirectContext3D.VertexPositionColored instance) : base(instance)
		{
		}
	}
}
