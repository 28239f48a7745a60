using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Triangle mesh made of a vertex list and NumTriangles triangles, which get_Triangle fetches
	/// by index.
	/// </summary>
	public interface IMesh
	{
		int NumTriangles { get; }
		IList<IXYZ> Vertices { get; }
		IMeshTriangle get_Triangle(int i);
	}
}
