/*
 * Runs the issues facade end to end against a FileSyncServer that serves a temporary folder tree.
 * Each test gets a fresh drive folder holding two model files, plus a JSON data file beside it
 * that lists cloud ids for the folders and for one of the files. The constructor points
 * FILESYNC_SERVICE_URL at a free loopback port before starting the server, so the facade reaches
 * the server through that variable. Dispose stops the server and deletes the tree. The tests check
 * id lookups in both directions, folder listing, and which facade exception each failure raises,
 * including a stopped server, an unset variable and a signed-out state.
 */
using System.Resources;
using Autodesk.Bim360.DesktopConnector.Issues;
using FileSyncService;
using Tests.Http;

namespace Tests.DesktopConnector;

// The issues facade (001) over the file-sync client (022) against the file-sync service stand-in on a temp folder tree.
public sealed class DesktopConnectorFacadeTests : IDisposable
{
    private readonly string _temp = Directory.CreateTempSubdirectory("filesync").FullName;
    private readonly string _drive;
    private readonly string _dataFile;
    private readonly string _file;
    private readonly FileSyncServer _server;
    private readonly DesktopConnectorFacade _facade = new();

    public DesktopConnectorFacadeTests()
    {
        _drive = Path.Combine(_temp, "Docs");
        // The data file sits beside the drive folder rather than inside it, so it lies outside
        // every folder the tests list.
        _dataFile = _drive + ".json";
        _file = Path.Combine(_drive, "Acme", "Tower", "Models", "tower.rvt");
        Directory.CreateDirectory(Path.GetDirectoryName(_file)!);
        File.WriteAllText(_file, "model");
        // local.rvt exists on disk but has no entry in the data file, so its lookup fails with
        // NotFound even though it still shows up in the folder listing.
        File.WriteAllText(Path.Combine(_drive, "Acme", "Tower", "Models", "local.rvt"), "model");
        // Written before the server starts; FailedLookupsRaiseTheFacadesErrors rewrites it with
        // signedIn false mid-test, and the next call is expected to see that change.
        WriteData(true);
        var address = $"http://127.0.0.1:{LocalServer.FreePort()}/";
        // The address is picked and published before Start so the facade and the server agree on
        // it; clearing this variable is how the stopped-service test reaches the not-installed
        // error.
        Environment.SetEnvironmentVariable("FILESYNC_SERVICE_URL", address);
        _server = FileSyncServer.Start(_drive, _dataFile, address);
    }

    public void Dispose()
    {
        _server.Dispose();
        Directory.Delete(_temp, true);
    }

    /// <summary>
    /// Keys are paths relative to the drive, separated by forward slashes. Each level carries only
    /// its own ids, so a file's hub and project come from its ancestors, as
    /// MapsAWorkspacePathToItsCloudIds expects.
    /// </summary>
    private void WriteData(bool signedIn) => File.WriteAllText(_dataFile, $$"""
        { "signedIn": {{(signedIn ? "true" : "false")}}, "items": {
          "Acme": { "ForgeHubId": "b.hub" },
          "Acme/Tower": { "ForgeProjectId": "b.tower", "ForgeItemId": "urn:root" },
          "Acme/Tower/Models": { "ForgeItemId": "urn:models" },
          "Acme/Tower/Models/tower.rvt": { "ForgeItemId": "urn:tower", "ForgeVersionId": "urn:tower?version=3", "ForgeVersionNumber": 3 } } }
        """);

    /// <summary>
    /// Reads the expected messages from the facade assembly's own resources, so the assertions
    /// follow any change to that text.
    /// </summary>
    private static string Resource(string name) =>
        new ResourceManager("Autodesk.Bim360.DesktopConnector.Issues.Resources.FacadeResources", typeof(DesktopConnectorFacade).Assembly).GetString(name)!;

    [Fact]
    public void SaysTheServiceIsAvailable() => Assert.True(_facade.IsDesktopConnectorAvailable());

    [Fact]
    public void MapsAWorkspacePathToItsCloudIds()
    {
        var props = _facade.GetFileForgePropertiesByFilePaths(new[] { _file })[_file];

        Assert.Equal(
            ("b.hub", "b.tower", "urn:tower", "urn:models", "urn:tower?version=3", 3L),
            (props.ForgeHubId, props.ForgeProjectId, props.ForgeItemId, props.ForgeParentId, props.ForgeVersionId, props.ForgeVersionNumber));
    }

    [Fact]
    public void MapsAPermanentIdBackToTheFile()
    {
        // The triplet's hub and project lack the b. prefix the data file uses, yet the file is
        // still expected back, found by its item id.
        var props = _facade.GetFileForgePropertiesByPermanentId(new PermanentIdTriplet("hub", "tower", "urn:tower"));

        Assert.Equal((_file, "urn:tower?version=3"), (props.FullPath, props.ForgeVersionId));
    }

    [Fact]
    public void ListsAProjectRootAndAFoldersContents()
    {
        var root = _facade.GetRootForProject("b.hub", "b.tower");
        var models = _facade.GetFolderContents(root.RelativePath).Single();

        Assert.Equal((Path.Combine(_drive, "Acme", "Tower"), "Models", true), (root.WorkspacePath, models.Name, models.IsFolder));
        // The listing includes local.rvt, which has no cloud ids, and comes back in name order.
        Assert.Equal(new[] { "local.rvt", "tower.rvt" }, _facade.GetFolderContents(models.RelativePath).Select(i => i.Name));
    }

    [Fact]
    public void AStoppedOrMissingServiceRaisesItsErrorWithTheResourceMessage()
    {
        // Stopping the server while the variable still holds its address yields NotRunning;
        // clearing the variable afterwards yields NotInstalled, so the order of these two checks
        // matters.
        _server.Dispose();

        Assert.False(_facade.IsDesktopConnectorAvailable());
        Assert.Equal(Resource("DesktopConnectorNotRunning"), Assert.Throws<DesktopConnectorFacadeNotRunningException>(() => _facade.GetRoot()).Message);
        Environment.SetEnvironmentVariable("FILESYNC_SERVICE_URL", null);
        Assert.Equal(Resource("DesktopConnectorNotInstalled"), Assert.Throws<DesktopConnectorFacadeNotInstalledException>(() => _facade.GetRoot()).Message);
    }

    [Fact]
    public void FailedLookupsRaiseTheFacadesErrors()
    {
        Assert.Throws<DesktopConnectorFacadeNotFoundException>(() => _facade.GetFileForgePropertiesByFilePaths(new[] { Path.Combine(_drive, "Acme", "none.rvt") }));
        Assert.Throws<DesktopConnectorFacadeNotFoundException>(() => _facade.GetFileForgePropertiesByFilePaths(new[] { Path.Combine(Path.GetDirectoryName(_file)!, "local.rvt") }));
        Assert.Throws<DesktopConnectorFacadeNotFoundException>(() => _facade.GetFileForgePropertiesByPermanentId(new PermanentIdTriplet("b.hub", "b.tower", "urn:none")));
        // The temp root lies outside the drive folder, so the lookup raises NoDrive rather than
        // NotFound.
        Assert.Throws<DesktopConnectorFacadeNoDriveException>(() => _facade.GetFileForgePropertiesByFilePaths(new[] { _temp }));
        WriteData(false);
        Assert.Throws<DesktopConnectorFacadeNotLoggedInException>(() => _facade.GetFileForgePropertiesByFilePaths(new[] { _file }));
    }
}
