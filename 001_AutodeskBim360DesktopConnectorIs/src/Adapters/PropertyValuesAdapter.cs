/*
 * Wraps a PropertyValues result and exposes its values as a deferred sequence that builds a new
 * PropertyValueAdapter for each element every time it is enumerated.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class PropertyValuesAdapter : IPropertyValuesAdapter
	{
		private readonly PropertyValues _propertyValues;

		public PropertyValuesAdapter(PropertyValues propertyValues)
		{
			_propertyValues = propertyValues;
		}

		public IEnumerable<IPropertyValueAdapter> Values => _propertyValues.Values.Select(pv => new PropertyValueAdapter(pv));
	}
}
