/*
 * OnStartup registers the support services, the host adapters and the subclass's own services,
 * builds the container and publishes the controlled application as current before starting the
 * adapter. OnShutdown runs the adapter's shutdown, stops the event queue and then disposes.
 * CreateCommand and CreateCommandAvailability wrap the host's call data in adapters and return
 * scoped objects whose setup pushes that data as current. The command factories and OnShutdown
 * throw unless OnStartup has run.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Addin.Support.Wpf;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Extensions;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// The class the host loads: builds the add-in's service container, hands start-up and shut-down to the
/// <typeparamref name="TAdapter"/> and creates the command objects for the command classes the host creates by name.
/// </summary>
/// <typeparam name="TAdapter">The add-in's application adapter.</typeparam>
public abstract class RevitApplication<TAdapter> : IExternalApplication, IRevitApplication
    where TAdapter : IExternalApplicationAdapter
{
    private ServiceProvider? _serviceProvider;
    private UIControlledApplicationAdapter? _controlledApplication;
    private IDisposable? _controlledApplicationContext;

    public Autodesk.Revit.UI.Result OnStartup(UIControlledApplication application)
    {
        Check.IsNotNull(application, nameof(application));

        var services = new ServiceCollection();
        // TryAddSingleton only registers where nothing is registered yet, and AddServices runs
        // after these calls. A subclass that replaces one of these services must therefore use a
        // plain Add or a Replace, not TryAdd.
        services.AddRevitAddinSupport<TAdapter>();
        services.TryAddSingleton<IAddinInformationProvider>(
            sp => new AddinInformationProvider(GetType().Assembly.Location, sp.GetRequiredService<IFileVersionInfoFactory>()));
        services.TryAddSingleton<IExternalEventStatic, ExternalEventStaticAdapter>();
        services.TryAddSingleton<IContextualHelpFactory, ContextualHelpFactory>();
        services.TryAddSingleton<IBackgroundExternalEvent, BackgroundExternalEvent>();
        services.AddRevitAPIAdapters();
        services.AddSSONETUIAdapters();
        AddServices(services, application);

        _serviceProvider = services.BuildServiceProvider();
        _controlledApplication = new UIControlledApplicationAdapter(application, _serviceProvider.GetRequiredService<IViewFactory>());
        // The disposable returned by the push is kept and disposed at shutdown to end that
        // context.
        _controlledApplicationContext = _serviceProvider.GetRequiredService<IRevitUIControlledApplicationContext>()
            .PushCurrentApplication(new RevitCurrentUIControlledApplication(_controlledApplication));
        // Resolved only so that the queue is created here, before the adapter starts.
        _serviceProvider.GetRequiredService<IRevitEventQueue>();

        return _serviceProvider.GetRequiredService<TAdapter>().OnStartup().ToRevit();
    }

    public Autodesk.Revit.UI.Result OnShutdown(UIControlledApplication application)
    {
        // After a shutdown, _serviceProvider is null, so a second OnShutdown throws as well.
        var provider = _serviceProvider ?? throw new InvalidOperationException("The add-in was not started");
        // The adapter shuts down first, while its services are still alive. The queue stops next,
        // then the container is disposed, and only after that the application context and the
        // adapter wrapper.
        var result = provider.GetRequiredService<TAdapter>().OnShutdown();
        provider.GetRequiredService<IRevitEventQueue>().Shutdown();
        provider.Dispose();
        _controlledApplicationContext?.Dispose();
        _controlledApplication?.Dispose();
        _serviceProvider = null;

        return result.ToRevit();
    }

    /// <summary>
    /// The command's own services are not resolved here. The scoped object gets the provider and
    /// two setup steps, which push the command data and its application as current.
    /// </summary>
    public IScopedObject<T> CreateCommand<T>(ExternalCommandData commandData) where T : IRevitCommandAdapter
    {
        Check.IsNotNull(commandData, nameof(commandData));
        var provider = _serviceProvider ?? throw new InvalidOperationException("The add-in was not started");
        var command = new ExternalCommandDataAdapter(commandData, provider.GetRequiredService<IViewFactory>());

        return new ScopedCreatedObject<T>(provider,
            sp => sp.GetRequiredService<IRevitCurrentCommandContext>().PushCurrentCommandData(new RevitCurrentCommandData(command)),
            sp => sp.GetRequiredService<IRevitUIApplicationContext>().PushCurrentApplication(new RevitCurrentUIApplication(command.Application)));
    }

    public IScopedObject<T> CreateCommandAvailability<T>(UIApplication applicationData, CategorySet selectedCategories)
        where T : IRevitCommandAvailabilityAdapter
    {
        Check.IsNotNull(applicationData, nameof(applicationData));
        var provider = _serviceProvider ?? throw new InvalidOperationException("The add-in was not started");
        var application = new UIApplicationAdapter(applicationData, provider.GetRequiredService<IViewFactory>());

        // Only the application is pushed here, so availability checks get no command data.
        return new ScopedCreatedObject<T>(provider,
            sp => sp.GetRequiredService<IRevitUIApplicationContext>().PushCurrentApplication(new RevitCurrentUIApplication(application)));
    }

    /// <summary>
    /// Registers the add-in's own services.
    /// </summary>
    protected virtual IServiceCollection AddServices(IServiceCollection services, UIControlledApplication startupApp)
    {
        // The base adds nothing; overrides register their services and return the same collection.
        return services;
    }
}
