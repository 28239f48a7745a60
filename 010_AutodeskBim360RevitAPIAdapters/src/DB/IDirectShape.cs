/*
 * Direct shape element that appends a list of geometry objects as its shape.
 */
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IDirectShape : IRevitAdapter
	{
		void AppendShape(IList<IGeometryObject> geometryObjects);
	}
}
