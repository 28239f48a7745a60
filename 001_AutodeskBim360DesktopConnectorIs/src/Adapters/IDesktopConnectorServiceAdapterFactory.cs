/*
 * Declares one method that produces a service adapter instance.
 */
namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	internal interface IDesktopConnectorServiceAdapterFactory
	{
		IDesktopConnectorServiceAdapter Factory();
	}
}
