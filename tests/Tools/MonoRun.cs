using System.Diagnostics;

namespace Tests.Tools;

/// <summary>
/// Runs the built .NET Framework programs under Mono as a user would, each run with its own home folder and so its own
/// file-backed registry (current user under the home, the machine hive under MONO_REGISTRY_PATH).
/// </summary>
sealed class MonoRun : IDisposable
{
    public string Home { get; } = Directory.CreateTempSubdirectory("tools").FullName;

    public string Machine => Path.Combine(Home, "machine");

    public static string Program(string project, string exe) => Path.Combine(BuildOutput.Folder(project, "net48"), exe);

    public static string Driver => Program("tests/Tools/Driver", "ToolsDriver.exe");

    /// <summary>Runs mono (under xvfb-run when a display is needed); a missing mono or xvfb-run fails the test.</summary>
    public (int Code, string Out, string Err) Run(string exe, string[] args, bool display = false)
    {
        var start = new ProcessStartInfo(display ? "xvfb-run" : "mono") { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.GetDirectoryName(exe)! };
        if (display)
        {
            start.ArgumentList.Add("-a");
            start.ArgumentList.Add("mono");
        }
        start.ArgumentList.Add(exe);
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        start.Environment["HOME"] = Home;
        start.Environment["MONO_REGISTRY_PATH"] = Machine;
        start.Environment["MONO_IOMAP"] = "all";
        using Process process = Process.Start(start)!;
        Task<string> err = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        Assert.True(process.WaitForExit(120_000), "timed out: " + exe);
        return (process.ExitCode, output, err.Result);
    }

    /// <summary>The folder of a registry key, as Mono keeps it: lower-case names, one folder per level.</summary>
    public string KeyFolder(bool machine, string key) =>
        Path.Combine(machine ? Path.Combine(Machine, "LocalMachine") : Path.Combine(Home, ".mono", "registry", "CurrentUser"), key.ToLowerInvariant().Replace('\\', '/'));

    public void SetValues(bool machine, string key, params (string Name, string Value)[] values)
    {
        string folder = KeyFolder(machine, key);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "values.xml"),
            "<values>" + string.Concat(values.Select(v => $"<value name=\"{v.Name}\" type=\"string\">{System.Security.SecurityElement.Escape(v.Value)}</value>")) + "</values>");
    }

    public void Dispose() => Directory.Delete(Home, true);
}
