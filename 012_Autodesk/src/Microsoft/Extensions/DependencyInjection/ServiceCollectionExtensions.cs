/*
 * Registers a default singleton implementation for each mocking interface in a service collection.
 */
using Autodesk.Extensions.Mocking;
using Autodesk.Extensions.Mocking.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        public static void AddMockTypes(this IServiceCollection serviceCollection)
        {
            // TryAddSingleton skips any interface that already has a registration, so test doubles
            // registered earlier are kept.
            serviceCollection.TryAddSingleton<IConsole, Console>();
            serviceCollection.TryAddSingleton<ITime, Time>();
            serviceCollection.TryAddSingleton<IRandom, MockableRandom>();
            serviceCollection.TryAddSingleton<ITaskDelay, TaskDelay>();
            serviceCollection.TryAddSingleton<IGuid, MockableGuid>();
            serviceCollection.TryAddSingleton<IPlatformDetection, PlatformDetection>();
        }
    }
}
