/*
 * Bundles what a Forge client needs: remote API options, a token provider, a logger and four
 * version strings. All of them are set once in the constructor and exposed read-only through
 * IForgeClientArguments.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
	[Serializable] // Serializable necessary for cross-isolation
    public class ForgeClientArguments : IForgeClientArguments
    {
        /// <summary>
        /// No argument is checked, so null references and empty strings pass straight through to
        /// the client that reads them.
        /// </summary>
        public ForgeClientArguments(IApiOptions remoteApiOptions, 
			ICrossIsolationTokenProvider tokenProvider, 
			ICrossIsolationLogger loggerServer,
			string appName,
			string appFileVersion,
			string appInformationVersion,
			string revitVersion)
        {
            RemoteApiOptions = remoteApiOptions;
            TokenProvider = tokenProvider;
            LoggerServer = loggerServer;
			AppName = appName;
			AppFileVersion = appFileVersion;
			AppInformationVersion = appInformationVersion;
			RevitVersion = revitVersion;
        }
	
        public IApiOptions RemoteApiOptions { get; }
        public ICrossIsolationTokenProvider TokenProvider { get; }
        public ICrossIsolationLogger LoggerServer { get; }

        public string AppName { get; }
        public string AppFileVersion { get; }
        public string AppInformationVersion { get; }
        public string RevitVersion { get; }
    }
}
