/*
 * Edge geometry that tessellates into a list of points along it.
 */
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IEdge : IGeometryObject, IRevitAdapter
	{
		IList<IXYZ> Tessellate();
	}
}
