/*
 * Registers the default JSON settings provider as a singleton in a dependency-injection container.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using Autodesk.Extensions;
    using Autodesk.Extensions.Json;
    using Autodesk.Extensions.Json.Serialization;
    using Microsoft.Extensions.DependencyInjection.Extensions;

    public static class IServiceCollectionExtensions
    {
        public static void AddJsonExtensions(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));

            // TryAdd leaves an existing registration in place, so a provider registered earlier
            // wins and repeated calls add nothing.
            services.TryAddSingleton<IJsonSerializationSettingsProvider, JsonSerializationSettingsProvider>();
        }
    }
}
