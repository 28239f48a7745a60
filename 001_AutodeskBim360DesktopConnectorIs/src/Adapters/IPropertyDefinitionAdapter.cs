/*
 * Exposes a property definition through its string id alone.
 */
namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IPropertyDefinitionAdapter
	{
		string Id { get; }
	}
}
