namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Mesh triangle whose get_Index returns the vertex index at one of its corners.
	/// </summary>
	public interface IMeshTriangle
	{
		uint get_Index(int idx);
	}
}
