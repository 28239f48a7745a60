namespace Microsoft.Extensions.DependencyInjection;

using System;
using System.IO;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Microsoft.Extensions.Configuration;

/// <summary>
/// Provides extension methods used by addins to configure additional Revit addin support options.
/// </summary>
public static class RevitAddinSupportOptionsExtensions
{
    /// <summary>
    /// Specifies a JSON file that will be used for a configuration merge layer.  The JSON options file
    /// is retrieved from the addin's folder.  The configurationKey should
    /// only be null if the data in the file is sensitive and you wish to require including the source in
    /// the main merged configuration, so that it isn't available directly from Revit.
    /// </summary>
    /// <param name="serviceCollection">The service collection to be modified.</param>
    /// <param name="configurationKey">The priority key ensuring the merged file will override any existing options file value.</param>
    /// <param name="settingsFileName">The name of the settings file.</param>
    public static IServiceCollection ConfigureAddinOptionsJsonFile(
        this IServiceCollection serviceCollection,
        string? configurationKey,
        string settingsFileName)
    {
        return serviceCollection.ConfigureAddinOptionsJsonFile(
            configurationKey,
            _ => settingsFileName);
    }

    /// <summary>
    /// Specifies a JSON file that will be used for a configuration merge layer.  The JSON options file
    /// is retrieved from the addin's folder.  The configurationKey should
    /// only be null if the data in the file is sensitive and you wish to require including the source in
    /// the main merged configuration, so that it isn't available directly from Revit.
    /// </summary>
    /// <param name="serviceCollection">The service collection to be modified.</param>
    /// <param name="configurationKey">The priority key ensuring the merged file will override any existing options file value.</param>
    /// <param name="settingsFileNameProvider">The function providing the name of the settings file from the service provider.</param>
    public static IServiceCollection ConfigureAddinOptionsJsonFile(
        this IServiceCollection serviceCollection,
        string? configurationKey,
        Func<IServiceProvider, string> settingsFileNameProvider)
    {
        return serviceCollection.ConfigureOptionsJsonFile(
            configurationKey,
            sp =>
            {
                var settingsFolder = sp.GetRequiredService<IAddinInformationProvider>()
                    .AddinFolder;

                return Path.Combine(settingsFolder, settingsFileNameProvider(sp));
            });
    }

    /// <summary>
    /// Specifies a JSON file that will be used for a configuration merge layer.  The configurationKey should only
    /// be null if the data in the file is sensitive and you wish to require including the source in the main merged
    /// configuration, so that it isn't available directly from Revit.
    /// </summary>
    /// <param name="serviceCollection">The service collection to be modified.</param>
    /// <param name="configurationKey">The priority key ensuring the merged file will override any existing options file value.</param>
    /// <param name="optionsFilePath">The fully qualfied name of the json file.</param>
    public static IServiceCollection ConfigureOptionsJsonFile(
        this IServiceCollection serviceCollection,
        string? configurationKey,
        string optionsFilePath)
    {
        return serviceCollection.ConfigureOptionsJsonFile(
            configurationKey,
            _ => optionsFilePath);
    }

    /// <summary>
    /// Specifies a JSON file that will be used for a configuration merge layer.  The configurationKey should only
    /// be null if the data in the file is sensitive and you wish to require including the source in the main merged
    /// configuration, so that it isn't available directly from Revit.
    /// </summary>
    /// <param name="serviceCollection">The service collection to be modified.</param>
    /// <param name="configurationKey">The priority key ensuring the merged file will override any existing options file value.</param>
    /// <param name="optionsFilePathProvider">The function providing the fully qualfied name of the json file from the service provider.</param>
    public static IServiceCollection ConfigureOptionsJsonFile(
        this IServiceCollection serviceCollection,
        string? configurationKey,
        Func<IServiceProvider, string> optionsFilePathProvider)
    {
        serviceCollection.AddTransient<IConfigureConfigurationBuilder>(
            _ => new ConfigureBuilderWithJsonOptionsSource(configurationKey, optionsFilePathProvider));

        return serviceCollection;
    }

    /// <summary>
    /// Binds the options to the specified configuration section of the merged configuration.
    /// </summary>
    /// <typeparam name="TOptions">The type of the options instance.</typeparam>
    /// <param name="serviceCollection">The <see cref="IServiceCollection"/> to add the services to.</param>
    /// <param name="sectionName">The name of the configuration section to bind to.</param>
    public static IServiceCollection BindOptionsToSection<TOptions>(
        this IServiceCollection serviceCollection,
        string sectionName)
        where TOptions : class
    {
        serviceCollection.BindOptionsToSection<TOptions>(null, sectionName);

        return serviceCollection;
    }

    /// <summary>
    /// Binds the options to the specified configuration section with the specified configurationKey
    /// </summary>
    /// <typeparam name="TOptions">The type of the options instance.</typeparam>
    /// <param name="serviceCollection">The <see cref="IServiceCollection"/> to add the services to.</param>
    /// <param name="configurationKey">The key querying the respective provider.</param>
    /// <param name="sectionName">The name of the configuration section to bind to.</param>
    public static IServiceCollection BindOptionsToSection<TOptions>(
        this IServiceCollection serviceCollection,
        string? configurationKey,
        string sectionName)
        where TOptions : class
    {
        serviceCollection.AddRevitAddinSupportInternals()
            .AddOptions<TOptions>()
            .Configure<IConfigurationMerger>(
                (options, merger) =>
                {
                    var config = string.IsNullOrEmpty(configurationKey)
                        ? merger.BuildMergedConfiguration()
                        : merger.BuildConfiguration(configurationKey);

                    var section = config.GetSection(sectionName);

                    section.Bind(options);
                });

        return serviceCollection;
    }
}
