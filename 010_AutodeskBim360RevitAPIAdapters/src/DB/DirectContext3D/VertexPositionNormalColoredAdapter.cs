/*
 * Wraps a Revit vertex carrying position, normal and color so that
 * VertexStreamPositionNormalColoredAdapter.AddVertex can unwrap it through ToRevit.
 */
using Autodesk.Revit.DB.DirectContext3D;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexPositionNormalColoredAdapter : RevitAdapter<VertexPositionNormalColored>, IVertexPositionNormalColored
	{
		public VertexPositionNormalColoredAdapter(VertexPositionNormalColored instance) : base(instance)
		{
		}
	}
}
