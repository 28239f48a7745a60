/*
 * Builds isolated AppDomain wrappers. Each call makes a new Guid, names the domain
 * Temp-Domain-{guid} and bases it on rootDir or on a sibling folder of this assembly's directory,
 * with binding redirects disallowed.
 */
using System;
using System.IO;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public sealed class AppDomainFactory: IAppDomainFactory
    {
        public IAppDomainWrapper Create(string rootDir = null)
        {
            // The generated application name is discarded.
            return Create(out _, rootDir);
        }

        public IAppDomainWrapper Create(out string applicationName, string rootDir = null)
        {
            var uniqueGuid = Guid.NewGuid();
            var applicationBase = rootDir ?? GetApplicationBase();
            applicationName = $"Temp-Domain-{uniqueGuid}";

            var setup = new AppDomainSetup
            {
                ApplicationName = applicationName,
                ApplicationBase = applicationBase,
                DisallowBindingRedirects = true
            };

            return new AppDomainWrapper(setup, uniqueGuid);
        }

        private string GetApplicationBase()
        {
            var path = Path.GetDirectoryName(new Uri(GetType().Assembly.CodeBase).LocalPath);
            // The "..\\" climbs out of this assembly's directory, so a CodeBase in ...\bin\ gives
            // ...\bin\..\{RemoteAssemblyName}.
            var applicationBase = Path.Combine(path ?? throw new InvalidOperationException("Cannot obtain directory name for executing assembly"), $"..\\{Constants.RemoteAssemblyName}");
            return applicationBase;
        }
    }
}
