namespace Microsoft.Extensions.DependencyInjection;

using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection.Extensions;

public static partial class RevitAddinSupportServiceCollectionExtensions
{
    /// <summary>
    /// Adds Revit addin support, and specifies the type of the Revit addin application adapter.
    /// </summary>
    /// <typeparam name="TAddinApplicationType">The type.</typeparam>
    /// <param name="services">The services.</param>
    /// <param name="supportJsonMerge">False to leave the JSON options files out of the merged configuration.</param>
    public static IServiceCollection AddRevitAddinSupport<TAddinApplicationType>(
        this IServiceCollection services,
        bool supportJsonMerge)
        where TAddinApplicationType : IExternalApplicationAdapter
    {
        if (!supportJsonMerge)
        {
            services.TryAddSingleton<IConfigurationRoot>(new ConfigurationBuilder().Build());
        }

        services.TryAddSingleton(typeof(TAddinApplicationType));

        return services.AddRevitSupportShared();
    }
}
