/*
 * Pairs an untyped property value with the id of its definition.
 */
namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IPropertyValueAdapter
	{
		object Value { get; }
		string PropertyDefinitionId { get; }
	}
}
