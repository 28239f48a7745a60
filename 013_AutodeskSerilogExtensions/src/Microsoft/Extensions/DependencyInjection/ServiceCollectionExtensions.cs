/*
 * Calls AddJsonExtensions, then registers the formatter factory as a singleton.
 */
using Microsoft.Extensions.DependencyInjection.Extensions;
using Autodesk.Serilog.Extensions;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSerilogExtensions(this IServiceCollection services)
        {
            services.AddJsonExtensions();
            // TryAdd keeps any factory registered earlier, so a custom factory must be added
            // before this call.
            services.TryAddSingleton<IConciseLogFormatterFactory, ConciseLogFormatterFactory>();
            return services;
        }
    }
}
