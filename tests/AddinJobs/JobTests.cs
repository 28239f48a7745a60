namespace Tests.AddinJobs;

/// <summary>
/// One test per job of the add-in, each through the example host as a user runs it: the host plays the host application and
/// the pages' script ("call"), the cloud and file-sync stand-ins serve the models.
/// </summary>
public class JobTests(HostFixture fixture) : IClassFixture<HostFixture>
{
    /// <summary>
    /// Pin3D and Pin3DOther name the same model and 3D view but differ in id, color, location and
    /// camera; Pin2D has no coordinates and names the 2D view Level 1. The backslashes are literal
    /// in these raw strings, so each pin is a JSON text that can sit inside a quoted string of a
    /// call command's JSON argument array.
    /// </summary>
    private const string Pin3D = """{\"identifier\":\"5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d02\",\"externalId\":\"0\",\"color\":\"#ff0000\",\"location\":[12.5,3,9],\"eye\":[20,20,20],\"target\":[12.5,3,9],\"up\":[0,0,1],\"fieldOfView\":45,\"rawIssue\":{\"modelUrn\":\"urn:adsk.wipprod:dm.lineage:Model01\",\"viewableData\":{\"is3D\":true,\"name\":\"{3D}\"}}}""";
    private const string Pin3DOther = """{\"identifier\":\"5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d03\",\"color\":\"#00ff00\",\"location\":[1,2,3],\"eye\":[10,-10,8],\"target\":[1,2,3],\"up\":[0,0,1],\"fieldOfView\":45,\"rawIssue\":{\"modelUrn\":\"urn:adsk.wipprod:dm.lineage:Model01\",\"viewableData\":{\"is3D\":true,\"name\":\"{3D}\"}}}""";
    private const string Pin2D = """{\"identifier\":\"5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d01\",\"color\":\"#0000ff\",\"rawIssue\":{\"modelUrn\":\"urn:adsk.wipprod:dm.lineage:Model01\",\"viewableData\":{\"is3D\":false,\"name\":\"Level 1\"}}}""";

    /// <summary>Signs in, opens Tower.rvt (a cloud model), shows the issues pane and waits until the model is loaded.</summary>
    private HostProcess OpenTower(HostProcess host = null)
    {
        // With no host given, a new session starts; the filters test passes its own host so that
        // what it did before opening the model stays in the same session.
        host ??= fixture.Start();
        // Sign-in comes first, and "idle" is sent after open and before the Issues pane is
        // pressed.
        host.Send("login USER1 token1", $"open {fixture.ModelFile("Tower", "Tower.rvt", HostFixture.Tower)}", "idle", "press Issues");
        // Until gets the command, the line prefix to watch for and the text that line must hold;
        // the matching callback line is kept so a test can inspect the reply.
        LastActiveModel = host.Until("call issues GetActiveModel", "callback GetActiveModel.callback(", "Tower.rvt");
        return host;
    }

    /// <summary>
    /// Written by each OpenTower call; xUnit creates a new class instance per test, so the value
    /// never carries over between tests.
    /// </summary>
    private string LastActiveModel { get; set; }

    [Fact]
    public void The_active_model_comes_from_the_cloud_and_a_model_not_in_the_cloud_is_an_error()
    {
        using var host = OpenTower();
        var model = LastActiveModel;
        Assert.Contains("Tower.rvt", model);
        Assert.Contains("\\u0022region\\u0022:\\u0022US\\u0022", model);
        Assert.Contains("vf.Model01?version=2", model);

        // A workshared model at a server path has no cloud ids, so asking for the models reports
        // NotCloudModel instead of a model.
        host.Send("close", $"open {fixture.ModelFile("Server", "/models/Server.rvt", workshared: true)}", "idle");
        Assert.Contains("NotCloudModel", host.Until("call issues GetModels", "callback GetModels.callback(", "NotCloudModel"));
    }

    [Fact]
    public void A_model_opened_from_the_file_sync_drive_gets_its_cloud_ids_from_the_drive()
    {
        using var host = fixture.Start();
        // The fixture's local Tower file is opened instead of a name plus item id, so the cloud
        // ids checked below must come from the file-sync drive.
        host.Send("login USER1 token1", $"open {fixture.ModelFile("TowerOnDrive", fixture.TowerFile)}", "idle", "press Issues");
        var model = host.Until("call issues GetActiveModel", "callback GetActiveModel.callback(", "Tower.rvt");
        Assert.Contains("vf.Model01?version=2", model);
        Assert.Contains("\\u0022region\\u0022:\\u0022US\\u0022", model);
        Assert.Contains("DesktopConnector", host.Until("call issues GetModels", "callback GetModels.callback(", "Model01"));
    }

    [Fact]
    public void Push_pins_are_drawn_in_3D_and_2D_and_a_click_reaches_the_page()
    {
        using var host = fixture.Start();
        // The model is opened signed out and both views are activated, so each prints its "view
        // ... active (id)" line before anything is published.
        host.Send($"open {fixture.ModelFile("Tower", "Tower.rvt", HostFixture.Tower)}", "view Level 1", "view {3D}");
        Publish("Level 1", host.WaitFor("view Level 1 active ("), "a1b2c3d4-1111-4e2f-9a31-0001f2a3-00031f4a");
        host.Send("login USER1 token1", "idle", "press Issues");
        host.Until("call issues GetActiveModel", "callback GetActiveModel.callback(", "Tower.rvt");
        // Both callbacks are registered before the pin is added, since the waits and the click
        // below read their callback lines.
        host.Send("call issues SetPushPinSelectedCallback", "call issues SetPushPinDrawingCompleteCallback", $"call issues AddPushPin [\"{Pin3D}\"]");
        host.IdleUntil("callback SetPushPinDrawingCompleteCallback.callback(true, true)");

        host.Send($"call issues SetAllPushPins [[\"{Pin3D}\",\"{Pin3DOther}\",\"{Pin2D}\"],[]]");
        // after limits the search to output following the echoed "> call issues SetAllPushPins"
        // line, so the identical callback printed earlier for AddPushPin cannot satisfy this wait.
        host.IdleUntil("callback SetPushPinDrawingCompleteCallback.callback(true, true)", after: "> call issues SetAllPushPins");
        // Which pin the click hits is not fixed, so only the prefix the three ids share is
        // checked: ids ending 5d02, 5d03 and 5d01 all contain ...5d0.
        Assert.Contains("5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d0", host.ClickAPushPin());
        // The pause and idle give the selection handler time to run before the output is searched
        // for an unhandled exception.
        host.Send("wait 300", "idle");
        Assert.DoesNotContain("unhandled exception", host.Output);
        host.Send("view Level 1");
        host.IdleUntil("callback SetPushPinDrawingCompleteCallback.callback(true, true)", after: "> view Level 1");

        // The escaped literal sends ["{\"identifier\":\"\"}"], a pin whose identifier is empty.
        host.Send("call issues AddPushPin [\"{\\\"identifier\\\":\\\"\\\"}\"]");
        host.WaitFor("error: ArgumentException", after: "> call issues AddPushPin [\"{");
    }

    [Fact]
    public void Pins_on_an_unpublished_2D_view_are_placed_by_its_outline_and_so_are_pins_on_a_sheet()
    {
        // Unique ids for a plan and a sheet that are never published, so these pins are placed
        // without a viewable of the model.
        const string plan = "b0000000-0000-4000-8000-000000000000-00000999", sheet = "c0000000-0000-4000-8000-000000000000-00000aaa";
        // ID is a placeholder that Replace swaps for the plan's or the sheet's unique id below.
        const string pin = """{\"identifier\":\"5b0c9f3e-7d21-4c8a-b0e4-1f2a3b4c5d01\",\"rawIssue\":{\"modelUrn\":\"urn:adsk.wipprod:dm.lineage:Model01\",\"viewableData\":{\"is3D\":false,\"viewableId\":\"ID\"}}}""";
        using var host = fixture.Start();
        // In this $$ raw string {{plan}} and {{sheet}} interpolate while single braces stay
        // literal JSON, giving the document a plan named Level 2 and a sheet named Plan numbered
        // A101.
        var model = fixture.ModelFile("TowerSheets", "Tower.rvt", HostFixture.Tower, views: $$"""
            [ { "name": "Level 2", "type": "plan", "uniqueId": "{{plan}}" }, { "name": "Plan", "type": "sheet", "sheetNumber": "A101", "uniqueId": "{{sheet}}" } ]
            """);
        host.Send("login USER1 token1", $"open {model}", "idle", "press Issues");
        host.Until("call issues GetActiveModel", "callback GetActiveModel.callback(", "Tower.rvt");
        host.Send("call issues SetPushPinDrawingCompleteCallback", $"call issues SetAllPushPins [[\"{pin.Replace("ID", plan)}\"],[]]");
        host.IdleUntil("callback SetPushPinDrawingCompleteCallback.callback(true, false)", after: "> call issues SetAllPushPins"); // approximate

        // The sheet is activated first and the pins are then reset to one on the sheet; waiting
        // after "> view Plan" skips the plan's earlier callback line.
        host.Send("view Plan", $"call issues SetAllPushPins [[\"{pin.Replace("ID", sheet)}\"],[]]");
        host.IdleUntil("callback SetPushPinDrawingCompleteCallback.callback(true, true)", after: "> view Plan");
    }

    [Fact]
    public void With_the_addins_view_always_used_a_click_on_a_3D_pin_opens_that_view()
    {
        using var host = OpenTower();
        // "idle" lets the view-settings page come up before PutSettings turns
        // alwaysUseIssuesAddinView on; the pin is added only after that.
        host.Send("call issues LaunchViewSettings", "idle", "call viewsettings PutSettings [{\"alwaysUseIssuesAddinView\":true}]",
            "call issues SetPushPinSelectedCallback", "call issues SetPushPinDrawingCompleteCallback", $"call issues AddPushPin [\"{Pin3D}\"]");
        host.IdleUntil("callback SetPushPinDrawingCompleteCallback.callback(true, true)");
        host.ClickAPushPin();
        host.IdleUntil("view Revit_Issues_Add-in_View active (");
    }

    [Fact]
    public void An_issue_is_created_on_the_picked_element_of_a_published_view()
    {
        using var host = fixture.Start();
        // The document gets two pickable elements, so the second CreateIssue has an element to be
        // placed on.
        host.Send($"open {fixture.ModelFile("Tower", "Tower.rvt", HostFixture.Tower, elements: "[\"Wall 1\", \"Door 2\"]")}");
        // {3D} is published as a new viewable with a fresh guid, so the active view is among the
        // published ones when the issue is created.
        Publish("{3D}", host.WaitFor("view {3D} active ("));
        host.Send("login USER1 token1", "idle", "press Issues", "call issues SetCreateIssueRequestCompleteCallback", "call issues SetPushPinSelectedCallback",
            "call issues CreateIssue [\"{\\\"title\\\":\\\"Leak\\\"}\"]");
        // the issues page, loaded again, tells the add-in it is ready
        const string loaded = "call issues AccIssuesPaneLoadCompletedSuccessfully", completed = "callback SetCreateIssueRequestCompleteCallback.callback(";
        // Until is handed the pane-loaded call as its command and the completion callback as the
        // line to watch.
        Assert.Contains("Cancelled", host.Until(loaded, completed, "Cancelled")); // nothing was picked

        host.Send("select Door 2", "call issues CreateIssue [\"{\\\"title\\\":\\\"Leak\\\"}\"]");
        Assert.Contains("Success", host.Until(loaded, completed, "Success"));
        var selected = host.WaitFor("callback SetPushPinSelectedCallback.callback(");
        // Splitting on '"' and taking index 1 yields the text between the first pair of quotes,
        // the new issue's id.
        var issueId = Guid.Parse(selected.Split('"')[1]);
        // Read under the same Sync lock Publish takes; [2..] drops the project id's first two
        // characters so the rest parses as a Guid, and the stored issue must carry the title sent.
        lock (fixture.Cloud.Store.Sync)
            Assert.Equal("Leak", (string)fixture.Cloud.Store.Issue(Guid.Parse(HostFixture.Project[2..]), issueId)!["title"]);
    }

    /// <summary>Publishes a view of the host's document (its unique id ends the host's "view ... active (id)" line) with
    /// Tower.rvt's latest version, as a copy of the stand-in's viewable <paramref name="like"/> when given.</summary>
    private void Publish(string name, string activeLine, string like = null)
    {
        var store = fixture.Cloud.Store;
        // Every edit happens under store.Sync, the lock the store reads in this class also take.
        lock (store.Sync)
        {
            // The last entry of the Tower item's version list receives the new viewable.
            var version = store.Versions(store.Item(Guid.Parse(HostFixture.Project[2..]), HostFixture.Tower)).Last();
            var viewable = like == null
                ? new System.Text.Json.Nodes.JsonObject { ["guid"] = Guid.NewGuid().ToString(), ["name"] = name, ["isPhase"] = false }
                : store.Viewables(version).Single(v => (string)v["viewableId"] == like).DeepClone().AsObject();
            // Slices from after the last '(' to before the final character: "view {3D} active
            // (abc)" gives "abc", so the line must end in ')'.
            viewable["viewableId"] = activeLine[(activeLine.LastIndexOf('(') + 1)..^1];
            // Appending to the version's viewables array is what makes the view count as
            // published.
            version["viewables"]!.AsArray().Add(viewable);
        }
    }

    [Fact]
    public void Filters_and_settings_are_kept_for_the_next_session()
    {
        string userData;
        using (var host = fixture.Start())
        {
            userData = host.UserData;
            host.Send("press Issues", "call issues SetFilters [\"{\\\"status\\\":\\\"draft\\\"}\"]"); // no model yet: not kept
            // OpenTower reuses this host, so the earlier SetFilters and the model's load share one
            // session, and GetFilters must return an empty object.
            OpenTower(host).Send("call issues GetFilters");
            Assert.Contains("(\"{}\")", host.WaitFor("callback GetFilters.callback(", after: "> call issues GetFilters"));

            // A model is active now, so the open filter is kept.
            host.Send("call issues SetFilters [\"{\\\"status\\\":\\\"open\\\"}\"]", "call issues LaunchViewSettings", "idle",
                "call viewsettings PutSettings [{\"alwaysUseIssuesAddinView\":true}]", "call viewsettings GetIssuesCustomViewName");
            Assert.Contains("Revit_Issues_Add-in_View", host.WaitFor("returned", after: "> call viewsettings GetIssuesCustomViewName"));
        }

        // Checked after the using block has disposed the host; Assert.Single demands exactly one
        // such file anywhere under the folder.
        var files = Directory.GetFiles(userData, "Issues_File.json", SearchOption.AllDirectories);
        // The filters are stored as a JSON string inside the file, so their quotes appear
        // backslash-escaped.
        Assert.Contains("{\\\"status\\\":\\\"open\\\"}", File.ReadAllText(Assert.Single(files)));

        using var next = OpenTower(fixture.Start(userData));
        next.Send("call issues GetFilters", "call issues LaunchViewSettings", "idle", "call viewsettings GetSettings");
        Assert.Contains("\\u0022status\\u0022:\\u0022open\\u0022", next.WaitFor("callback GetFilters.callback("));
        Assert.Contains("\"AlwaysUseIssuesAddinView\":true", next.WaitFor("returned", after: "> call viewsettings GetSettings"));
    }

    [Fact]
    public void Associated_models_are_picked_from_the_file_sync_drive()
    {
        using var host = OpenTower();
        // The folder query uses a drive path with a leading slash.
        host.Send("call issues AddModels", "idle", "call associatedmodels IsDesktopConnectorAvailable", "call associatedmodels GetFolderContents [\"/Acme/Tower/Models\"]");
        var contents = host.WaitFor("returned", after: "> call associatedmodels GetFolderContents");
        Assert.Contains("Links", contents);
        Assert.Contains(HostFixture.Annex, contents);

        // A path to a missing folder is answered with a null list rather than an error.
        host.Send("call associatedmodels GetFolderContents [\"Acme/Tower/Missing\"]");
        // The after text ends in ["Acme, which the earlier echo with ["/Acme does not match, so
        // only this command's reply counts.
        Assert.Contains("\"AssociatedModels\":null", host.WaitFor("returned", after: "> call associatedmodels GetFolderContents [\"Acme"));

        // The doubled braces print literal { and }, sending one model reference built from the
        // hub, project and Annex item ids.
        host.Send($"call associatedmodels OnOpen [[{{\"accountId\":\"{HostFixture.Hub}\",\"projectId\":\"{HostFixture.Project}\",\"itemId\":\"{HostFixture.Annex}\"}}]]",
            "idle", "call issues GetModels");
        var models = host.WaitFor("callback GetModels.callback(", after: "> call issues GetModels");
        Assert.Contains("Tower.rvt", models);
        Assert.Contains("Annex.rvt", models);
    }

    [Fact]
    public void The_overview_keeps_statuses_and_tolerance_per_project()
    {
        using var host = OpenTower();
        host.Send("press Overview", "call overview GetOverviewModel");
        Assert.Contains("Tower.rvt", host.WaitFor("returned", after: "> call overview GetOverviewModel"));

        host.Send("call overview PutSelectedStatuses [[\"open\",\"closed\"]]", "call overview GetSelectedStatuses");
        Assert.Contains("[\"open\",\"closed\"]", host.WaitFor("returned", after: "> call overview GetSelectedStatuses"));
        // A null status list is rejected, and the host prints the ArgumentNullException instead of
        // a result.
        host.Send("call overview PutSelectedStatuses [null]");
        host.WaitFor("error: ArgumentNullException", after: "> call overview PutSelectedStatuses [null]");

        host.Send("call overview OpenToleranceSettings", "idle", "call tolerancesettings PutSettings [{\"imperialUnits\":true,\"lower\":1.5,\"upper\":4}]",
            "call overview GetToleranceSettings");
        // Tolerance set through its settings page is read back through the overview, with
        // PascalCase property names.
        Assert.Contains("\"Upper\":4", host.WaitFor("returned", after: "> call overview GetToleranceSettings"));
    }

    [Fact]
    public void View_online_shows_the_models_and_keeps_coordination_spaces()
    {
        using var host = OpenTower();
        host.Send("call issues LaunchViewOnline [{\"userHasMcAccess\":true,\"isAccProject\":true}]", "idle",
            "call viewonline GetActiveModel", "call viewonline GetSelectedModels");
        Assert.Contains("Tower.rvt", host.WaitFor("callback GetActiveModel.callback("));
        Assert.Contains("Tower.rvt", host.WaitFor("returned", after: "> call viewonline GetSelectedModels"));

        // Spaces are stored against a project and folder pair and read back with the same pair.
        host.Send($"call viewonline SetCoordinationSpaces [\"{HostFixture.Project}\",\"urn:folder\",[{{\"name\":\"North\",\"modelSetId\":\"ms1\"}},{{\"name\":\"South\",\"modelSetId\":\"ms2\"}}]]",
            $"call viewonline GetCoordinationSpaces [\"{HostFixture.Project}\",\"urn:folder\"]");
        var spaces = host.WaitFor("returned", after: "> call viewonline GetCoordinationSpaces");
        Assert.Contains("North", spaces);
        Assert.Contains("South", spaces);

        host.Send("call viewonline OnOpenInDocs [\"\",true]", "call issues GetShowMcTrial");
        Assert.Contains("returned false", host.WaitFor("returned", after: "> call issues GetShowMcTrial"));
    }

    [Fact]
    public void The_page_is_refreshed_through_its_callback_until_reset()
    {
        using var host = OpenTower();
        host.Send("call issues SetRefreshCallback", "call issues RefreshPageContents");
        host.WaitFor("callback SetRefreshCallback.callback()");
        // After Reset a second refresh is sent; the pause and idle give any late callback time to
        // print.
        host.Send("call issues Reset", "call issues RefreshPageContents", "wait 300", "idle");
        // Exactly one callback line in the whole output shows that Reset dropped the callback.
        Assert.Single(host.Output.Split('\n'), l => l.Contains("callback SetRefreshCallback.callback()"));

        host.Send("call issues PaneLoadStarted", "call issues AccIssuesPaneLoadCompletedSuccessfully");
        host.WaitFor("returned", after: "> call issues AccIssuesPaneLoadCompletedSuccessfully");
    }

    [Fact]
    public void Background_work_tells_whether_an_issue_can_be_created_on_the_active_view()
    {
        using var host = OpenTower();
        // {3D} was activated before the model loaded; its unique id is not among the published viewables of the model's version
        Assert.Contains("ViewNotPublished", host.Until("call issues GetCreateIssueStatus", "returned", "ViewNotPublished"));

        // The status-changed callback is registered before the view switch so the switch can
        // report through it.
        host.Send("call issues SetCreateIssueStatusChangedCallback", "view Level 1");
        Assert.Contains("Unsupported_2D", host.Until("call issues GetCreateIssueStatus", "returned", "Unsupported_2D"));
        host.WaitFor("callback SetCreateIssueStatusChangedCallback.callback()");
    }
}
