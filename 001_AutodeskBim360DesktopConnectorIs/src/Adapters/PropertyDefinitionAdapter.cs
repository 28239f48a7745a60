/*
 * Wraps an API PropertyDefinition and exposes only its string Id, read through on each access. No
 * other definition data is surfaced.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class PropertyDefinitionAdapter : IPropertyDefinitionAdapter
	{
		private readonly PropertyDefinition _propertyDefinition;

		public PropertyDefinitionAdapter(PropertyDefinition propertyDefinition)
		{
			_propertyDefinition = propertyDefinition;
		}

		public string Id => _propertyDefinition.Id;
	}
}
