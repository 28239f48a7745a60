/*
 * Resolves assembly requests for a base-path load context. TryMatchDefaultAssembly finds a shared
 * assembly by exact full name, TryResolveAssemblyPath looks for a file under the base path, first
 * in a culture subfolder and then in the base folder itself, and CreateDirectAssemblyPath forms
 * the path for a named assembly without checking that it exists. File existence checks go through
 * the injected IFile.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting
{
    public class BasePathAssemblyLoadContextResolver : IBasePathAssemblyLoadContextResolver
    {
        private readonly IFile _fileOperations;
        private readonly IReadOnlyCollection<Assembly> _defaultAssemblies;
        public BasePathAssemblyLoadContextResolver(IFile fileOperations, string basePath, IReadOnlySet<Assembly> defaultAssemblies)
        {
            Check.IsNotNull(fileOperations, nameof(fileOperations));
            Check.IsNotNullOrWhitespace(basePath, nameof(basePath));
            Check.IsNotNull(defaultAssemblies, nameof(defaultAssemblies));

            BasePath = basePath;
            _fileOperations = fileOperations;
            _defaultAssemblies = defaultAssemblies;
        }

        public string BasePath { get; }

        public bool TryResolveAssemblyPath(AssemblyName assemblyName, [NotNullWhen(true)] out string? result)
        {
            Check.IsNotNull(assemblyName, nameof(assemblyName));
            Check.IsNotNullOrWhitespace(assemblyName.Name, nameof(assemblyName.Name));

            string assemblyFileName = $"{assemblyName.Name}.dll";
            result = null;

            // Satellite resource assemblies carry a culture: for Name Plugin.resources with
            // CultureName fr, the candidate is BasePath\fr\Plugin.resources.dll. An empty culture
            // name skips this step.
            if (!string.IsNullOrEmpty(assemblyName.CultureName)
                && !Equals(assemblyName.CultureInfo, CultureInfo.InvariantCulture))
            {
                string resourceDllCandidateName = Path.Combine(BasePath, assemblyName.CultureName, assemblyFileName);

                if (_fileOperations.Exists(resourceDllCandidateName))
                {
                    result = resourceDllCandidateName;
                    return true;
                }
            }

            // Fallback for neutral requests and for cultured ones with no file in the culture
            // folder: the same example then tries BasePath\Plugin.resources.dll.
            var dllCandidateName = Path.Combine(BasePath, assemblyFileName);

            if (_fileOperations.Exists(dllCandidateName))
            {
                result = dllCandidateName;
                return true;
            }

            // Nothing found leaves result null and returns false, so the caller moves on to its
            // own fallback.
            return false;
        }

        public string CreateDirectAssemblyPath(string assemblyName)
        {
            Check.IsNotNullOrWhitespace(assemblyName, nameof(assemblyName));

            // No existence check: for MyPlugin the result is BasePath\MyPlugin.dll even if that
            // file is absent.
            string assemblyFileName = $"{assemblyName}.dll";
            return Path.Combine(BasePath, assemblyFileName);
        }

        public bool TryMatchDefaultAssembly(AssemblyName assemblyName, [NotNullWhen(true)] out Assembly? result)
        {
            Check.IsNotNull(assemblyName, nameof(assemblyName));
            Check.IsNotNull(assemblyName.FullName, nameof(assemblyName.FullName));

            result = null;

            // Matching is by full name, so version, culture and public key token must all agree; a
            // request for another version of a shared assembly is not matched here and goes on to
            // the file lookup. SingleOrDefault throws if more than one shared assembly has that
            // full name.
            Assembly? match = _defaultAssemblies.SingleOrDefault(n => n.FullName == assemblyName.FullName);
            if (match != null) result = match;

            return !(result is null);
        }
    }
}
