/*
 * Turns any value into a string, with an option to compress the output.
 */
namespace Autodesk.Bim360.DesktopConnector.Issues.Internals
{
	internal interface IGenericSerializer
	{
		string Serialize<T>(T input, bool compress);
	}
}
