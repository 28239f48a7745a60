namespace Tests;

/// <summary>The build folders of the solution's other projects, in the configuration these tests were built in.</summary>
static class BuildOutput
{
    static readonly DirectoryInfo Tests = new(AppContext.BaseDirectory.TrimEnd('/', '\\'));

    public static string Folder(string project, string framework)
    {
        var root = Tests;
        while (!File.Exists(Path.Combine(root.FullName, "All.slnx")))
            root = root.Parent ?? throw new InvalidOperationException("All.slnx not found above " + Tests.FullName);
        return Path.Combine(root.FullName, project, "bin", Tests.Parent!.Name, framework);
    }
}
