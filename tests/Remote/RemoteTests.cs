/*
 * Tests the IForgeClient and the pin calculator after they are loaded from another project's build
 * output into an isolated load context, with the client calling a CloudServer on a free port.
 * RemoteFixture starts the server, registers the isolated loader services and the two plugins, and
 * disposes both after the class's tests. Tokens is handed to the client as both token provider and
 * logger, and it lets tests change the token. RemoteTests call the client and compare results with
 * the server's data and store, including the error paths for unknown ids, missing viewables and a
 * missing token.
 */
using System.Runtime.Loader;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using CloudServices;
using Microsoft.Extensions.DependencyInjection;

namespace Tests.Remote;

/// <summary>Starts the cloud stand-in on a free port and loads the Remote part from its build folder through 025's isolated loader.</summary>
public sealed class RemoteFixture : IAsyncLifetime
{
    /// <summary>
    /// Used as the assembly name, as the prefix of the two type names to load, and inside the
    /// client arguments.
    /// </summary>
    private const string Remote = "Autodesk.Bim360.Revit.Issues.Remote";
    private ServiceProvider _services;

    public CloudServer Server { get; private set; }
    public Tokens Tokens { get; } = new();
    /// <summary>
    /// Both properties resolve from the provider built in InitializeAsync, so they work only after
    /// it has run.
    /// </summary>
    public IForgeClient Client => _services.GetRequiredService<IForgeClient>();
    public ITwoDimensionalViewablePushPinCalculator Calculator => _services.GetRequiredService<ITwoDimensionalViewablePushPinCalculator>();

    public async Task InitializeAsync()
    {
        Server = await CloudServer.StartAsync();
        // Tokens is passed twice, once for each of the two roles it implements.
        var args = new ForgeClientArguments(new ApiOptions { ForgeApiUri = Server.BaseAddress.ToString(), IssuesApiUriFragment = "issues/v1" },
            Tokens, Tokens, Remote, "1.0.0.0", "1.0.0", "2025");
        // The loader, context factory and plugin loader registrations are what AddIsolatedPlugin
        // relies on to load each named type from the build folder; only the client receives args,
        // and the calculator is given none.
        _services = new ServiceCollection()
            .AddSingleton<IFile, FileAdapter>()
            .AddSingleton<IIsolatedAssemblyContextLoader, IsolatedAssemblyContextLoader>()
            .AddTransient<IBasePathAssemblyLoadContextFactory, BasePathAssemblyLoadContextFactory>()
            .AddTransient(typeof(IIsolatedPluginLoader<>), typeof(ContextPluginLoader<>))
            .AddIsolatedPlugin<IForgeClient, Cast<IForgeClient>>(Remote, RemoteFolder(), Remote + ".ForgeClientRemote", new object[] { args })
            .AddIsolatedPlugin<ITwoDimensionalViewablePushPinCalculator, Cast<ITwoDimensionalViewablePushPinCalculator>>(
                Remote, RemoteFolder(), Remote + ".TwoDimensionalViewablePushPinCalculatorRemote")
            .BuildServiceProvider();
    }

    public async Task DisposeAsync()
    {
        // The plugins are disposed before the server they call.
        await _services.DisposeAsync();
        await Server.DisposeAsync();
    }

    /// <summary>003's build output holds it with all its dependencies, as the add-in's `Remote` folder does.</summary>
    private static string RemoteFolder() => BuildOutput.Folder("003_AutodeskBim360RevitIssuesRemote", "net8.0");

    /// <summary>
    /// Returns the loaded object as T with a plain cast and ignores the scope provider.
    /// </summary>
    private sealed class Cast<T> : IRemoteAdapterFactory<T>
    {
        public T Create(object remote, IContextScopeProvider scopeProvider) => (T)remote;
    }
}

/// <summary>
/// Token is settable so a test can sign out; RefreshToken does nothing, and log messages are
/// dropped.
/// </summary>
public sealed class Tokens : ICrossIsolationTokenProvider, ICrossIsolationLogger
{
    public string Token { get; set; } = "signed-in-token";
    public string GetToken() => Token;
    public void RefreshToken() { }
    public void Log(LogLevel logLevel, string message) { }
}

public class RemoteTests(RemoteFixture fixture) : IClassFixture<RemoteFixture>
{
    private const string Hub = "b.6f1c0e1e-4a9b-4f5e-9a70-2d6d1f1f0a01";
    private const string Project = "b.2a7f0c1d-5e6b-4c3a-9d8e-7f6a5b4c3d21";
    private const string Item = "urn:adsk.wipprod:dm.lineage:Model01";
    private const string Version1 = "urn:adsk.wipprod:fs.file:vf.Model01?version=1";
    private const string Version2 = "urn:adsk.wipprod:fs.file:vf.Model01?version=2";
    private const string Sheet = "a1b2c3d4-1111-4e2f-9a31-0001f2a3-00031f4a";
    private static readonly Guid ProjectId = Guid.Parse("2a7f0c1d-5e6b-4c3a-9d8e-7f6a5b4c3d21");
    private static readonly Guid Issue2D = Guid.Parse("5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d01");
    private static readonly Guid Issue3D = Guid.Parse("5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d02");
    /// <summary>
    /// Taken from the fixture that xUnit shares across this class's tests, so any state changed on
    /// it, such as the token, carries over unless it is restored.
    /// </summary>
    private readonly IForgeClient _client = fixture.Client;
    private readonly CancellationToken _ct = CancellationToken.None;

    [Fact]
    public async Task Region_of_a_hub_comes_from_the_isolated_part()
    {
        // The client's assembly must come from a load context other than the default one, which
        // shows it was loaded in isolation.
        Assert.NotSame(AssemblyLoadContext.Default, AssemblyLoadContext.GetLoadContext(_client.GetType().Assembly));
        Assert.Equal(Region.US, await _client.GetRegion(Hub, _ct));
        Assert.Equal(Region.EMEA, await _client.GetRegion("b.0c2e8c52-6a0a-4d3e-8f0e-3b6a4f7d2b02", _ct));
        // This hub id is expected to raise ArgumentException rather than return a region.
        await Assert.ThrowsAsync<ArgumentException>(() => _client.GetRegion("b.9d7a5b3c-1e2f-4a6b-8c9d-0e1f2a3b4c03", _ct));
        var notFound = await Assert.ThrowsAnyAsync<Exception>(() => _client.GetRegion("b.unknown", _ct));
        // An unknown hub fails with an error whose text includes the server's 404.
        Assert.Contains("404", notFound.ToString());
    }

    [Fact]
    public async Task Item_of_a_project_with_its_tip_version()
    {
        // The item is expected to carry Version2 as its tip version, together with its parent
        // folder; an unknown lineage makes GetItem throw.
        var item = await _client.GetItem(Hub, Project, Item, _ct);
        Assert.Equal(("Tower.rvt", Version2, "2", "urn:adsk.wipprod:fs.folder:co.Plans01", false),
            (item.FileName, item.VersionId, item.VersionNumber, item.ParentId, item.IsDeleted));
        await Assert.ThrowsAnyAsync<Exception>(() => _client.GetItem(Hub, Project, "urn:adsk.wipprod:dm.lineage:Nope", _ct));
    }

    [Fact]
    public async Task Deleted_and_unknown_folders_are_reported()
    {
        var deleted = await _client.FilterDeletedFolders(Project,
            new[] { "urn:adsk.wipprod:fs.folder:co.Plans01", "urn:adsk.wipprod:fs.folder:co.Old02", "urn:adsk.wipprod:fs.folder:co.Gone03" }, _ct);
        // Plans01 exists and is left out; the other two come back in the order they were passed.
        Assert.Equal(new[] { "urn:adsk.wipprod:fs.folder:co.Old02", "urn:adsk.wipprod:fs.folder:co.Gone03" }, deleted);
    }

    [Fact]
    public async Task Viewable_identifiers_of_versions_that_have_viewables()
    {
        // Versions are passed newest first, and only Version2 appears in the result.
        var viewables = await _client.GetViewableIdentifiers(ProjectId, new[] { Version2, Version1 }, _ct);
        // Version1 has no viewables, so it has no key at all.
        Assert.Equal(new[] { Version2 }, viewables.Keys);
        Assert.Equal(new[] { "{3D}", "Level 1", "New Construction" }, viewables[Version2].Select(v => v.ViewableName));
        // phase-0001 is the only viewable flagged as a phase.
        Assert.True(viewables[Version2].Single(v => v.ViewableId == "phase-0001").IsRevitPhase);
    }

    [Fact]
    public async Task Issue_positions_on_sheets_and_their_errors()
    {
        // Three issues are requested: a 2D one, a 3D one and a freshly generated id.
        var positions = await _client.GetAcc2DIssuesPositions(ProjectId, new[] { Issue2D, Issue3D, Guid.NewGuid() }
            .Select(id => new Acc2DIssueItem { IssueId = id, LineageUrn = Item }).ToList(), _ct);
        var position = Assert.Single(positions.Results);
        Assert.Equal(Issue2D, position.IssueId);
        Assert.Equal(new[] { 1, 0, 0, 1, 0.25, 0.5 }, position.PlacementTransform);
        // Both the 3D issue and the unknown id come back as errors, not as results.
        Assert.Equal(2, positions.Errors.Count);
        Assert.Contains(positions.Errors, e => e.IssueId == Issue3D);
    }

    [Fact]
    public async Task Sheet_transforms_place_a_pin_through_the_calculator()
    {
        var transforms = await _client.GetTwoDimensionalViewableTransforms(ProjectId, Version2, Sheet, _ct);
        // The transforms fetched for Sheet carry the pin at (0.25, 0.5) to (2.5, 15, 0).
        Assert.Equal(new[] { 2.5, 15, 0 }, fixture.Calculator.CalculateRevitPushPinCoordinate(transforms, new[] { 0.25, 0.5 }));
        // An unknown sheet yields null rather than an error.
        Assert.Null(await _client.GetTwoDimensionalViewableTransforms(ProjectId, Version2, "no-such-sheet", _ct));
        // Version1 has no viewables, so this call throws.
        await Assert.ThrowsAnyAsync<Exception>(() => _client.GetTwoDimensionalViewableTransforms(ProjectId, Version1, Sheet, _ct));
    }

    [Fact]
    public void Calculator_maps_unit_to_local_and_rejects_bad_transforms()
    {
        // Read column-major, the 3x3 array adds (5, 7), taking (2, 3) to (7, 10); the 4x4 array
        // then scales by 2 and adds (1, 1, 3), giving (15, 21, 3).
        var transforms = new TwoDimensionalViewableTransforms
        {
            UnitToLmvPageTransform = new float[] { 1, 0, 0, 0, 1, 0, 5, 7, 1 },
            LmvPageToLocalTransform = new float[] { 2, 0, 0, 0, 0, 2, 0, 0, 0, 0, 1, 0, 1, 1, 3, 1 },
        };
        Assert.Equal(new double[] { 15, 21, 3 }, fixture.Calculator.CalculateRevitPushPinCoordinate(transforms, new double[] { 2, 3 }));
        // An 8-element array does not fill a 3x3 matrix, so the calculator rejects it.
        transforms.UnitToLmvPageTransform = new float[8];
        Assert.Throws<ArgumentException>(() => fixture.Calculator.CalculateRevitPushPinCoordinate(transforms, new double[] { 2, 3 }));
    }

    [Fact]
    public async Task Created_issue_keeps_its_uploaded_snapshot()
    {
        var id = await CreateIssue();
        Assert.Equal("Leak", (string)fixture.Server.Store.Issue(ProjectId, id)!["title"]);

        // 5000 bytes whose values wrap from 255 back to 0 through the byte cast, compared byte for
        // byte with the stored copy.
        byte[] snapshot = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
        string urn = await _client.UploadIssueSnapshot(ProjectId, id, snapshot, _ct);
        // The object key is the last slash-separated segment of the returned URN.
        var objectKey = urn.Split('/').Last();
        Assert.Equal(snapshot, fixture.Server.Store.Object(CloudStore.SnapshotBucket, objectKey).Data);
        // The issue's first attachment must point at the URN of the uploaded snapshot.
        Assert.Equal(urn, (string)fixture.Server.Store.Issue(ProjectId, id)!["attachments"]![0]!["urn"]);
    }

    [Fact]
    public async Task Calls_without_a_token_fail()
    {
        // The fixture is shared, so the token is restored in finally even when an assertion fails.
        fixture.Tokens.Token = null;
        try
        {
            // Without a token, creating an issue throws InvalidOperationException, while GetRegion
            // fails with the server's 401.
            await Assert.ThrowsAsync<InvalidOperationException>(CreateIssue);
            Assert.Contains("401", (await Assert.ThrowsAnyAsync<Exception>(() => _client.GetRegion(Hub, _ct))).ToString());
        }
        finally
        {
            fixture.Tokens.Token = "signed-in-token";
        }
    }

    /// <summary>
    /// The title Leak is what Created_issue_keeps_its_uploaded_snapshot reads back from the store.
    /// </summary>
    private Task<Guid> CreateIssue() => _client.CreateIssue(ProjectId,
        new AccIssuePushpin("element-1", Item, 2, "e3e052f9-0156-11d5-9301-0000863f27ad-00000316", "{3D}", 1, 2, 3, true),
        new AccIssuePushpinCamera(0, 0, 0, 0, 0, 1, 10, 10, 10, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1.5, false, 45),
        new AccNewIssueAttributes("Leak", "Water on level 1", "open", null, null, null, null, "Room 101", null, "type-1", null, null, null, null),
        _ct);
}
