// Stand-in for the host CAD application's user-interface API: the UI application an add-in starts in, its events,
// external commands and external events. The host program drives it: it loads add-ins, opens documents, activates
// views, raises Idling and clicks temporary-graphics controls through the methods marked "used by the host program".
using System.IO;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI;

public enum Result
{
    Failed,
    Succeeded,
    Cancelled
}

public interface IExternalApplication
{
    Result OnStartup(UIControlledApplication application);
    Result OnShutdown(UIControlledApplication application);
}

public interface IExternalCommand
{
    Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
}

public interface IExternalCommandAvailability
{
    bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
}

public interface IExternalEventHandler
{
    void Execute(UIApplication app);
    string GetName();
}

public interface ITemporaryGraphicsHandler : IExternalServer
{
    void OnClick(TemporaryGraphicsCommandData data);
}

public class ExternalCommandData
{
    internal ExternalCommandData(UIApplication application) => Application = application;

    public UIApplication Application { get; }
}

public class TemporaryGraphicsCommandData
{
    internal TemporaryGraphicsCommandData(Document document, int index) { Document = document; Index = index; }

    public Document Document { get; }
    public int Index { get; }
}

public enum ExternalEventRequest
{
    Accepted,
    Pending,
    Denied,
    TimedOut
}

/// <summary>An event an add-in raises from outside the API context; the host runs its handler when it next idles.</summary>
public class ExternalEvent : IDisposable
{
    private static readonly Queue<ExternalEvent> Raised = new();
    private readonly IExternalEventHandler _handler;
    private bool _pending, _disposed;

    private ExternalEvent(IExternalEventHandler handler) => _handler = handler;

    public bool IsPending => _pending;

    public static ExternalEvent Create(IExternalEventHandler handler) => new(handler ?? throw new ArgumentNullException(nameof(handler)));

    public ExternalEventRequest Raise()
    {
        lock (Raised)
        {
            if (_disposed)
            {
                return ExternalEventRequest.Denied;
            }

            if (_pending)
            {
                return ExternalEventRequest.Pending;
            }

            _pending = true;
            Raised.Enqueue(this);
            return ExternalEventRequest.Accepted;
        }
    }

    public void Dispose()
    {
        lock (Raised)
        {
            _disposed = true;
        }
    }

    internal static void RunRaised(UIApplication application)
    {
        while (true)
        {
            ExternalEvent next;
            lock (Raised)
            {
                if (!Raised.TryDequeue(out next))
                {
                    return;
                }

                next._pending = false;
                if (next._disposed)
                {
                    continue;
                }
            }

            next._handler.Execute(application);
        }
    }
}

public class UIApplication
{
    private readonly List<IExternalApplication> _loaded = new();
    private readonly Dictionary<IExternalApplication, UIControlledApplication> _controlled = new();
    private UIDocument _active;
    private View _requestedView;

    public UIApplication(Application application) => Application = application;

    public Application Application { get; }
    public IntPtr MainWindowHandle => IntPtr.Zero;
    public bool IsValidObject => true;
    public UIDocument ActiveUIDocument => _active is { Document.IsValidObject: true } ? _active : null;
    public IList<IExternalApplication> LoadedApplications => _loaded.AsReadOnly();

    public event EventHandler<IdlingEventArgs> Idling;
    public event EventHandler<ViewActivatedEventArgs> ViewActivated;
    public event EventHandler<ViewActivatingEventArgs> ViewActivating;
    public event EventHandler<DockableFrameVisibilityChangedEventArgs> DockableFrameVisibilityChanged;

    public DockablePane GetDockablePane(DockablePaneId id) => DockablePane.Get(id);

    /// <summary>Starts an add-in and keeps it loaded when it succeeds (used by the host program).</summary>
    public Result LoadApplication(IExternalApplication application)
    {
        var controlled = new UIControlledApplication(this);
        var result = application.OnStartup(controlled);
        if (result == Result.Succeeded)
        {
            _loaded.Add(application);
            _controlled[application] = controlled;
        }

        return result;
    }

    /// <summary>The controlled application a loaded add-in started with (used by the host program).</summary>
    public UIControlledApplication GetControlledApplication(IExternalApplication application) => _controlled[application];

    /// <summary>Shuts down every loaded add-in (used by the host program).</summary>
    public void Shutdown()
    {
        foreach (var application in _loaded)
        {
            application.OnShutdown(_controlled[application]);
        }

        _loaded.Clear();
        _controlled.Clear();
    }

    /// <summary>Opens a document and makes it the active one (used by the host program).</summary>
    public UIDocument OpenDocument(Document document)
    {
        _active = new UIDocument(this, document);
        Application.OpenDocument(document);
        return _active;
    }

    /// <summary>Activates a view of the active document, raising ViewActivating and ViewActivated (used by the host program).</summary>
    public void ActivateView(View view)
    {
        var document = ActiveUIDocument?.Document ?? throw new InvalidOperationException("No document is open.");
        if (view.Document != document)
        {
            throw new ArgumentException("The view is not in the active document.", nameof(view));
        }

        var previous = document.ActiveView;
        ViewActivating?.Invoke(this, new ViewActivatingEventArgs(document, previous, view));
        document.ActiveView = view;
        _active.Open(view);
        ViewActivated?.Invoke(this, new ViewActivatedEventArgs(document, previous, view));
    }

    /// <summary>The host is idle: runs the raised external events, applies a requested view change, then raises Idling (used by the host program).</summary>
    public void RaiseIdling()
    {
        ExternalEvent.RunRaised(this);
        if (_requestedView != null)
        {
            var view = _requestedView;
            _requestedView = null;
            ActivateView(view);
        }

        Idling?.Invoke(this, new IdlingEventArgs());
    }

    /// <summary>The user clicks a temporary-graphics control of the active document (used by the host program).</summary>
    public void ClickControl(int index)
    {
        var document = ActiveUIDocument?.Document ?? throw new InvalidOperationException("No document is open.");
        if (!TemporaryGraphicsManager.GetTemporaryGraphicsManager(document).Controls.ContainsKey(index))
        {
            throw new ArgumentException("There is no control with this index.", nameof(index));
        }

        foreach (var handler in ActiveServers<ITemporaryGraphicsHandler>(ExternalServices.BuiltInExternalServices.TemporaryGraphicsHandlerService))
        {
            handler.OnClick(new TemporaryGraphicsCommandData(document, index));
        }
    }

    internal void RequestViewChange(View view) => _requestedView = view;

    internal void RaiseDockableFrameVisibilityChanged(DockablePaneId id, bool shown) =>
        DockableFrameVisibilityChanged?.Invoke(this, new DockableFrameVisibilityChangedEventArgs(id, shown));

    /// <summary>Runs a pushed button's command the way the host does: loads its class, asks its availability class, executes.</summary>
    internal Result RunCommand(PushButton button)
    {
        var assembly = AppDomain.CurrentDomain.GetAssemblies()
            .FirstOrDefault(a => !a.IsDynamic && string.Equals(a.Location, Path.GetFullPath(button.AssemblyName), StringComparison.OrdinalIgnoreCase))
            ?? Assembly.LoadFrom(button.AssemblyName);
        if (!string.IsNullOrEmpty(button.AvailabilityClassName))
        {
            var availability = (IExternalCommandAvailability)Activator.CreateInstance(assembly.GetType(button.AvailabilityClassName, true));
            if (!availability.IsCommandAvailable(this, new CategorySet()))
            {
                return Result.Cancelled;
            }
        }

        var command = (IExternalCommand)Activator.CreateInstance(assembly.GetType(button.ClassName, true));
        string message = null;
        return command.Execute(new ExternalCommandData(this), ref message, new ElementSet());
    }

    /// <summary>Asks the active direct-drawing servers to render a view.</summary>
    internal static void Render(View view)
    {
        foreach (var server in ActiveServers<IDirectContext3DServer>(ExternalServices.BuiltInExternalServices.DirectContext3DService))
        {
            if (server.CanExecute(view))
            {
                server.RenderScene(view, view.DisplayStyle);
            }
        }
    }

    /// <summary>The active servers of a built-in multi-server service that are of the given kind.</summary>
    private static IEnumerable<T> ActiveServers<T>(ExternalServiceId serviceId)
    {
        var service = (MultiServerService)ExternalServiceRegistry.GetService(serviceId);
        return service.GetActiveServerIds().Select(service.GetServer).OfType<T>();
    }
}

public class UIControlledApplication
{
    private readonly UIApplication _application;
    private readonly Dictionary<string, List<RibbonPanel>> _tabs = new() { [AddInsTab] = new() };
    private const string AddInsTab = "Add-Ins";

    internal UIControlledApplication(UIApplication application)
    {
        _application = application;
        ControlledApplication = new ControlledApplication(application.Application);
    }

    public ControlledApplication ControlledApplication { get; }

    public event EventHandler<IdlingEventArgs> Idling
    {
        add => _application.Idling += value;
        remove => _application.Idling -= value;
    }

    public event EventHandler<ViewActivatedEventArgs> ViewActivated
    {
        add => _application.ViewActivated += value;
        remove => _application.ViewActivated -= value;
    }

    public event EventHandler<ViewActivatingEventArgs> ViewActivating
    {
        add => _application.ViewActivating += value;
        remove => _application.ViewActivating -= value;
    }

    public event EventHandler<DockableFrameVisibilityChangedEventArgs> DockableFrameVisibilityChanged
    {
        add => _application.DockableFrameVisibilityChanged += value;
        remove => _application.DockableFrameVisibilityChanged -= value;
    }

    public void CreateRibbonTab(string tabName)
    {
        if (!_tabs.TryAdd(tabName, new List<RibbonPanel>()))
        {
            throw new ArgumentException("The tab already exists.", nameof(tabName));
        }
    }

    public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(AddInsTab, panelName);

    public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
    {
        if (!_tabs.TryGetValue(tabName, out var panels))
        {
            throw new ArgumentException("The tab does not exist.", nameof(tabName));
        }

        var panel = new RibbonPanel(_application, panelName);
        panels.Add(panel);
        return panel;
    }

    /// <summary>The ribbon's tab names, for the host program.</summary>
    public List<string> GetRibbonTabs() => _tabs.Keys.ToList();

    /// <summary>The panels of a tab, for the host program to find a button to press.</summary>
    public List<RibbonPanel> GetRibbonPanels(string tabName) => _tabs.TryGetValue(tabName, out var panels) ? panels.ToList() : new();

    public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider) =>
        DockablePane.Register(_application, id, title, provider);
}
