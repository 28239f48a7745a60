/*
 * Each Build call asks the path delegate for the file path and resolves the parser, version,
 * add-in, country-code and file services from the provider. It then adds a new source built from
 * them to the builder.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Adds one JSON options file, with its placeholders replaced, as a layer of the configuration with the given key.
/// </summary>
internal class ConfigureBuilderWithJsonOptionsSource : IConfigureConfigurationBuilder
{
    private readonly Func<IServiceProvider, string> _optionsFilePathProvider;

    public ConfigureBuilderWithJsonOptionsSource(string? configurationKey, Func<IServiceProvider, string> optionsFilePathProvider)
    {
        Check.IsNotNull(optionsFilePathProvider, nameof(optionsFilePathProvider));
        // A null configurationKey is kept as null. ConfigurationMerger's lookup by key rejects a
        // null or blank key, so such a layer joins only the merged configuration.
        ConfigurationKey = configurationKey!;
        _optionsFilePathProvider = optionsFilePathProvider;
    }

    public string ConfigurationKey { get; }

    public void Build(IServiceProvider serviceProvider, IConfigurationBuilder builder)
    {
        builder.Add(new SimplisticJsonConfigurationSource(
            _optionsFilePathProvider(serviceProvider),
            serviceProvider.GetRequiredService<ISimplisticJsonConfigurationParser>(),
            serviceProvider.GetRequiredService<IRevitVersionProvider>(),
            serviceProvider.GetRequiredService<IAddinInformationProvider>(),
            serviceProvider.GetRequiredService<ICountryCodeMap>(),
            serviceProvider.GetRequiredService<IFile>()));
    }
}
