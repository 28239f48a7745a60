/*
 * Registers the five role-specific tracer wrappers with the dependency container so services can
 * inject client, server, internal, producer and consumer tracers, each of which takes its
 * underlying tracer when constructed.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.OpenTracing;
using Autodesk.Extensions.OpenTracing.Internals;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
///     Extension methods for setting up OpenTracing wrapper services in an <see cref="IServiceCollection" />.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    ///     Adds OpenTracing services to the specified <see cref="IServiceCollection" />
    /// </summary>
    /// <param name="services">The <see cref="IServiceCollection" /> to add services to.</param>
    /// <returns>The <see cref="IServiceCollection" /> so that additional calls can be chained.</returns>
    public static IServiceCollection AddOpenTracingExtensions(this IServiceCollection services)
    {
        Check.IsNotNull(services, nameof(services));

        // TryAddSingleton leaves any existing registration in place, so implementations the caller
        // registered earlier win and a second call adds nothing; as singletons, each wrapper lives
        // for the container's lifetime.
        services.TryAddSingleton<IOpenClientTracer, OpenClientTracer>();
        services.TryAddSingleton<IOpenInternalTracer, OpenInternalTracer>();
        services.TryAddSingleton<IOpenServerTracer, OpenServerTracer>();
        services.TryAddSingleton<IOpenConsumerTracer, OpenConsumerTracer>();
        services.TryAddSingleton<IOpenProducerTracer, OpenProducerTracer>();

        return services;
    }
}
