/*
 * Integer rectangle given by its four edges.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IRectangle : IRevitAdapter
	{
		int Bottom { get; }
		int Left { get; }
		int Right { get; }
		int Top { get; }
	}
}
