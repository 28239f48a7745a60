/*
 * Wraps one API PropertyValue and passes through its definition id and its Value, untyped as
 * object, so callers must cast it to the expected type.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class PropertyValueAdapter : IPropertyValueAdapter
	{
		private readonly PropertyValue _propertyValue;

		public PropertyValueAdapter(PropertyValue propertyValue)
		{
			_propertyValue = propertyValue;
		}

		public object Value => _propertyValue.Value;

		public string PropertyDefinitionId => _propertyValue.PropertyDefinitionId;
	}
}
