/*
 * Runs the header tool under Mono with a per-run registry. A current-user key points at an SDK
 * folder whose header has a bare #import, and a machine key gives the install location. The tests
 * check that the header gets the full escaped path, stays the same on a second run, and is left
 * untouched when the machine key is absent.
 */
namespace Tests.Tools;

public class UpdateTypeLibPathTests
{
    static readonly string Exe = MonoRun.Program("015_UpdateTypeLibPath", "UpdateTypeLibPath.exe");

    static string WriteHeader(MonoRun run)
    {
        run.SetValues(false, @"SOFTWARE\Autodesk\Inventor Developer Tools\5.0", ("InstallPath", run.Home + "/sdk/"));
        string header = Path.Combine(run.Home, "sdk", "DeveloperTools", "Include", "InventorUtils.h");
        Directory.CreateDirectory(Path.GetDirectoryName(header)!);
        File.WriteAllText(header, "#import \"RxInventor.tlb\" no_namespace\n");
        return header;
    }

    [Fact]
    public void RewritesTheHeaderWithTheTypeLibrarysEscapedPath()
    {
        using var run = new MonoRun();
        string header = WriteHeader(run);
        run.SetValues(true, @"SOFTWARE\Autodesk\Inventor\RegistryVersion17.0", ("InventorLocation", @"C:\Program Files\App\Bin\"));

        var (code, output, _) = run.Run(Exe, []);

        Assert.Equal(0, code);
        Assert.Equal("", output);
        // Each backslash of the registry path is doubled in the header, as a C string literal
        // needs.
        const string rewritten = "#import \"C:\\\\Program Files\\\\App\\\\Bin\\\\RxInventor.tlb\" no_namespace\n";
        Assert.Equal(rewritten, File.ReadAllText(header));

        run.Run(Exe, []); // a second run finds the path already in place
        Assert.Equal(rewritten, File.ReadAllText(header));
    }

    [Fact]
    public void LeavesTheHeaderAndEndsSilentlyWhenTheMachineKeyIsAbsent()
    {
        using var run = new MonoRun();
        string header = WriteHeader(run);

        var (code, output, error) = run.Run(Exe, []);

        Assert.Equal((0, "", ""), (code, output, error));
        Assert.Equal("#import \"RxInventor.tlb\" no_namespace\n", File.ReadAllText(header));
    }
}
