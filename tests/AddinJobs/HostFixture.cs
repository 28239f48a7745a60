using System.Diagnostics;
using System.Text.Json.Nodes;
using CloudServices;
using FileSyncService;
using Tests.Http;

namespace Tests.AddinJobs;

/// <summary>
/// The example host as a user runs it: a copy of its build folder with the Remote part beside it, its settings pointing at the
/// cloud stand-in this fixture starts on a free port, and the file-sync stand-in serving a drive with the models below.
/// </summary>
public sealed class HostFixture : IAsyncLifetime
{
    public const string Hub = "b.6f1c0e1e-4a9b-4f5e-9a70-2d6d1f1f0a01";
    public const string Project = "b.2a7f0c1d-5e6b-4c3a-9d8e-7f6a5b4c3d21";
    public const string Tower = "urn:adsk.wipprod:dm.lineage:Model01";
    public const string Annex = "urn:adsk.wipprod:dm.lineage:Model02";
    private FileSyncServer _fileSync;
    private string _fileSyncUrl;

    public string Root { get; } = Directory.CreateTempSubdirectory("addin-jobs-").FullName;
    public CloudServer Cloud { get; private set; }
    public string HostFolder => Path.Combine(Root, "host");
    public string Drive => Path.Combine(Root, "Docs");
    public string TowerFile => Path.Combine(Drive, "Acme", "Tower", "Models", "Tower.rvt");

    public async Task InitializeAsync()
    {
        Copy(BuildOutput.Folder("example", "net8.0-windows"), HostFolder);
        Copy(BuildOutput.Folder("003_AutodeskBim360RevitIssuesRemote", "net8.0"), Path.Combine(Root, "Remote"));

        // the stand-in's data, with a second model (Annex.rvt) beside Tower.rvt
        var data = JsonNode.Parse(File.ReadAllText(CloudServer.DefaultDataFile))!;
        var annex = data["items"]![0]!.DeepClone();
        annex["id"] = Annex;
        annex["displayName"] = "Annex.rvt";
        data["items"]!.AsArray().Add(annex);
        var dataFile = Path.Combine(Root, "cloud-data.json");
        File.WriteAllText(dataFile, data.ToJsonString());
        Cloud = await CloudServer.StartAsync(dataFile);
        foreach (var settings in Directory.GetFiles(HostFolder, "settings.data.*.json"))
            File.WriteAllText(settings, $$"""{ "Api": { "ForgeApiUri": "{{Cloud.BaseAddress}}", "IssuesApiUriFragment": "issues/v1" } }""");

        Directory.CreateDirectory(Path.Combine(Drive, "Acme", "Tower", "Models", "Links"));
        File.WriteAllText(TowerFile, "model");
        File.WriteAllText(Path.Combine(Drive, "Acme", "Tower", "Models", "Annex.rvt"), "model");
        File.WriteAllText(Drive + ".json", $$"""
            { "signedIn": true, "items": {
              "Acme": { "ForgeHubId": "{{Hub}}" },
              "Acme/Tower": { "ForgeProjectId": "{{Project}}", "ForgeItemId": "urn:adsk.wipprod:fs.folder:co.Root" },
              "Acme/Tower/Models": { "ForgeItemId": "urn:adsk.wipprod:fs.folder:co.Plans01" },
              "Acme/Tower/Models/Links": { "ForgeItemId": "urn:adsk.wipprod:fs.folder:co.Links" },
              "Acme/Tower/Models/Tower.rvt": { "ForgeItemId": "{{Tower}}", "ForgeVersionId": "urn:adsk.wipprod:fs.file:vf.Model01?version=2", "ForgeVersionNumber": 2 },
              "Acme/Tower/Models/Annex.rvt": { "ForgeItemId": "{{Annex}}", "ForgeVersionId": "urn:adsk.wipprod:fs.file:vf.Model02?version=2", "ForgeVersionNumber": 2 } } }
            """);
        _fileSyncUrl = $"http://127.0.0.1:{LocalServer.FreePort()}/";
        _fileSync = FileSyncServer.Start(Drive, Drive + ".json", _fileSyncUrl);
    }

    public async Task DisposeAsync()
    {
        _fileSync.Dispose();
        await Cloud.DisposeAsync();
        Directory.Delete(Root, true);
    }

    /// <summary>A model file for the host's "open" command; a cloud model when <paramref name="urn"/> is given.</summary>
    public string ModelFile(string name, string path, string urn = null, bool workshared = false, string elements = "[]",
        string views = """[ { "name": "{3D}", "type": "3d" }, { "name": "Level 1", "type": "plan" } ]""")
    {
        var cloud = urn == null ? "null" : $$"""{ "region": "US", "projectGuid": "{{Guid.NewGuid()}}", "modelGuid": "{{Guid.NewGuid()}}", "hubId": "{{Hub}}", "projectId": "{{Project}}", "urn": "{{urn}}" }""";
        var file = Path.Combine(Root, name + ".json");
        File.WriteAllText(file, $$"""
            { "title": "{{name}}", "path": "{{path}}", "workshared": {{(workshared || urn != null ? "true" : "false")}}, "cloud": {{cloud}},
              "views": {{views}}, "elements": {{elements}} }
            """);
        return file;
    }

    /// <summary>Starts the example host; the user's data lives in <paramref name="userData"/> (a new folder when null).</summary>
    public HostProcess Start(string userData = null) =>
        new(HostFolder, userData ?? Directory.CreateDirectory(Path.Combine(Root, "user-" + Guid.NewGuid().ToString("N"))).FullName, _fileSyncUrl);

    private static void Copy(string from, string to)
    {
        foreach (var directory in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(directory.Replace(from, to));
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            File.Copy(file, file.Replace(from, to), true);
    }
}

/// <summary>One run of the example host: commands go to its input, its output lines are kept.</summary>
public sealed class HostProcess : IDisposable
{
    private readonly Process _process;
    private readonly List<string> _lines = new();

    public HostProcess(string hostFolder, string userData, string fileSyncUrl)
    {
        UserData = userData;
        var start = new ProcessStartInfo("dotnet", "ExampleHost.dll")
        {
            WorkingDirectory = hostFolder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["DOTNET_ROLL_FORWARD"] = "Major";
        start.Environment["XDG_CONFIG_HOME"] = userData;
        start.Environment["HOME"] = userData;
        start.Environment["FILESYNC_SERVICE_URL"] = fileSyncUrl;
        _process = new Process { StartInfo = start };
        _process.OutputDataReceived += (_, e) => Add(e.Data);
        _process.ErrorDataReceived += (_, e) => Add(e.Data);
        _process.Start();
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();
    }

    public string UserData { get; }

    public string Output
    {
        get
        {
            lock (_lines)
                return string.Join("\n", _lines);
        }
    }

    /// <summary>Sends the commands and waits until the host has started the last one.</summary>
    public HostProcess Send(params string[] commands)
    {
        var last = "> " + commands[^1];
        int Started()
        {
            lock (_lines)
                return _lines.Count(l => l == last);
        }

        var before = Started();
        foreach (var command in commands)
            _process.StandardInput.WriteLine(command);
        _process.StandardInput.Flush();
        var watch = Stopwatch.StartNew();
        while (Started() == before && !_process.HasExited && watch.Elapsed.TotalSeconds < 30)
            Thread.Sleep(50);
        return this;
    }

    /// <summary>Waits for an output line (after the last one <paramref name="after"/> names) that contains the text; returns it.</summary>
    public string WaitFor(string text, string after = null, int seconds = 30)
    {
        var watch = Stopwatch.StartNew();
        while (watch.Elapsed.TotalSeconds < seconds)
        {
            var exited = _process.HasExited;
            if (exited)
                _process.WaitForExit(); // the last output lines may still be on their way
            lock (_lines)
            {
                var from = after == null ? 0 : _lines.FindLastIndex(l => l.Contains(after, StringComparison.Ordinal)) + 1;
                var line = after != null && from == 0 ? null : _lines.Skip(from).FirstOrDefault(l => l.Contains(text, StringComparison.Ordinal));
                if (line != null)
                    return line;
            }

            if (exited)
                break;
            Thread.Sleep(50);
        }

        throw new TimeoutException($"No output line with '{text}'. Output:\n{Output}");
    }

    /// <summary>Lets the host idle until a line with the text comes (the add-in's background work posts to the host's idle).</summary>
    public string IdleUntil(string text, string after = null)
    {
        var watch = Stopwatch.StartNew();
        while (true)
        {
            try
            {
                return WaitFor(text, after, seconds: 1);
            }
            catch (TimeoutException) when (watch.Elapsed.TotalSeconds < 30)
            {
                Send("idle");
            }
        }
    }

    /// <summary>Repeats a command, idling between, until the line with <paramref name="marker"/> that answers it holds <paramref name="expected"/>.</summary>
    public string Until(string command, string marker, string expected)
    {
        var watch = Stopwatch.StartNew();
        while (true)
        {
            Send(command);
            string line = null;
            try
            {
                line = WaitFor(marker, after: "> " + command, seconds: 2);
            }
            catch (TimeoutException) when (watch.Elapsed.TotalSeconds < 30)
            {
            }

            if (line != null && (line.Contains(expected, StringComparison.Ordinal) || watch.Elapsed.TotalSeconds > 30))
                return line;
            Send("wait 200", "idle");
        }
    }

    /// <summary>Clicks the host's temporary-graphics controls from the first index on until one of them is a push pin.</summary>
    public string ClickAPushPin()
    {
        for (var index = 0; index < 50; index++)
        {
            Send($"click {index}", "idle");
            var clicked = Output[(Output.LastIndexOf($"> click {index}", StringComparison.Ordinal) + 1)..];
            if (!clicked.Contains("error: ArgumentException: There is no control", StringComparison.Ordinal))
                return IdleUntil("callback SetPushPinSelectedCallback.callback(", after: $"> click {index}");
        }

        throw new InvalidOperationException($"No push pin was drawn. Output:\n{Output}");
    }

    public void Dispose()
    {
        if (!_process.HasExited)
        {
            try
            {
                _process.StandardInput.WriteLine("quit");
                _process.StandardInput.Close();
            }
            catch (IOException) // it exited after the check
            {
            }
            if (!_process.WaitForExit(15000))
                _process.Kill(true);
        }

        _process.Dispose();
    }

    private void Add(string line)
    {
        if (line != null)
            lock (_lines)
                _lines.Add(line);
    }
}
