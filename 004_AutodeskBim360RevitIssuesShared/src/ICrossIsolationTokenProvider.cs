/*
 * Returns a token as a string and can be told to refresh it.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared
{
	public interface ICrossIsolationTokenProvider
	{
		string GetToken();
		void RefreshToken();
	}
}
