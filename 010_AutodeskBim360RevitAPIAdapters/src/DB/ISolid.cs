using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Solid geometry with a volume, a bounding box, and its faces and edges as sequences.
	/// </summary>
	public interface ISolid : IGeometryObject, IRevitAdapter
	{
		IBoundingBoxXYZ GetBoundingBox();
		double Volume { get; }
		IEnumerable<IFace> Faces { get; }
		IEnumerable<IEdge> Edges { get; }
	}
}
