/*
 * Tests the add-in support layer against an in-process Revit host. TestApplication registers one
 * Probe instance in AddServices, and each adapter the framework builds records its callbacks in
 * Probe.Calls, so the tests can assert the order of startup, execute, dispose and shutdown.
 * RevitApplicationTests loads the add-in and presses a ribbon button bound to TestCommand and
 * TestAvailability. SupportServicesTests builds containers by hand to check the external-event
 * queue, layered JSON options with placeholders, and loading a plugin into its own load context.
 */
using System.Diagnostics;
using System.Runtime.Loader;
using System.Text;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using AdapterResult = Autodesk.Bim360.RevitAPIUI.Adapters.Result;
using HostResult = Autodesk.Revit.UI.Result;

namespace Tests.Support;

/// <summary>
/// The add-in's container holds one shared recorder. Tests read Calls to check the order of
/// callbacks and set Available to turn the command off.
/// </summary>
public class Probe
{
    public List<string> Calls { get; } = new();
    /// <summary>
    /// TestAdapter's constructor sets this, so a test can resolve services such as the command
    /// context after a command has run.
    /// </summary>
    public IServiceProvider Services { get; set; }
    /// <summary>
    /// The shutdown test keeps this value so it can check that the queue throws
    /// ObjectDisposedException once the host has shut down.
    /// </summary>
    public IRevitEventQueue Queue { get; set; }
    public bool Available { get; set; } = true;
}

public class TestApplication : RevitApplication<TestAdapter>
{
    public Probe Probe { get; } = new();
    public UIControlledApplication Controlled { get; private set; }

    /// <summary>
    /// Keeping the startup application lets the command test create a ribbon panel on it.
    /// Registering this Probe instance, rather than a type, gives every adapter the same recorder.
    /// </summary>
    protected override IServiceCollection AddServices(IServiceCollection services, UIControlledApplication startupApp)
    {
        Controlled = startupApp;
        services.AddSingleton(Probe);
        return services;
    }
}

public class TestAdapter : IExternalApplicationAdapter
{
    private readonly Probe _probe;
    private readonly IUIControlledApplication _controlled;

    public TestAdapter(Probe probe, IServiceProvider services, IUIControlledApplication controlled, IRevitEventQueue queue)
    {
        _probe = probe;
        _controlled = controlled;
        probe.Services = services;
        probe.Queue = queue;
    }

    public AdapterResult OnStartup()
    {
        // Adds the version the adapter reports, so "startup 2024" shows the adapter wraps the
        // Application the test created with "2024".
        _probe.Calls.Add("startup " + _controlled.ControlledApplication.VersionNumber);
        return AdapterResult.Succeeded;
    }

    public AdapterResult OnShutdown()
    {
        _probe.Calls.Add("shutdown");
        return AdapterResult.Succeeded;
    }
}

public class TestCommand : RevitCommandAdapter<TestApplication, TestCommandAdapter>
{
    protected override string CommandName => nameof(TestCommand);
}

public class TestAvailability : RevitCommandAvailabilityAdapter<TestApplication, TestAvailabilityAdapter>
{
}

public sealed class TestCommandAdapter : IRevitCommandAdapter, IDisposable
{
    private readonly Probe _probe;
    private readonly IRevitCurrentCommandData _command;
    private readonly IUIApplication _application;

    public TestCommandAdapter(Probe probe, IRevitCurrentCommandData command, IUIApplication application)
    {
        _probe = probe;
        _command = command;
        _application = application;
    }

    public (AdapterResult Result, string Message) Execute(string inputJournalInstructions, StringBuilder outputJournalInstructions, IList<IElement> errorElements)
    {
        // Records whether the active UI document is null and whether the application is valid.
        // With no document open, the test expects "execute True True".
        _probe.Calls.Add($"execute {_command.Current.Application.ActiveUIDocument is null} {_application.IsValidObject}");
        return (AdapterResult.Succeeded, null);
    }

    public void Dispose() => _probe.Calls.Add("disposed");
}

public class TestAvailabilityAdapter : IRevitCommandAvailabilityAdapter
{
    private readonly Probe _probe;

    public TestAvailabilityAdapter(Probe probe) => _probe = probe;

    public bool IsCommandAvailable() => _probe.Available;
}

public class ConfigurationBuilderPluginFactory : IRemoteAdapterFactory<IConfigurationBuilder>
{
    public IConfigurationBuilder Create(object remote, IContextScopeProvider scopeProvider) => (IConfigurationBuilder)remote;
}

public class TestOptions
{
    public string Url { get; set; }
    public string Name { get; set; }
}

public class RevitApplicationTests
{
    /// <summary>
    /// Creates a host reporting "2024" and loads a fresh add-in. The test fails at once if loading
    /// does not succeed, so every test starts after OnStartup has run.
    /// </summary>
    private static (UIApplication Host, TestApplication Addin) Start()
    {
        var host = new UIApplication(new Application("2024"));
        var addin = new TestApplication();
        Assert.Equal(HostResult.Succeeded, host.LoadApplication(addin));
        return (host, addin);
    }

    [Fact]
    public void StartsTheAdapterWithTheControlledApplicationAndShutsDown()
    {
        var (host, addin) = Start();

        Assert.Contains(addin, host.LoadedApplications);
        // At this point only startup has run. The queue is captured now because the check after
        // Shutdown needs the instance that existed while the add-in was loaded.
        Assert.Equal(new[] { "startup 2024" }, addin.Probe.Calls);
        var queue = addin.Probe.Queue;

        host.Shutdown();

        Assert.Equal(new[] { "startup 2024", "shutdown" }, addin.Probe.Calls);
        Assert.Throws<ObjectDisposedException>(() => queue.Post((_, _) => { }));
    }

    [Fact]
    public void CommandRunsInAScopeWithTheCommandContext_WhenAvailable()
    {
        var (host, addin) = Start();
        // The button names TestCommand's assembly and type, with TestAvailability as its
        // availability class. Pressing it therefore goes through a lookup by class name.
        var button = (PushButton)addin.Controlled.CreateRibbonPanel("Test").AddItem(
            new PushButtonData("test", "Test", typeof(TestCommand).Assembly.Location, typeof(TestCommand).FullName)
            {
                AvailabilityClassName = typeof(TestAvailability).FullName
            });

        Assert.Equal(HostResult.Succeeded, button.Press());
        // One execute is followed at once by a dispose, so each press creates and disposes its own
        // command adapter.
        Assert.Equal(new[] { "startup 2024", "execute True True", "disposed" }, addin.Probe.Calls);
        // After the command finishes, the current command context is cleared again.
        Assert.Null(addin.Probe.Services.GetRequiredService<IRevitCurrentCommandContext>().Current);

        addin.Probe.Available = false;
        // With availability off, the press returns Cancelled and the count stays at three, so no
        // command adapter was created or run.
        Assert.Equal(HostResult.Cancelled, button.Press());
        Assert.Equal(3, addin.Probe.Calls.Count);
        host.Shutdown();
    }
}

// The host stand-in keeps one queue of raised external events: nothing else may idle a host meanwhile.
[CollectionDefinition(nameof(SupportServicesTests), DisableParallelization = true)]
public class HostEventsCollection
{
}

[Collection(nameof(SupportServicesTests))]
public class SupportServicesTests
{
    private sealed class ControlledCapture : IExternalApplication
    {
        public UIControlledApplication Controlled { get; private set; }

        public HostResult OnStartup(UIControlledApplication application)
        {
            Controlled = application;
            return HostResult.Succeeded;
        }

        public HostResult OnShutdown(UIControlledApplication application) => HostResult.Succeeded;
    }

    [Fact]
    public void EventQueueRunsWorkWhenTheHostFiresTheExternalEvent()
    {
        var host = new UIApplication(new Application("2024"));
        using var backgroundEvent = new BackgroundExternalEvent(new ExternalEventStaticAdapter(new ViewFactory()));
        using var queue = new RevitEventQueue(backgroundEvent, new RevitExceptionDispatcher());
        var hostThread = Environment.CurrentManagedThreadId;

        // The delegate returns its argument, the thread it ran on and app.IsValidObject. One tuple
        // shows that 42 was passed through, the work ran on the test's thread, and it got a valid
        // application.
        var work = queue.ExecuteAsync((app, arg, _) => (arg, Environment.CurrentManagedThreadId, app.IsValidObject), 42, CancellationToken.None);
        var clock = Stopwatch.StartNew();
        // Nothing else drives the host, so Idling is raised by hand. The ten-second limit stops
        // the test from hanging if the work never runs.
        while (!work.IsCompleted && clock.Elapsed < TimeSpan.FromSeconds(10))
        {
            host.RaiseIdling();
            Thread.Sleep(5);
        }

        Assert.True(work.IsCompleted);
        Assert.Equal((42, hostThread, true), work.Result);
        queue.Shutdown();
    }

    [Fact]
    public void JsonSettingsLayersMergeAndReplaceTheirPlaceholders()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        // The first layer sets Name and puts three placeholders in Url. The second overrides only
        // Name, so the merged result takes Name from "second" and Url from "first".
        File.WriteAllText(Path.Combine(folder, "first.json"), """{ "Test": { "Name": "first", "Url": "https://help/{REVITYEAR}/{REVITHELPLANGCODE}/v{ADDINFILEVERSION}" } }""");
        File.WriteAllText(Path.Combine(folder, "second.json"), """{ "Test": { "Name": "second" } }""");
        var host = new UIApplication(new Application("2024"));
        var capture = new ControlledCapture();
        host.LoadApplication(capture);

        var services = new ServiceCollection();
        services.AddJsonExtensions();
        services.AddSingleton<IFile, FileAdapter>().AddSingleton<ICulture, CultureAdapter>();
        // The assertions below tie the year to the host's "2024" and the version to this
        // provider's FileVersion, which is where the placeholder values come from.
        services.AddSingleton<IAddinInformationProvider>(new AddinInformationProvider(typeof(SupportServicesTests).Assembly.Location, new FileVersionInfoFactory()));
        services.AddSingleton<IUIControlledApplication>(new UIControlledApplicationAdapter(capture.Controlled, new ViewFactory()));
        services
            .ConfigureOptionsJsonFile("first", Path.Combine(folder, "first.json"))
            .ConfigureOptionsJsonFile("second", Path.Combine(folder, "second.json"))
            .BindOptionsToSection<TestOptions>("Test");
        using var provider = services.BuildServiceProvider();

        var merged = provider.GetRequiredService<IOptions<TestOptions>>().Value;
        var version = provider.GetRequiredService<IAddinInformationProvider>().FileVersion;
        Assert.Equal("second", merged.Name);
        // Only the shape of the language code is checked: three capital letters.
        Assert.Matches($"^https://help/2024/[A-Z]{{3}}/v{version}$", merged.Url);
        // Building a single named layer still gives that file's own value.
        Assert.Equal("first", provider.GetRequiredService<IConfigurationMerger>().BuildConfiguration("first")["Test:Name"]);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void AddIsolatedPluginLoadsTheImplementationFromThePluginFolder()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        // The configuration assembly is copied to a temporary folder, so a load from there can be
        // told apart from the copy the test already references.
        var pluginAssembly = typeof(ConfigurationBuilder).Assembly;
        File.Copy(pluginAssembly.Location, Path.Combine(folder, Path.GetFileName(pluginAssembly.Location)));

        var services = new ServiceCollection()
            .AddSingleton<IFile, FileAdapter>()
            .AddSingleton<IIsolatedAssemblyContextLoader, IsolatedAssemblyContextLoader>()
            .AddTransient<IBasePathAssemblyLoadContextFactory, BasePathAssemblyLoadContextFactory>()
            .AddTransient(typeof(IIsolatedPluginLoader<>), typeof(ContextPluginLoader<>));
        services.AddIsolatedPlugin<IConfigurationBuilder, ConfigurationBuilderPluginFactory>(
            pluginAssembly.GetName().Name, folder, typeof(ConfigurationBuilder).FullName);
        using var provider = services.BuildServiceProvider();

        var plugin = provider.GetRequiredService<IConfigurationBuilder>();
        // The instance's type must come from a non-default load context and from the copied file
        // in the folder.
        Assert.NotSame(AssemblyLoadContext.Default, AssemblyLoadContext.GetLoadContext(plugin.GetType().Assembly));
        Assert.Equal(folder, Path.GetDirectoryName(plugin.GetType().Assembly.Location));
        Assert.NotNull(plugin.AddInMemoryCollection().Build());
    }
}
