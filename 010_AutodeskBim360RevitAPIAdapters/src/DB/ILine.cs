namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Line whose CreateBound returns a new line between two points; GetEndPoint reads an endpoint
	/// by index.
	/// </summary>
	public interface ILine : IRevitAdapter
	{
		ILine CreateBound(IXYZ endpoint1, IXYZ endpoint2);
		IXYZ GetEndPoint(int index);
	}
}
