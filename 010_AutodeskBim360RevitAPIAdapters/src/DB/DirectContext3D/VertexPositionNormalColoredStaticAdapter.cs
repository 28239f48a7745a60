/*
 * Exposes Revit's static float count for a position-normal-colored vertex behind an instance
 * interface, used to size vertex buffer Map calls.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexPositionNormalColoredStaticAdapter : IVertexPositionNormalColoredStatic
	{
		public int GetSizeInFloats()
		{
			return Autodesk.Revit.DB.DirectContext3D.VertexPositionNormalColored.GetSizeInFloats();
		}
	}
}
