using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Extensions
{
    public static class ServiceProviderExtensions
    {
        /// <summary>
        /// Attempts to create an instance of the service with a constructor that accepts the supplied
        /// <paramref name="args"/>. The types of these arguments are used to statically resolve the object
        /// structure of the service. Note that if only one constructor matches the arguments supplied, this
        /// method will attempt to resolve all the dependencies even if they are given as arguments. This is
        /// a limitation of this method.
        /// </summary>
        /// <typeparam name="T">The type of the service being created.</typeparam>
        /// <param name="provider">This service provider.</param>
        /// <param name="args">Any additional args that can be used in the constructor resolution.</param>
        /// <returns>An instance of the given service.</returns>
        /// <exception cref="InvalidOperationException">If the service cannot be resolved.</exception>
        public static T Create<T>(this IServiceProvider provider, params object[] args)
        {
            return (T)provider.Create(typeof(T), args);
        }

        /// <summary>
        /// Attempts to create an instance of the service with a constructor that accepts the supplied
        /// <paramref name="args"/>. The types of these arguments are used to statically resolve the object
        /// structure of the service. Note that if only one constructor matches the arguments supplied, this
        /// method will attempt to resolve all the dependencies even if they are given as arguments. This is
        /// a limitation of this method.
        /// </summary>
        /// <param name="provider">This service provider.</param>
        /// <param name="type">The type of the service being created.</param>
        /// <param name="args">Any additional args that can be used in the constructor resolution.</param>
        /// <returns>An instance of the given service.</returns>
        /// <exception cref="InvalidOperationException">If the service cannot be resolved.</exception>
        public static object Create(this IServiceProvider provider, Type type, params object[] args)
        {
            var ctor = ActivatorUtilities.CreateFactory(type, args.Select(a => a.GetType()).ToArray());
            return ctor(provider, args);
        }
    }
}
