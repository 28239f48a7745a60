/*
 * Runs the driver's mapping mode under Mono against map files in the property folder under each
 * run's home, then checks the printed lines and the files on disk. One test loads, edits and saves
 * a map. One sets the host language through the file-backed registry. One checks each way the
 * start can fail.
 */
namespace Tests.Tools;

public class PropertyMappingTests
{
    const string Map = """
        <?xml version="1.0" encoding="utf-8"?>
        <PropertiesMap>
          <Property Name="Title"><Source Name="Name" /></Property>
          <Property Name="Part Number"><Source Name="PartNo" /><Source Name="Number" /></Property>
        </PropertiesMap>
        """;

    /// <summary>
    /// This is the folder the tool reads, under the run's own home. The load test checks that the
    /// tool prints this path.
    /// </summary>
    static string Folder(MonoRun run) => Path.Combine(run.Home, "Design Data", "Import Properties");

    [Fact]
    public void ListsTheFormatsLoadsAMapAndSavesItsEdits()
    {
        using var run = new MonoRun();
        Directory.CreateDirectory(Folder(run));
        File.WriteAllText(Path.Combine(Folder(run), "PropertyMap_NX.xml"), Map);
        File.WriteAllText(Path.Combine(Folder(run), "PropertyMap_STEP.xml"), Map);
        File.WriteAllText(Path.Combine(Folder(run), "notes.txt"), "");

        // An empty language and "step" select PropertyMap_STEP.xml. The edit "Name; Heading;" is
        // split on ';', trimmed and stripped of empty entries, which leaves Name and Heading.
        var (code, output, error) = run.Run(MonoRun.Driver, ["mapping", "", "step", "Title=Name; Heading;", "save", "help"]);

        Assert.True(code == 0, error);
        string[] lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Contains("folder: " + Folder(run), lines);
        // The formats come in no fixed order, so they are sorted before comparing. notes.txt is
        // not a map and does not appear.
        Assert.Equal(["NX", "STEP"], lines.Single(l => l.StartsWith("formats: "))[9..].Split(", ").Order());
        Assert.Contains("file: " + Path.Combine(Folder(run), "PropertyMap_STEP.xml"), lines);
        Assert.Contains("loaded: True", lines);
        Assert.Contains("dirty: True", lines);
        Assert.Contains("saved: True", lines);
        Assert.Contains("Help: AnyCADPropertyMappingTool / AnyCADPropertyMappingTool_MainPage_Help", lines);
        Assert.Contains("property: Part Number (Part Number) = PartNo;Number", lines);
        var saved = System.Xml.Linq.XDocument.Load(Path.Combine(Folder(run), "PropertyMap_STEP.xml")).Root!.Elements("Property")
            .Select(p => p.Attribute("Name")!.Value + "=" + string.Join(";", p.Elements("Source").Select(s => s.Attribute("Name")!.Value)));
        Assert.Equal(["Title=Name;Heading", "Part Number=PartNo;Number"], saved);
        // Only the chosen format's file is saved, so the NX map must stay unchanged byte for byte.
        Assert.Equal(Map, File.ReadAllText(Path.Combine(Folder(run), "PropertyMap_NX.xml")));
    }

    [Fact]
    public void TakesTheLanguageFromTheHostSettingsElseTheDefault()
    {
        using var run = new MonoRun();
        Assert.Contains("language: en-US", run.Run(MonoRun.Driver, ["mapping", "", ""]).Out);

        // A version pointer alone leaves the default language. Only once the key it names holds
        // CurrentLanguage does the tool report that value.
        run.SetValues(false, @"Software\HostCAD\CurrentVersion", ("RegistryVersion", "RegistryVersion21.0"));
        Assert.Contains("language: en-US", run.Run(MonoRun.Driver, ["mapping", "", ""]).Out);

        run.SetValues(false, @"Software\HostCAD\RegistryVersion21.0", ("CurrentLanguage", "de-DE"));
        Assert.Contains("language: de-DE", run.Run(MonoRun.Driver, ["mapping", "", ""]).Out);
    }

    [Fact]
    public void ReportsAMissingFolderAFolderWithoutMapsAndAnUnreadableMap()
    {
        using var run = new MonoRun();
        var missing = run.Run(MonoRun.Driver, ["mapping", "", ""]);
        // The driver returns 2 when the formats cannot be set up, and the message goes to standard
        // error.
        Assert.Equal(2, missing.Code);
        Assert.Contains($"The folder {Folder(run)} does not exist.", missing.Err);

        Directory.CreateDirectory(Folder(run));
        File.WriteAllText(Path.Combine(Folder(run), "notes.txt"), "");
        var empty = run.Run(MonoRun.Driver, ["mapping", "", ""]);
        Assert.Equal(2, empty.Code);
        Assert.Contains("The folder holds no property mapping files.", empty.Err);

        // A map that is not well-formed still counts as a format, so the start gets through and
        // only the load reports False.
        File.WriteAllText(Path.Combine(Folder(run), "PropertyMap_NX.xml"), "<PropertiesMap>");
        Assert.Contains("loaded: False", run.Run(MonoRun.Driver, ["mapping", "", ""]).Out);
    }
}
