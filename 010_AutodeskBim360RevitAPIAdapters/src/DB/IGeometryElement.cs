using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Geometry container that enumerates its geometry objects and reports their bounding box.
	/// </summary>
	public interface IGeometryElement : IRevitAdapter, IEnumerable<IGeometryObject>
	{
		IBoundingBoxXYZ GetBoundingBox();
	}
}
