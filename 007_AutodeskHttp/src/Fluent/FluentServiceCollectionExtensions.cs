using Autodesk.Http.Fluent.Implementation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// Convenience methods for setting up the REST client library with a <see cref="IServiceCollection"/>.
    /// </summary>
    public static class FluentServiceCollectionExtensions
    {
        public static void AddFluentRestClient(this IServiceCollection services)
        {
            // Registers the core services first; TryAdd leaves any earlier registrations of the
            // same services in place.
            services.AddRestClientCore();
            services.TryAddTransient<IFluentRestServiceClientFactory, FluentRestServiceClientFactory>();
            services.TryAddTransient<IFluentRestServiceClient, FluentRestServiceClient>();
        }
    }
}
