using Autodesk.Extensions;
using Microsoft.Extensions.Configuration;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Builds configurations from the registered layers, in registration order (a later layer overrides an earlier one):
/// the layers of one key, or all of them merged.
/// </summary>
internal class ConfigurationMerger : IConfigurationMerger
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IEnumerable<IConfigureConfigurationBuilder> _layers;

    public ConfigurationMerger(IServiceProvider serviceProvider, IEnumerable<IConfigureConfigurationBuilder> layers)
    {
        Check.IsNotNull(serviceProvider, nameof(serviceProvider));
        Check.IsNotNull(layers, nameof(layers));
        _serviceProvider = serviceProvider;
        _layers = layers;
    }

    public IConfigurationRoot BuildConfiguration(string key)
    {
        Check.IsNotNullOrWhitespace(key, nameof(key));
        return Build(_layers.Where(layer => layer.ConfigurationKey == key));
    }

    public IConfigurationRoot BuildMergedConfiguration() => Build(_layers);

    private IConfigurationRoot Build(IEnumerable<IConfigureConfigurationBuilder> layers)
    {
        var builder = new ConfigurationBuilder();
        foreach (var layer in layers)
        {
            layer.Build(_serviceProvider, builder);
        }

        return builder.Build();
    }
}
