/*
 * Gives the float count of one position-only vertex, the same unit IVertexBuffer.Map takes.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	public interface IVertexPositionStatic
	{
		int GetSizeInFloats();
	}
}
