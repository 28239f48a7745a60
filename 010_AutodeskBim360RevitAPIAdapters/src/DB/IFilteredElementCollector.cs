using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Element collector that can be enumerated; OfClass takes a type and returns a collector, so
	/// filters can be chained.
	/// </summary>
	public interface IFilteredElementCollector : IEnumerable<IElement>
	{
		IFilteredElementCollector OfClass(Type type);
	}
}
