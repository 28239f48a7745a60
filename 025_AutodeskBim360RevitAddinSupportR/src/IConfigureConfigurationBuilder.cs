/*
 * Contract for a configuration step, identified by ConfigurationKey, that adds to a configuration
 * builder using services from a service provider.
 */
using Microsoft.Extensions.Configuration;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IConfigureConfigurationBuilder
    {
        string ConfigurationKey { get; }
        void Build(IServiceProvider serviceProvider, IConfigurationBuilder builder);
    }
}
