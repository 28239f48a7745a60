/*
 * Describes a disposable application hosted in another app domain that is set up through
 * Initialize with configuration, a token source, a log sink and the Revit version, then exposes a
 * remote Forge client.
 */
using System;

using Autodesk.Bim360.Revit.Issues.Shared.Configuration;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
  public interface IAppDomainApplication : IDisposable
  {
    void Initialize(IEnvironmentConfigProvider environmentConfigProvider, ICrossAppDomainTokenProvider tokenProvider, ILoggerServer loggerServer, string revitVersion);

    IRemoteForgeClient ForgeClient { get; }
  }
}
