/*
 * Read-only inputs for building a Forge client: API options, a token provider, a logger, and the
 * app and Revit version strings.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
    public interface IForgeClientArguments
	{
		IApiOptions RemoteApiOptions { get; }
        ICrossIsolationTokenProvider TokenProvider { get; }
		ICrossIsolationLogger LoggerServer { get; }

		string AppName { get; }
		string AppFileVersion { get; }
		string AppInformationVersion { get; }
		string RevitVersion { get; }
	}
}
