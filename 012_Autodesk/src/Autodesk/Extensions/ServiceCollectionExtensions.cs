/*
 * Registers one singleton implementation each for the console, time, random, task-delay and GUID
 * abstractions. TryAddSingleton skips any service type that is already registered, so a test
 * double added before AddMockTypes is kept.
 */
using Autodesk.Extensions.Mocking;
using Autodesk.Extensions.Mocking.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Autodesk.Extensions
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Calling this more than once is harmless, because every later TryAddSingleton finds the
        /// earlier registration and adds nothing.
        /// </summary>
        public static void AddMockTypes(this IServiceCollection serviceCollection)
        {
            //Register mockable implementations of platform-specific
            //Interfaces which have to be mocked in CLI-like environments

            serviceCollection.TryAddSingleton<IConsole, Console>();

            serviceCollection.TryAddSingleton<ITime, Time>();

            serviceCollection.TryAddSingleton<IRandom, MockableRandom>();

            serviceCollection.TryAddSingleton<ITaskDelay, TaskDelay>();

            serviceCollection.TryAddSingleton<IGuid, MockableGuid>();
        }
    }
}
