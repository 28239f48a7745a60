/*
 * Read-only endpoint settings; ApiOptions is the settable implementation carried by
 * ForgeClientArguments.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
	public interface IApiOptions
	{
		/// <summary>
		/// URI base for all Forge API calls
		/// </summary>
		string ForgeApiUri { get; }
		
		/// <summary>
		/// Uri fragment that can be combined with a projectId guid to construct a fully qualified URI
		/// </summary>
		string IssuesApiUriFragment { get; }
	}
}
