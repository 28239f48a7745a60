/*
 * Exposes Revit's static float count for a position-only vertex behind an instance interface, used
 * to size vertex buffer Map calls.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexPositionStaticAdapter : IVertexPositionStatic
	{
		public int GetSizeInFloats()
		{
			return Autodesk.Revit.DB.DirectContext3D.VertexPosition.GetSizeInFloats();
		}
	}
}
