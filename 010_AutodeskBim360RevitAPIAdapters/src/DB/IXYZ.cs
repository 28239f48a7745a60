/*
 * Point or vector with its coordinates, distance, dot and cross products, and arithmetic that
 * returns IXYZ results.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IXYZ : IRevitAdapter
	{
		double DistanceTo(IXYZ source);
		double DotProduct(IXYZ source);
		double X { get; }
		double Y { get; }
		double Z { get; }
		IXYZ Add(IXYZ value);
		IXYZ Multiply(double value);
		IXYZ Subtract(IXYZ source);
		IXYZ Normalize();
		IXYZ Negate();
		IXYZ CrossProduct(IXYZ source);
	}
}
