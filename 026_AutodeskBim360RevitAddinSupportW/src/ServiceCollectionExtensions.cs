/*
 * Registers the window owner provider, window factory and content control factory as transient
 * services, so each resolution gets a new instance. TryAddTransient skips any service type that is
 * already registered, so a host can register its own implementation before calling
 * AddRevitWpfSupport.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Addin.Support.Wpf.View;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf;

[ExcludeFromCodeCoverage]
public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddRevitWpfSupport(this IServiceCollection services)
    {
        services.TryAddTransient<IWindowOwnerProvider, WindowOwnerProvider>();
        services.TryAddTransient<IWindowFactory, WindowFactory>();
        services.TryAddTransient<IContentControlFactory, ContentControlFactory>();

        return services;
    }
}
