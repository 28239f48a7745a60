// The example host: a console program that plays the host CAD application for the add-in, and no more. It loads the
// add-in built beside it, starts it on the host API stand-in, prints the ribbon and the panes, then runs one command a
// line from its input on its UI thread (see Help). It also plays the embedded page's script: "call" invokes a method of
// the object bound to a pane's or dialog's page, with the arguments as JSON, and prints what returns and what the
// method's callbacks receive.
using System.Diagnostics;
using System.Reflection;
using System.Text.Json;
using System.Windows.Threading;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using CefSharp;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

namespace ExampleHost;

public static class Program
{
    public const string Help = """
        commands (one a line):
          open <model.json>                  open a model file: the document opens, its first view is activated
          view <name>                        activate another view of the active document
          select <element>                   select an element of the active document by its name (what picking picks)
          close                              close the active document
          press <button>                     press a ribbon button by its name or text (availability, then the command)
          call <page> <method> [json array]  call a method of the object bound to a page (issues, overview, or a dialog's)
          click <index>                      click a temporary-graphics control of the active document
          login <user> <token> | logout      sign the host's user in or out
          panes                              print the panes and the pages shown in browsers
          idle                               let the host idle (it also idles after every command and whenever it waits)
          wait <milliseconds>                wait before reading the next command
          quit                               shut the add-in down and end
        """;

    /// <summary>
    /// The first command-line argument, when given, names the add-in assembly; otherwise the add-in
    /// DLL beside this executable is loaded.
    /// </summary>
    public static int Main(string[] args)
    {
        var addinPath = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Autodesk.Bim360.Revit.Issues.Addin.dll");
        return new Host(Console.Out).Run(Console.In, addinPath);
    }
}

/// <summary>
/// Everything that touches the host application runs on the one Dispatcher thread that Run starts.
/// A background thread reads the input and hands each command over, and a timer posts idling.
/// </summary>
public sealed class Host
{
    /// <summary>
    /// Pages bind their object under this name; Call, FindPage and PrintPanes look it up by it.
    /// </summary>
    private const string HostObjectName = "HostObject";
    private readonly TextWriter _out;
    private UIApplication _application;
    private UIControlledApplication _controlled;
    private UIDocument _document;
    private Dispatcher _dispatcher;
    /// <summary>
    /// Set to 1 when the add-in fails to start or shutting down throws; Run returns it.
    /// </summary>
    private int _exitCode;
    private static readonly TimeSpan IdlePeriod = TimeSpan.FromMilliseconds(100);
    private Timer _idleTimer;
    /// <summary>
    /// 0 or 1: 1 while an idle callback is queued on the dispatcher and has not yet started, so
    /// timer ticks never pile up behind a busy UI thread.
    /// </summary>
    private int _idlePosted;

    /// <summary>
    /// Synchronized because the reader thread, the idle timer, thread-pool continuations of call
    /// and the journal listener all write to the same output.
    /// </summary>
    public Host(TextWriter output) => _out = TextWriter.Synchronized(output);

    /// <summary>Starts the add-in, then runs the commands read from <paramref name="input"/> until quit or the end of input.</summary>
    public int Run(TextReader input, string addinPath)
    {
        // The dispatcher of the calling thread becomes the UI thread, so Run must be called on the
        // thread meant to own it; Dispatcher.Run below blocks that thread.
        _dispatcher = Dispatcher.CurrentDispatcher;
        // The leading login lines are read here, before the dispatcher runs and before the add-in
        // starts, so the add-in finds the user already signed in.
        var first = LogInBeforeStart(input);
        // Background, so a reader still blocked in ReadLine does not keep the process alive after
        // the dispatcher shuts down.
        var reader = new Thread(() => ReadCommands(input, first)) { IsBackground = true, Name = "input" };
        // Start is queued rather than called, so the add-in loads inside a running dispatcher
        // loop.
        _dispatcher.BeginInvoke(new Action(() =>
        {
            if (Start(addinPath))
            {
                reader.Start();
                // Idling is posted every 100 ms, starting only once the add-in has started.
                _idleTimer = new Timer(_ => PostIdle(), null, IdlePeriod, IdlePeriod);
            }
            else
            {
                _exitCode = 1;
                _dispatcher.InvokeShutdown();
            }
        }));
        // Returns only after InvokeShutdown, from Quit or from a failed start.
        Dispatcher.Run();
        return _exitCode;
    }

    /// <summary>Takes the login lines that open the input before the add-in loads, as a host starts with its user signed in; returns the first other line.</summary>
    private string LogInBeforeStart(TextReader input)
    {
        string line;
        // Skips blank lines and # comments and performs login lines, stopping at the first other
        // line or at the end of input (null). For "login a t", "# x", "open m.json", user a signs
        // in and "open m.json" is returned.
        while ((line = input.ReadLine()?.Trim()) != null && (line.Length == 0 || line.StartsWith('#') || line.StartsWith("login ", StringComparison.Ordinal)))
        {
            if (line.StartsWith("login ", StringComparison.Ordinal))
            {
                _out.WriteLine($"> {line}");
                // Drops the six characters of "login " and passes the user and token.
                LogIn(line[6..]);
            }
        }

        return line;
    }

    private void ReadCommands(TextReader input, string first)
    {
        // When input ended during the logins, first is null, the loop never runs and the host
        // quits at once.
        for (var line = first; line != null; line = input.ReadLine())
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith('#'))
            {
                continue;
            }

            // wait sleeps on the reader thread, so the dispatcher keeps idling meanwhile. A wait
            // whose count is not an integer goes on to Execute, which prints the help.
            if (line.StartsWith("wait ", StringComparison.Ordinal) && int.TryParse(line[5..], out var milliseconds))
            {
                Thread.Sleep(milliseconds);
                continue;
            }

            var done = new TaskCompletionSource();
            var command = line;
            _dispatcher.BeginInvoke(new Action(() => Execute(command, done)));
            // One command at a time: the next line is read only after the dispatcher signals done,
            // which for call is only after the called method has returned.
            done.Task.Wait();
            // After quit the reader stops without reading more input.
            if (_dispatcher.HasShutdownStarted)
            {
                return;
            }
        }

        // The end of input quits as the quit command does; Quit ignores a second request.
        _dispatcher.BeginInvoke(new Action(() => Quit()));
    }

    private bool Start(string addinPath)
    {
        var opener = Path.Combine(AppContext.BaseDirectory, "opener");
        // Puts the opener folder beside the executable first on PATH, so programs started by name
        // are looked there first.
        Environment.SetEnvironmentVariable("PATH", opener + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        // Trace output, including the host journal, is printed with the prefix "journal: ".
        Trace.Listeners.Add(new JournalListener(_out));

        _application = new UIApplication(new RevitApplication("2025"));
        _application.ViewActivated += (_, e) => _out.WriteLine($"view {e.CurrentActiveView.Name} active ({e.CurrentActiveView.UniqueId})");
        _application.DockableFrameVisibilityChanged += (_, e) =>
            _out.WriteLine($"pane {_application.GetDockablePane(e.PaneId).Title}: {(e.DockableFrameShown ? "shown" : "hidden")}");

        var assembly = Assembly.LoadFrom(addinPath);
        // Single throws unless the assembly exports exactly one concrete IExternalApplication.
        var type = assembly.GetExportedTypes().Single(t => typeof(IExternalApplication).IsAssignableFrom(t) && !t.IsAbstract);
        var addin = (IExternalApplication)Activator.CreateInstance(type);
        _out.WriteLine($"loading {type.FullName} from {Path.GetFileName(addinPath)}");
        // Any result other than Succeeded makes Run end with exit code 1.
        var result = _application.LoadApplication(addin);
        _out.WriteLine($"started: {result}");
        if (result != Result.Succeeded)
        {
            return false;
        }

        // Kept for the ribbon queries in Tabs, which Press and PrintRibbon use.
        _controlled = _application.GetControlledApplication(addin);

        PrintRibbon();
        PrintPanes();
        // Idles once before "ready", so work the add-in queued while starting has run.
        Idle();
        _out.WriteLine("ready");
        return true;
    }

    private void Execute(string line, TaskCompletionSource done)
    {
        // Splits at the first space into the command word and the rest, which is trimmed into the
        // argument. ReadCommands skips blank lines, so parts[0] is always there.
        var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var argument = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        _out.WriteLine($"> {line}");
        try
        {
            switch (parts[0])
            {
                case "open": Open(argument); break;
                case "view": ActivateView(argument); break;
                case "select": Select(argument); break;
                case "close": Close(); break;
                case "press": Press(argument); break;
                // call returns without idling or signalling; Call signals done itself once the
                // invoked method finishes.
                case "call": Call(argument, done); return;
                // A non-numeric index throws FormatException, which is printed below like any
                // command error.
                case "click": _application.ClickControl(int.Parse(argument)); break;
                case "login": LogIn(argument); break;
                case "logout": _out.WriteLine($"signed out: {AdWebServicesBase.GetInstance().LogOut()}"); break;
                case "panes": PrintPanes(); break;
                case "idle": break;
                // quit signals done without idling, since the dispatcher is shutting down.
                case "quit": Quit(); done.SetResult(); return;
                default: _out.WriteLine(Program.Help); break;
            }
        }
        catch (Exception e)
        {
            // A failing command prints its error and still ends normally, so reading goes on.
            _out.WriteLine($"error: {Describe(e)}");
        }

        // The host idles after every command, so work the command queued runs before the next one
        // is read.
        Idle();
        done.SetResult();
    }

    /// <summary>The host idles whenever the user leaves it be; work the add-in raised from other threads then runs.</summary>
    private void PostIdle()
    {
        // Exchange returns the previous value, so only the tick that turns 0 into 1 posts. The
        // flag is cleared just before Idle runs, so a slow Idle lets at most one more callback
        // queue behind it.
        if (Interlocked.Exchange(ref _idlePosted, 1) == 0)
        {
            _dispatcher.BeginInvoke(new Action(() =>
            {
                _idlePosted = 0;
                // Skips idling once shutdown has begun, since a queued callback can outlive Quit.
                if (!_dispatcher.HasShutdownStarted)
                {
                    Idle();
                }
            }));
        }
    }

    private void Idle()
    {
        try
        {
            // Idling errors are printed rather than thrown, so neither timer-driven nor command
            // idling can end the dispatcher loop.
            _application.RaiseIdling();
        }
        catch (Exception e)
        {
            _out.WriteLine($"error while idling: {Describe(e)}");
        }
    }

    private void Open(string modelFile)
    {
        // Property names match case-insensitively. A missing or malformed file throws, and Execute
        // prints the error.
        var model = JsonSerializer.Deserialize<ModelFile>(File.ReadAllText(modelFile), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        // A model without a title takes its file name, so tower.json opens as tower. A model
        // without a cloud entry is local, with an empty hub, project and URN.
        var document = new Document
        {
            Title = model.Title ?? Path.GetFileNameWithoutExtension(modelFile),
            PathName = model.Path ?? string.Empty,
            IsWorkshared = model.Workshared,
            CloudModelPath = model.Cloud == null ? null : new ModelPath(model.Cloud.Region, model.Cloud.ProjectGuid, model.Cloud.ModelGuid),
            HubId = model.Cloud?.HubId ?? string.Empty,
            ProjectId = model.Cloud?.ProjectId ?? string.Empty,
            CloudModelUrn = model.Cloud?.Urn ?? string.Empty,
        };

        // One ViewFamilyType per ViewFamily value, named after it, so a view type can be found for
        // every family.
        foreach (var family in Enum.GetValues<ViewFamily>())
        {
            document.AddElement(new ViewFamilyType { ViewFamily = family, Name = family.ToString() });
        }

        foreach (var view in model.Views ?? new List<ModelView>())
        {
            // The type is compared in lower case, so "3D" gives a View3D; a missing or unknown
            // type gives a plan.
            View element = view.Type?.ToLowerInvariant() switch
            {
                "3d" => new View3D(),
                "sheet" => new ViewSheet { SheetNumber = view.SheetNumber ?? string.Empty },
                "section" => new ViewSection(),
                "drafting" => new ViewDrafting(),
                _ => new ViewPlan(),
            };
            element.Name = view.Name;
            document.AddElement(element, view.UniqueId);
        }

        // Null or empty element lists add nothing. Otherwise every named element is created in a
        // single phase added for them.
        if (model.Elements?.Count > 0)
        {
            var phase = new Phase { Name = "New Construction" };
            document.AddElement(phase);
            model.Elements.ForEach(name => document.AddElement(new Element { Name = name, CreatedPhaseId = phase.Id }));
        }

        _document = _application.OpenDocument(document);
        _out.WriteLine($"opened {document.Title} ({(document.IsModelInCloud ? "cloud model" : "local model")})");
        // The first view listed is activated; a model with no views opens with no view activated.
        var first = model.Views?.FirstOrDefault();
        if (first != null)
        {
            ActivateView(first.Name);
        }
    }

    /// <summary>
    /// Views, selection and close fail with this message while no document is open.
    /// </summary>
    private Document ActiveDocument => _document?.Document ?? throw new InvalidOperationException("No document is open.");

    private void ActivateView(string name)
    {
        var view = new FilteredElementCollector(ActiveDocument).OfClass(typeof(View)).Cast<View>().FirstOrDefault(v => v.Name == name)
            ?? throw new ArgumentException($"The document has no view named {name}.");
        _application.ActivateView(view);
    }

    private void Select(string name)
    {
        // Searches every element of the document but skips views, so select never picks a view
        // that shares an element's name.
        var element = new FilteredElementCollector(ActiveDocument).FirstOrDefault(e => e.Name == name && e is not View)
            ?? throw new ArgumentException($"The document has no element named {name}.");
        _document.Selection.SetElementIds(new List<ElementId> { element.Id });
        _out.WriteLine($"selected {name}");
    }

    private void Close()
    {
        var document = ActiveDocument;
        document.Close();
        // Cleared so that later commands report that no document is open.
        _document = null;
        _out.WriteLine($"closed {document.Title}");
    }

    private void Press(string name)
    {
        // Matches either the button's internal name or its displayed text, taking the first button
        // found.
        var button = Buttons().FirstOrDefault(b => b.Name == name || b.ItemText == name)
            ?? throw new ArgumentException($"There is no button {name}.");
        _out.WriteLine($"{button.ItemText}: {button.Press()}");
    }

    private void LogIn(string argument)
    {
        // The token is optional: "alice" signs in alice with an empty token.
        var parts = argument.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        AdWebServicesBase.GetInstance().LogIn(parts[0], parts.Length > 1 ? parts[1] : string.Empty);
        _out.WriteLine($"signed in: {parts[0]}");
    }

    /// <summary>Calls a bound object's method off the UI thread, as the page script's calls arrive; the command ends when it returns.</summary>
    private void Call(string argument, TaskCompletionSource done)
    {
        try
        {
            // At most three parts, so the JSON after page and method may itself contain spaces.
            var parts = argument.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
            {
                throw new ArgumentException("call <page> <method> [json array]");
            }

            var repository = FindPage(parts[0]);
            // Without JSON there are no arguments; a JSON value that is not an array becomes the
            // only argument, so "call issues load 5" passes one long, 5.
            var arguments = parts.Length > 2 ? ToArguments(JsonDocument.Parse(parts[2]).RootElement) : new List<object>();
            var method = parts[1];
            // The method runs on the thread pool, leaving the dispatcher free to run work the
            // method posts to the UI thread, and idling too. Each callback parameter gets its own
            // callback, named method.parameter, that prints the values it receives.
            Task.Run(() => repository.Invoke(HostObjectName, method, arguments,
                    parameter => new JavascriptCallback($"{method}.{parameter.Name}", (callback, values) =>
                        _out.WriteLine($"callback {callback.Name}({string.Join(", ", values.Select(ToJson))})"))))
                .ContinueWith(task =>
                {
                    // A faulted call prints its innermost exception. A method returning a plain
                    // Task returns null, printed as "returned null".
                    _out.WriteLine(task.IsFaulted ? $"error: {Describe(task.Exception!.InnerException)}" : $"returned {ToJson(task.Result)}");
                    // Idling and done run on the dispatcher, so the next command is read only
                    // after the host has idled.
                    _dispatcher.BeginInvoke(new Action(() =>
                    {
                        Idle();
                        done.SetResult();
                    }));
                });
        }
        catch (Exception e)
        {
            // Synchronous failures, such as an unknown page, too few parts or bad JSON, end the
            // command at once.
            _out.WriteLine($"error: {Describe(e)}");
            done.SetResult();
        }
    }

    /// <summary>The newest page whose bound object's type name starts with the given name (issues, overview, associatedmodels...).</summary>
    private static JavascriptObjectRepository FindPage(string name) =>
        JavascriptObjectRepository.All.LastOrDefault(r =>
            r.GetBoundObject(HostObjectName)?.GetType().Name.StartsWith(name, StringComparison.OrdinalIgnoreCase) == true)
        ?? throw new ArgumentException($"No page has a {name} object bound.");

    private void Quit()
    {
        // Quit can be requested twice, by the quit command and at the end of input; only the first
        // one shuts down.
        if (_dispatcher.HasShutdownStarted)
        {
            return;
        }

        // The timer stops first, so no idling is posted during shutdown.
        _idleTimer?.Dispose();
        try
        {
            _application.Shutdown();
            _out.WriteLine("shut down");
        }
        catch (Exception e)
        {
            _out.WriteLine($"error while shutting down: {Describe(e)}");
            // The dispatcher is still shut down after a failed shutdown; only the exit code
            // records it.
            _exitCode = 1;
        }

        _dispatcher.InvokeShutdown();
    }

    /// <summary>
    /// Only push buttons, from every panel of every tab, can be pressed.
    /// </summary>
    private IEnumerable<PushButton> Buttons() => Tabs().SelectMany(t => t.Panels).SelectMany(p => p.GetItems()).OfType<PushButton>();

    private IEnumerable<(string Tab, List<RibbonPanel> Panels)> Tabs() => _controlled.GetRibbonTabs().Select(tab => (tab, _controlled.GetRibbonPanels(tab)));

    private void PrintRibbon()
    {
        // Tabs without panels are not printed.
        foreach (var (tab, panels) in Tabs().Where(t => t.Panels.Count > 0))
        {
            _out.WriteLine($"tab {tab}");
            foreach (var panel in panels)
            {
                _out.WriteLine($"  panel {panel.Name}");
                foreach (var button in panel.GetItems().OfType<PushButton>())
                {
                    _out.WriteLine($"    button {button.ItemText} ({button.Name}): {button.ClassName}, available when {button.AvailabilityClassName}");
                }
            }
        }
    }

    /// <summary>The registered panes and the pages that the browsers show.</summary>
    private void PrintPanes()
    {
        foreach (var pane in DockablePane.GetRegisteredPanes())
        {
            _out.WriteLine($"pane {pane.Title} ({pane.Id.Guid}): {(pane.IsShown() ? "shown" : "hidden")}");
        }

        foreach (var repository in JavascriptObjectRepository.All)
        {
            // A browser that has loaded nothing has a null Address.
            _out.WriteLine($"page {repository.GetBoundObject(HostObjectName)?.GetType().Name}: {repository.Browser.Address ?? "(nothing loaded)"}");
        }
    }

    private static List<object> ToArguments(JsonElement array) =>
        array.ValueKind == JsonValueKind.Array ? array.EnumerateArray().Select(ToValue).ToList() : new List<object> { ToValue(array) };

    /// <summary>
    /// Integral numbers become long and others double, so 3 gives 3L and 2.5 gives 2.5. Arrays
    /// become lists, objects become dictionaries, and null gives null.
    /// </summary>
    private static object ToValue(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.String => element.GetString(),
        JsonValueKind.Number => element.TryGetInt64(out var l) ? l : element.GetDouble(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        JsonValueKind.Array => element.EnumerateArray().Select(ToValue).ToList(),
        JsonValueKind.Object => element.EnumerateObject().ToDictionary(p => p.Name, p => ToValue(p.Value)),
        _ => null,
    };

    /// <summary>
    /// IgnoreCycles writes null in place of a reference back into the graph, so returned objects
    /// with cycles still print.
    /// </summary>
    private static readonly JsonSerializerOptions OutputJsonOptions = new() { ReferenceHandler = System.Text.Json.Serialization.ReferenceHandler.IgnoreCycles };

    private static string ToJson(object value)
    {
        try
        {
            return JsonSerializer.Serialize(value, OutputJsonOptions);
        }
        catch (Exception)
        {
            // A value that cannot be serialized is printed through ToString.
            return value?.ToString() ?? "null";
        }
    }

    /// <summary>
    /// Unwraps nested AggregateExceptions down to the first inner exception that is not one.
    /// </summary>
    private static string Describe(Exception e) => e is AggregateException { InnerException: not null } a ? Describe(a.InnerException) : $"{e.GetType().Name}: {e.Message}";

    /// <summary>The host's journal (and help launches, which the stand-in reports there), printed with the host's output.</summary>
    private sealed class JournalListener : TraceListener
    {
        private readonly TextWriter _out;

        public JournalListener(TextWriter output) => _out = output;

        public override void Write(string message) => _out.Write(message);

        /// <summary>
        /// Only whole lines get the "journal: " prefix; Write passes text through unchanged.
        /// </summary>
        public override void WriteLine(string message) => _out.WriteLine($"journal: {message}");
    }

    /// <summary>
    /// The JSON shape that open reads.
    /// </summary>
    private sealed class ModelFile
    {
        public string Title { get; set; }
        public string Path { get; set; }
        public bool Workshared { get; set; }
        public CloudLocation Cloud { get; set; }
        public List<ModelView> Views { get; set; }
        public List<string> Elements { get; set; }
    }

    private sealed class CloudLocation
    {
        public string Region { get; set; }
        public Guid ProjectGuid { get; set; }
        public Guid ModelGuid { get; set; }
        public string HubId { get; set; }
        public string ProjectId { get; set; }
        public string Urn { get; set; }
    }

    private sealed class ModelView
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string SheetNumber { get; set; }
        public string UniqueId { get; set; }
    }
}
