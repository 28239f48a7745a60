/*
 * Runs the registration tool under Mono twice, first to register and then with /u. It checks the
 * key values written to the machine hive, the native library's register and unregister messages,
 * and a marker file under the home that appears and then goes away.
 */
namespace Tests.Tools;

public class RegisterDrawingToolsTests
{
    [Fact]
    public void RegistersTheAddInAndItsNativeLibraryThenUnregistersBoth()
    {
        using var run = new MonoRun();
        string exe = MonoRun.Program("016_RegisterDrawingTools", "RegisterDrawingTools.exe");
        string key = run.KeyFolder(true, @"SOFTWARE\Classes\CLSID\{25059310-35AC-43a8-93B2-F18103B54634}");
        string marker = Path.Combine(run.Home, ".DrawingTools.registered");

        var (code, output, error) = run.Run(exe, []);

        Assert.True(code == 0, error);
        Assert.Contains("DrawingTools: DllRegisterServer", output);
        string values = File.ReadAllText(Path.Combine(key, "values.xml"));
        Assert.Contains(">RegisterDrawingTools<", values);
        Assert.Contains(exe + "<", values);
        Assert.Contains("SpecificVersions:13..", values);
        Assert.True(File.Exists(marker));

        (code, output, error) = run.Run(exe, ["/u"]);

        Assert.True(code == 0, error);
        Assert.Contains("DrawingTools: DllUnregisterServer", output);
        // Unregistering removes the whole key folder, not just its values.
        Assert.False(Directory.Exists(key));
        Assert.False(File.Exists(marker));
    }
}
