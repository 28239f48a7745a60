/*
 * Axis-aligned box given by minimum and maximum points, together with the transform it is defined
 * in.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IBoundingBoxXYZ : IRevitAdapter
	{
		ITransform Transform { get; }
		IXYZ Max { get; }
		IXYZ Min { get; }
	}
}
