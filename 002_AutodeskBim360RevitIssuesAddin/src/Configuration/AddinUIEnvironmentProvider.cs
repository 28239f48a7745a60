/*
 * Picks, once at construction, the known environment for the add-in's UI. It is Revit's reported
 * environment, or EnvironmentUIOverride when overriding is enabled and that string is not blank.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Extensions;
using Microsoft.Extensions.Options;
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration
{
    public class AddinUIEnvironmentProvider : IAddinUIEnvironmentProvider
    {
        public AddinUIEnvironmentProvider(IRevitEnvironmentProvider revitEnvProvider, IOptions<StartupOptions> startupOptions)
        {
            Check.IsNotNull(revitEnvProvider, nameof(revitEnvProvider));
            Check.IsNotNull(startupOptions, nameof(startupOptions));

            var current = revitEnvProvider.Current;
            var options = startupOptions.Value;
            var env = current.ToString();
            // Checked separately from the data override, so UI and data can resolve to different
            // environments under the same flag.
            if (options.OverrideEnvironment && !string.IsNullOrWhiteSpace(options.EnvironmentUIOverride))
            {
                env = options.EnvironmentUIOverride;
            }

            Current = Enum<KnownEnvironment>.Parse(env);
        }

        public KnownEnvironment Current { get; }
    }
}
