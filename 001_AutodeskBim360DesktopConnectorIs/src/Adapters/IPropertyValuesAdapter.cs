/*
 * Holds the property values returned for a set of items as one sequence.
 */
using System.Collections.Generic;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IPropertyValuesAdapter
	{
		IEnumerable<IPropertyValueAdapter> Values { get; }
	}
}
