/*
 * Creates a new, independent DesktopConnectorServiceAdapter on each call, and the caller is
 * responsible for disposing it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class DesktopConnectorServiceAdapterFactory : IDesktopConnectorServiceAdapterFactory
	{
		public IDesktopConnectorServiceAdapter Factory()
		{
			return new DesktopConnectorServiceAdapter();
		}
	}
}
