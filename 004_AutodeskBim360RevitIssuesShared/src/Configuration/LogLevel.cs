/*
 * Members are not in severity order: Warning is 0 and None is 6.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
	public enum LogLevel
	{
		Warning, Trace, Critical, Information, Error, Debug, None
	}
}
