using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    /// <summary>
    /// Represent an isolated AppDomain. It is used to load an assembly.
    /// </summary>
    [Serializable]
    public sealed class AppDomainWrapper : IAppDomainWrapper
    {
        private readonly Regex _assemblyNameRegex = new Regex("(^[^,]+)");

        private readonly AppDomainSetup _setupInfo;
        private Guid _id;
        private AppDomain _domain;

        /// <summary>
        /// constructs a new thin appdomain wrapper
        /// </summary>
        /// <param name="setupInfo">AppDomainSetup</param>
        /// <param name="uniqueId">A unique guid</param>
        public AppDomainWrapper(AppDomainSetup setupInfo, Guid uniqueId)
        {
            _id = uniqueId;
            _setupInfo = setupInfo;
            _domain = AppDomain.CreateDomain(uniqueId.ToString(), null, setupInfo);
            _domain.AssemblyResolve += HandleAssemblyResolve;
        }

        public Guid Id => _id;

        public AppDomainSetup Setup => _setupInfo;

        public AppDomain Domain => _domain;

        public bool IsDisposed { get; private set; }

        public object CreateInstanceAndUnwrap(string assemblyFullName, string typeFullName)
        {
            return _domain?.CreateInstanceAndUnwrap(assemblyFullName, typeFullName);
        }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                try
                {
                    if (Domain != null)
                    {
                        Domain.AssemblyResolve -= HandleAssemblyResolve;
                    }

                    if (Domain != AppDomain.CurrentDomain)
                    {
                        AppDomain.Unload(Domain);
                    }
                }
                catch (CannotUnloadAppDomainException)
                {
                    // is ok, is already released due structure shutdown
                }
                _domain = null;
            }
            IsDisposed = true;
        }

        /// <summary>
        /// AssemblyResolve event handler
        /// </summary>
        private Assembly HandleAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // The remote app domain got the name without the version information.
            // Therefore we strip the name information
            var name = RemoveVersion(args.Name);
            if (name == null)
            {
                return null;
            }

            var file = Path.Combine(_setupInfo.ApplicationBase, name + ".dll");
            if (!File.Exists(file))
            {
                // The file wasn't found in the plugin dir
                // We don't handle the request...
                return null;
            }

            // Load the assembly
            return Assembly.LoadFile(file);
        }

        private string RemoveVersion(string name)
        {
            var match = _assemblyNameRegex.Match(name);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            return null;
        }
    }
}
