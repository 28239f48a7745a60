/*
 * Checks the rules the add-in's jobs depend on by building its classes directly, with no host
 * process. A fresh temporary folder stands in for the app-data root; Fakes answers version,
 * add-in, environment and sign-in queries with fixed values and returns that folder for every
 * special folder, so the persister's files and the legacy file land under it. NewPersister wires
 * one persister per session, and disposing it and creating another over the same folder models the
 * next session. Dispose removes the folder recursively.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.Caching;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Microsoft.Extensions.Logging.Abstractions;

namespace Tests.AddinJobs;

/// <summary>The rules the add-in's jobs rest on, each through the add-in's own classes.</summary>
public sealed class RuleTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test writes into its own temporary
    /// folder.
    /// </summary>
    private readonly string _appData = Directory.CreateTempSubdirectory("addin-jobs-").FullName;

    public void Dispose() => Directory.Delete(_appData, recursive: true);

    [Fact]
    public void User_data_is_kept_per_model_and_project_and_read_back_by_the_next_session()
    {
        // The block's end disposes the first persister before the second one is created over the
        // same folder.
        using (var persister = NewPersister())
        {
            persister.IssueFilters = "{\"status\":\"open\"}"; // no active model yet: nothing to keep it for
            Assert.Null(persister.IssueFilters);

            // Both ids are set before writing, since filters are kept per model and tolerance per
            // project.
            persister.ActiveModelId = "urn:model:A";
            persister.ActiveProjectId = "b.project1";
            persister.IssueFilters = "{\"status\":\"open\"}";
            persister.AssociatedModels = new[] { new PermanentId("b.hub", "urn:model:B", "b.project1"), new PermanentId("b.hub", "urn:model:C", "b.project1") };
            persister.ToleranceSettings = new ToleranceSettings { Lower = 1.5m, Upper = 3 };
            persister.PushpinsHidden = true;

            // Moving to model B in the same project: B has no filters, but the project's tolerance
            // still applies.
            persister.ActiveModelId = "urn:model:B";
            Assert.Null(persister.IssueFilters);
            Assert.Equal(1.5m, persister.ToleranceSettings.Lower); // same project
        }

        using var next = NewPersister();
        next.ActiveModelId = "urn:model:A";
        next.ActiveProjectId = "b.project1";
        Assert.Equal("{\"status\":\"open\"}", next.IssueFilters);
        // The two associated models come back in the order they were stored.
        Assert.Equal(new[] { "urn:model:B", "urn:model:C" }, next.AssociatedModels.Select(m => m.ModelUrn));
        Assert.Equal(3, next.ToleranceSettings.Upper);
        Assert.True(next.PushpinsHidden);
        // Project 2 has no stored tolerance, so Upper reads 0.
        next.ActiveProjectId = "b.project2";
        Assert.Equal(0, next.ToleranceSettings.Upper);
    }

    [Fact]
    public void Legacy_data_is_migrated_once_and_an_unreadable_file_counts_as_none()
    {
        // Built from what Fakes returns: the temporary folder, the fixed year and the user id
        // USER1.
        var legacyFile = Path.Combine(_appData, @"Autodesk\Revit\Autodesk Revit 2025", @"AddinsData\Autodesk.Bim360.Revit.Issues.Addin", "USER1.data");
        Directory.CreateDirectory(Path.GetDirectoryName(legacyFile)!);
        // Filters and selected models are keyed by model, overview data by project, while view
        // settings and hidden pins are not keyed.
        File.WriteAllText(legacyFile, """
            { "pushPinsHidden": true, "issueFilters": { "urn:model:A": "{}" },
              "selectedModels": { "urn:model:A": [ { "accountId": "b.hub", "itemId": "urn:model:B", "projectId": "b.project1" } ] },
              "overview": { "b.project1": { "selectedStatuses": [ "open", "closed" ], "toleranceSettings": { "upper": 2 } } },
              "viewSettings": { "alwaysUseIssuesAddinView": true } }
            """);

        using (var persister = NewPersister())
        {
            persister.ActiveModelId = "urn:model:A";
            persister.ActiveProjectId = "b.project1";
            Assert.Equal("urn:model:B", Assert.Single(persister.AssociatedModels).ModelUrn);
            Assert.Equal(new[] { "open", "closed" }, persister.SelectedStatuses);
            Assert.True(persister.ViewSettings.AlwaysUseIssuesAddinView);
        }

        // The legacy file is deleted by migration, so a later session has nothing to migrate
        // again.
        Assert.False(File.Exists(legacyFile));
        var userFolder = Path.Combine(_appData, "Autodesk", "Revit", "Autodesk Revit 2025", "AddinsData", "Autodesk.Bim360.Revit.Issues.Addin", "USER1");
        // The per-user folder now exists; its global file is overwritten with text that does not
        // parse.
        File.WriteAllText(Path.Combine(userFolder, "Issues_Global.json"), "{ not json");
        using var next = NewPersister();
        next.ActiveModelId = "urn:model:A";
        // The unreadable global file counts as none, so the hidden-pins flag is unset, while the
        // per-model filters migrated earlier are still read.
        Assert.False(next.PushpinsHidden ?? false);
        Assert.Equal("{}", next.IssueFilters);
    }

    [Fact]
    public void Push_pins_need_an_issue_id_and_take_their_color_and_view_from_the_page()
    {
        var converter = new PushPinConverter();
        Assert.Throws<ArgumentException>(() => converter.PushPinFromJson("""{ "identifier": "" }"""));

        var pushPin = converter.PushPinFromJson("""
            { "identifier": "5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d02", "color": "#ff8000", "location": [1, 2, 3],
              "rawIssue": { "modelUrn": "urn:model:A", "viewableData": { "is3D": true, "name": "{3D}", "viewableId": "view-1" } } }
            """);
        Assert.Equal(Guid.Parse("5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d02"), pushPin.Guid);
        Assert.True(pushPin.Is3D);
        Assert.Equal(("{3D}", "view-1"), (pushPin.ViewName, pushPin.ViewableId));
        // "#ff8000" parses to alpha 255, red 0xff = 255, green 0x80 = 128, blue 0.
        Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 128, 0), pushPin.Color);
    }

    [Fact]
    public void Model_errors_tell_the_page_why_the_model_did_not_load()
    {
        var factory = new ModelErrorsFactory();
        Assert.Equal("DocumentNotSaved", factory.CreateError(new Autodesk.Bim360.Revit.Issues.Shared.Exceptions.DocumentPathNullOrEmptyException()).Type);
        Assert.Equal("DesktopConnectorNotRunning", factory.CreateError(new Autodesk.Bim360.DesktopConnector.Issues.DesktopConnectorFacadeNotRunningException()).Type);
        Assert.Equal("ModelNotFound", factory.CreateError(new Autodesk.Bim360.DesktopConnector.Issues.FileForgePropertiesNotFoundException()).Type);
        // A TimeoutException maps to Timeout and keeps its message.
        var error = factory.CreateError(new TimeoutException("slow"));
        Assert.Equal(("Timeout", "slow"), (error.Type, error.Message));
    }

    [Fact]
    public async Task Expensive_lookups_are_cached_per_key_but_failures_are_tried_again()
    {
        var cache = new ExpensiveLookupCache<string, string>();
        var lookup = new CountingLookup();

        // Trace: A calls the lookup (count 1) giving A:1; the second A is served from the cache
        // without a call; B is call 2; the failing C is call 3 and throws; the failure is not
        // cached, so the next C runs call 4 and gives C:4.
        Assert.Equal("A:1", await cache.GetCachedResponse(lookup, "A", CancellationToken.None));
        Assert.Equal("A:1", await cache.GetCachedResponse(lookup, "A", CancellationToken.None));
        Assert.Equal("B:2", await cache.GetCachedResponse(lookup, "B", CancellationToken.None));

        lookup.Fail = true;
        await Assert.ThrowsAsync<InvalidOperationException>(() => cache.GetCachedResponse(lookup, "C", CancellationToken.None));
        lookup.Fail = false;
        Assert.Equal("C:4", await cache.GetCachedResponse(lookup, "C", CancellationToken.None));
    }

    private UserDataPersister NewPersister()
    {
        // One Fakes object fills the version, add-in, environment and sign-in roles.
        var host = new Fakes(_appData);
        // Real file and directory adapters write to disk, and the migrator gets its own legacy
        // persister built over the same fakes.
        return new UserDataPersister(host, host, host, new FileAdapter(), new DirectoryAdapter(), host,
            new LegacyUserDataMigrator(new LegacyUserDataPersister(host, host, new FileAdapter(), host)), NullLogger.Instance);
    }

    private sealed class CountingLookup : IExpensiveLookup<string, string>
    {
        /// <summary>
        /// Rises on every call, failing ones included, which is why the retried C reads 4.
        /// </summary>
        private int _calls;
        public bool Fail { get; set; }

        public Task<string> GetResult(string arguments, CancellationToken ct) =>
            ++_calls > 0 && Fail ? throw new InvalidOperationException("offline") : Task.FromResult($"{arguments}:{_calls}");

        /// <summary>
        /// The argument is its own key, so A and B are cached apart.
        /// </summary>
        public string GetCacheKey(string arguments) => arguments;
    }

    private sealed class Fakes(string appData) : IRevitVersionProvider, IAddinInformationProvider, IEnvironment, IRevitSso
    {
        public string RevitYear => "2025";
        public string AddinFolder => appData;
        public string FileVersion => "1.0.0.0";
        public string InformationVersion => "1.0.0";
        /// <summary>
        /// Every special folder resolves to the temporary folder, whichever one is asked for.
        /// </summary>
        public string GetFolderPath(Environment.SpecialFolder folder) => appData;
        /// <summary>
        /// These events are never raised, and the user counts as logged in throughout.
        /// </summary>
        public event EventHandler LoggedIn { add { } remove { } }
        public event EventHandler LoggingOut { add { } remove { } }
        public bool IsLoggedIn => true;
        public string GetUserId() => "USER1";
        public bool SignIn() => true;
        public string GetToken() => "token";
        public void RefreshToken() { }
        public string SignUrlForBrowser(string rawUrl, bool isEncoded = false) => rawUrl;
    }
}
