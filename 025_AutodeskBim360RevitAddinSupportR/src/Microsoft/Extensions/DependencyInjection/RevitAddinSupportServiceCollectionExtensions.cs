namespace Microsoft.Extensions.DependencyInjection;

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;
using Autodesk.Bim360.Revit.Addin.Support.Wpf;
using Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;
using Autodesk.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection.Extensions;

/// <summary>
/// Provide extension methods providing easier registration for Revit addin support.
/// </summary>
public static partial class RevitAddinSupportServiceCollectionExtensions
{
    /// <summary>
    /// Adds Revit addin support, and specifies the type of the Revit addin application adapter.
    /// </summary>
    /// <typeparam name="TAddinApplicationType">The type.</typeparam>
    /// <param name="services">The services.</param>
    /// <returns></returns>
    public static IServiceCollection AddRevitAddinSupport<TAddinApplicationType>(
        this IServiceCollection services)
        where TAddinApplicationType : IExternalApplicationAdapter
    {
        return services.AddRevitAddinSupport<TAddinApplicationType>(supportJsonMerge: true);
    }

    private static IServiceCollection AddRevitSupportShared(this IServiceCollection services)
    {
        services.AddJsonExtensions();

        return services
            .AddRevitWpfSupport()
            .AddRevitAddinSupportInternals()
            .AddOptions()
            .AddScopedContextAccessors()
            .AddScopedDirectAccessors()
            .AddMocks();
    }

    /// <summary>
    /// Adds the Revit addin support internals.
    /// This is intended to only be called from Revit Addin Support projects.
    /// </summary>
    /// <param name="services">The services.</param>
    /// <returns></returns>
    internal static IServiceCollection AddRevitAddinSupportInternals(this IServiceCollection services)
    {
        services.TryAddTransient<IHelpLauncher, HelpLauncher>();
        services.TryAddTransient<IRevitCurrentUIApplicationProvider, RevitCurrentUIApplicationProvider>();
        services.TryAddTransient<IRevitCurrentApplicationProvider, RevitCurrentApplicationProvider>();
        services.TryAddTransient<IRevitActiveUIDocumentProvider, RevitActiveUIDocumentProvider>();
        services.TryAddTransient<IRevitVersionProvider, RevitVersionProvider>();
        services.TryAddTransient<ISimplisticJsonConfigurationParser, SimplisticJsonConfigurationParser>();
        services.TryAddTransient<IRevitEnvironmentProvider, RevitEnvironmentProvider>();
        services.TryAddTransient<ICountryCodeMap, CountryCodeMap>();
        services.TryAddTransient<IRevitExceptionDispatcher, RevitExceptionDispatcher>();
        services.TryAddSingleton<IRevitCurrentCommandContext, RevitCurrentCommandContext>();
        services.TryAddSingleton<IRevitUIControlledApplicationContext, RevitUIControlledApplicationContext>();
        services.TryAddSingleton<IRevitUIApplicationContext, RevitUIApplicationContext>();
        services.TryAddSingleton<IRevitEventQueue, RevitEventQueue>();
        services.TryAddSingleton<IScopedRevitEventQueue, ScopedRevitEventQueue>();
        services.TryAddSingleton<IConfigurationMerger, ConfigurationMerger>();
        services.TryAddSingleton<IConfigurationRoot>(
            sp =>
            {
                var merger = sp.GetRequiredService<IConfigurationMerger>();
                return merger.BuildMergedConfiguration();
            });

        services.TryAddSingleton<IIsolatedAssemblyContextLoader, IsolatedAssemblyContextLoader>();
        services.TryAddTransient<IBasePathAssemblyLoadContextFactory, BasePathAssemblyLoadContextFactory>();
        services.TryAddTransient(
            typeof(IIsolatedPluginLoader<>),
            typeof(ContextPluginLoader<>));

        services.TryAddScoped<IRevitMainWindowAccessor, RevitMainWindowAccessor>();
        return services;
    }

    /// <summary>
    /// Adds support for an isolated plugin.
    /// </summary>
    /// <typeparam name="TPlugin">The type of the plugin interface being registered.</typeparam>
    /// <typeparam name="TAdapterFactory">The type of the adapter factory used to convert types to IPC-Safe versions.</typeparam>
    /// <param name="services">The services.</param>
    /// <param name="assemblyName">Name of the assembly containing the implementation.</param>
    /// <param name="basePath">The path to the folder containing the assembly and any required dependencies (that aren't shared with the source application).</param>
    /// <param name="fullyQualifiedClassName">Name of the fully qualified class.</param>
    /// <param name="args">Optional arguments.</param>
    /// <param name="extraSharedTypes">Optional extra shared types.  <typeparamref name="TPlugin"/> will always be shared.</param>
    public static IServiceCollection AddIsolatedPlugin<
        TPlugin,
        TAdapterFactory>(
        this IServiceCollection services,
        string assemblyName,
        string basePath,
        string fullyQualifiedClassName,
        object?[]? args = null,
        IReadOnlySet<Type>? extraSharedTypes = null)
        where TPlugin : class
        where TAdapterFactory : class, IRemoteAdapterFactory<TPlugin>
    {
        Check.IsNotNull(services, nameof(services));

        return services.AddIsolatedPlugin<TPlugin, TAdapterFactory>(
            assemblyName,
            _ => basePath,
            fullyQualifiedClassName,
            _ => args,
            _ => extraSharedTypes);
    }

    /// <summary>
    /// Adds support for an isolated plugin.
    /// </summary>
    /// <typeparam name="TPlugin">The type of the plugin interface being registered.</typeparam>
    /// <typeparam name="TAdapterFactory">The type of the adapter factory used to convert types to IPC-Safe versions.</typeparam>
    /// <param name="services">The services.</param>
    /// <param name="assemblyName">Name of the assembly containing the implementation.</param>
    /// <param name="basePathFunc">A function acquiring the base path required from the service provider.  This is the path to the folder containing the assembly and any required dependencies (that aren't shared with the source application).</param>
    /// <param name="fullyQualifiedClassName">Name of the fully qualified class.</param>
    /// <param name="argsFunc">A function acquiring the optional arguments from the service provider.</param>
    /// <param name="extraSharedTypesFunc">Optional function acquiring extra shared types.  <typeparamref name="TPlugin"/> will always be shared.</param>
    public static IServiceCollection AddIsolatedPlugin<
        TPlugin,
        TAdapterFactory>(
        this IServiceCollection services,
        string assemblyName,
        Func<IServiceProvider, string> basePathFunc,
        string fullyQualifiedClassName,
        Func<IServiceProvider, object?[]?>? argsFunc = null,
        Func<IServiceProvider, IReadOnlySet<Type>?>? extraSharedTypesFunc = null)
        where TPlugin : class
        where TAdapterFactory : class, IRemoteAdapterFactory<TPlugin>
    {
        Check.IsNotNull(services, nameof(services));

        services.TryAddTransient<IRemoteAdapterFactory<TPlugin>, TAdapterFactory>();

        return services.AddIsolatedPlugin<TPlugin>(assemblyName, basePathFunc, fullyQualifiedClassName, argsFunc, extraSharedTypesFunc);
    }

    /// <summary>
    /// Adds support for an isolated plugin.
    /// </summary>
    /// <typeparam name="TPlugin">The type of the plugin interface being registered.</typeparam>
    /// <param name="services">The services.</param>
    /// <param name="assemblyName">Name of the assembly containing the implementation.</param>
    /// <param name="basePath">The path to the folder containing the assembly and any required dependencies (that aren't shared with the source application).</param>
    /// <param name="fullyQualifiedClassName">Name of the fully qualified class.</param>
    /// <param name="args">Optional arguments.</param>
    /// <param name="extraSharedTypes">Optional extra shared types.  <typeparamref name="TPlugin"/> will always be shared.</param>
    public static IServiceCollection AddIsolatedPlugin<
        TPlugin>(
        this IServiceCollection services,
        string assemblyName,
        string basePath,
        string fullyQualifiedClassName,
        object?[]? args = null,
        IReadOnlySet<Type>? extraSharedTypes = null)
        where TPlugin : class
    {
        return services.AddIsolatedPlugin<
            TPlugin>(
            assemblyName,
            _ => basePath,
            fullyQualifiedClassName,
            _ => args,
            _ => extraSharedTypes);
    }

    /// <summary>
    /// Adds support for an isolated plugin.
    /// </summary>
    /// <typeparam name="TPlugin">The type of the plugin interface being registered.</typeparam>
    /// <param name="services">The services.</param>
    /// <param name="assemblyName">Name of the assembly containing the implementation.</param>
    /// <param name="basePathFunc">A function acquiring the base path required from the service provider.  This is the path to the folder containing the assembly and any required dependencies (that aren't shared with the source application).</param>
    /// <param name="fullyQualifiedClassName">Name of the fully qualified class.</param>
    /// <param name="argsFunc">A function acquiring the optional arguments from the service provider.</param>
    /// <param name="extraSharedTypesFunc">Optional function acquiring extra shared types.  <typeparamref name="TPlugin"/> will always be shared.</param>
    public static IServiceCollection AddIsolatedPlugin<
        TPlugin>(
        this IServiceCollection services,
        string assemblyName,
        Func<IServiceProvider, string> basePathFunc,
        string fullyQualifiedClassName,
        Func<IServiceProvider, object?[]?>? argsFunc = null,
        Func<IServiceProvider, IReadOnlySet<Type>?>? extraSharedTypesFunc = null)
        where TPlugin : class
    {
        services.TryAddSingleton<IIsolatedPluginProvider<TPlugin>>(
            sp =>
            {
                var sharedTypes = new HashSet<Type> { typeof(TPlugin) };

                var extraSharedTypes = extraSharedTypesFunc?.Invoke(sp);

                if (extraSharedTypes != null)
                {
                    sharedTypes.UnionWith(extraSharedTypes);
                }

                var loader = sp.GetRequiredService<IIsolatedPluginLoader<TPlugin>>();

                return loader.Load(
                    assemblyName,
                    basePathFunc(sp),
                    sharedTypes,
                    fullyQualifiedClassName,
                    argsFunc?.Invoke(sp));
            });

        services.TryAddSingleton(
            sp =>
            {
                var provider = sp.GetRequiredService<IIsolatedPluginProvider<TPlugin>>();
                return provider.Instance;
            });

        return services;
    }

    private static IServiceCollection AddScopedContextAccessors(this IServiceCollection services)
    {
        // Some useful accessors

        services.TryAddScoped<IRevitCurrentCommandData>(
            sp => sp.GetRequiredService<IRevitCurrentCommandContext>().Current);

        services.TryAddScoped<IRevitCurrentUIControlledApplication>(
            sp => sp.GetRequiredService<IRevitUIControlledApplicationContext>().Current);

        services.TryAddScoped<IRevitCurrentUIApplication>(
            sp => sp.GetRequiredService<IRevitUIApplicationContext>().Current);

        return services;
    }

    // Mocks be here for easier injection of a variety of sources.
    private static IServiceCollection AddMocks(this IServiceCollection services)
    {
        services.TryAddSingleton<IFileInfoFactory, FileInfoFactory>();
        services.TryAddSingleton<IDirectoryInfoFactory, DirectoryInfoFactory>();
        services.TryAddSingleton<Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking.IEnvironment, EnvironmentAdapter>();
        services.TryAddSingleton<IDirectory, DirectoryAdapter>();
        services.TryAddSingleton<IFile, FileAdapter>();
        services.TryAddSingleton<IFileVersionInfoFactory, FileVersionInfoFactory>();
        services.TryAddSingleton<IProcess, ProcessAdapter>();
        services.TryAddSingleton<IDateTimeOffset, DateTimeOffsetAdapter>();
        services.TryAddSingleton<ICulture, CultureAdapter>();

        return services;
    }

    private static IServiceCollection AddScopedDirectAccessors(this IServiceCollection services)
    {
        // Wrapped with check.
        services.TryAddScoped<IExternalCommandData>(
            sp =>
            {
                var existingCommandData = sp.GetService<IRevitCurrentCommandData>()?.Current;
                Check.IsNotNull(existingCommandData, nameof(existingCommandData));
                return existingCommandData;
            });

        // Wrapped with check.
        services.TryAddScoped<IUIControlledApplication>(
            sp =>
            {
                var currentApp = sp.GetService<IRevitCurrentUIControlledApplication>()?.ControlledApplication;
                Check.IsNotNull(currentApp, nameof(currentApp));
                return currentApp;
            });

        // Wrapped with check.
        services.TryAddScoped<IUIApplication>(
            sp =>
            {
                var currentApp = sp.GetRequiredService<IRevitCurrentUIApplicationProvider>().Current;
                Check.IsNotNull(currentApp, nameof(currentApp));
                return currentApp;
            });

        // Wrapped with check.
        services.TryAddScoped<IApplication>(
            sp =>
            {
                var currentApp = sp.GetRequiredService<IRevitCurrentApplicationProvider>().Current;
                Check.IsNotNull(currentApp, nameof(currentApp));
                return currentApp;
            });

        // Wrapped with check.
        services.TryAddScoped<IUIDocument>(
            sp =>
            {
                var currentApp = sp.GetRequiredService<IRevitActiveUIDocumentProvider>().Active;
                Check.IsNotNull(currentApp, nameof(currentApp));
                return currentApp;
            });

        return services;
    }
}
