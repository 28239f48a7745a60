/*
 * Registers the web-service wrappers as container singletons so add-in code depends on the
 * interfaces and not on the host's static instances.
 */
using Autodesk.Bim360.SSONETUI.Adapters;
using Autodesk.Bim360.SSONETUI.Adapters.Impl;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// TryAddSingleton keeps any earlier registration, so a test double registered first wins.
        /// </summary>
        public static IServiceCollection AddSSONETUIAdapters(this IServiceCollection services)
        {
            //Add the adapters to the service collection.
            services.TryAddSingleton<IAdWebServicesBase, AdWebServicesBaseAdapter>();
            services.TryAddSingleton<IAdWebServicesBaseUI, AdWebServicesBaseUIAdapter>();
            return services;
        }
    }
}
