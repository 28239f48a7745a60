/*
 * Vertex layouts, ranging from position only up to position with normal and color.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	public enum VertexFormatBits
	{
		Position,
		PositionNormal,
		PositionColored,
		PositionNormalColored
	}
}
