/*
 * Add-in tests drive the example host process through its text commands. HostFixture is shared by
 * the class as an IClassFixture, while each test starts its own host with a new user-data folder.
 * Send waits until the host has echoed the last command, and WaitFor polls the output for a
 * matching line. The `after` argument limits the search to lines after the last echo of a given
 * command, so each answer is tied to the command that caused it.
 */
using Tests.AddinJobs;

namespace Tests.Addin;

/// <summary>
/// The add-in's start, panes, ribbon commands, sign-in, notifications and launchers, each through the example host as a user
/// runs it (the host plays the host application and the pages' script).
/// </summary>
public class StartTests(HostFixture fixture) : IClassFixture<HostFixture>
{
    /// <summary>
    /// Each read writes Sketch.json again. No urn is passed, so the model has no cloud part and is
    /// not workshared.
    /// </summary>
    private string LocalModel => fixture.ModelFile("Sketch", "/models/Sketch.rvt");

    [Fact]
    public void Start_shows_the_ribbon_and_registers_the_panes_and_quit_shuts_down()
    {
        var host = fixture.Start().Send("quit"); // the host reads its first command before it loads the add-in
        host.WaitFor("shut down");
        var ribbon = host.Output;
        Assert.Contains("started: Succeeded", ribbon);
        // Every button must be found (no -1), and the positions must already be in ascending
        // order, so the buttons appear on the ribbon in this order.
        var buttons = new[] { "button Overview", "button Issues", "button Links", "button Reload" }.Select(b => ribbon.IndexOf(b, StringComparison.Ordinal)).ToList();
        Assert.DoesNotContain(-1, buttons);
        Assert.Equal(buttons.OrderBy(i => i), buttons);
        Assert.Contains("available when Autodesk.Bim360.Revit.Issues.Addin.Commands.ReloadCommandAvailability", ribbon);
        Assert.Contains("pane Issues (c4dd84ec-7ca3-4376-8d0d-a2d7ab51839d): hidden", ribbon);
        Assert.Contains("pane Overview (7ea0c015-108d-4a04-be52-319251f66e78): hidden", ribbon);
        // The host has already quit, so Dispose only releases the process without sending "quit"
        // again.
        host.Dispose();
    }

    [Fact]
    public void The_issues_button_toggles_the_issues_pane_once_a_model_is_open()
    {
        using var host = fixture.Start();
        // With no model open yet, pressing Issues is expected to end as Cancelled.
        host.Send("press Issues");
        host.WaitFor("Issues: Cancelled");

        host.Send($"open {LocalModel}", "press Issues", "panes");
        host.WaitFor("pane Issues: shown");
        // The page line is looked for only after the last "> panes" echo, so it belongs to this
        // listing.
        Assert.Contains("/issues?env=production", host.WaitFor("page IssuesHostObject: http", after: "> panes"));

        host.Send("press Issues");
        host.WaitFor("pane Issues: hidden");
    }

    [Fact]
    public void The_overview_button_toggles_the_overview_pane()
    {
        using var host = fixture.Start();
        host.Send($"open {LocalModel}", "press Overview", "panes");
        host.WaitFor("pane Overview: shown");
        Assert.Contains("/overview?env=production", host.WaitFor("page OverviewHostObject: http", after: "> panes"));

        host.Send("press Overview");
        host.WaitFor("pane Overview: hidden");
    }

    [Fact]
    public void Reload_needs_a_shown_pane_and_reloads_it_once_the_model_is_known()
    {
        using var host = fixture.Start();
        // The model is open but no pane is shown, so Reload ends as Cancelled.
        host.Send($"open {LocalModel}", "press Reload");
        host.WaitFor("Reload: Cancelled");

        // After a login, the opened model is a cloud model with the fixture's Tower urn. The
        // Issues page is asked for the active model, and its callback must name Tower.rvt before
        // Reload is tried.
        host.Send("login alice token-1", $"open {fixture.ModelFile("Tower", "Tower.rvt", HostFixture.Tower)}", "press Issues", "call issues GetActiveModel");
        Assert.Contains("Tower.rvt", host.WaitFor("callback GetActiveModel.callback("));
        host.Send("press Reload");
        host.WaitFor("Reload: Succeeded");
        // The loading line is looked for only after this press of Reload, so an earlier load does
        // not satisfy it.
        host.WaitFor("LoadOrDefer: CEF is initialised, loading", after: "> press Reload");
    }

    [Fact]
    public void Sign_in_state_and_token_come_from_the_host_sign_in()
    {
        using var host = fixture.Start();
        // Before any login, both the logged-in check and SignIn answer false.
        host.Send("call issues GetIsLoggedIn", "call issues SignIn");
        host.WaitFor("callback GetIsLoggedIn.callback(false)");
        host.WaitFor("callback SignIn.callback(false)");

        host.Send("login alice token-1", "call issues GetIsLoggedIn", "call issues GetIsEntitled", "call issues GetOAuth2Token", "call issues SignIn");
        host.WaitFor("callback GetIsLoggedIn.callback(true)");
        host.WaitFor("callback GetIsEntitled.callback(true)");
        host.WaitFor("callback GetOAuth2Token.callback(\"token-1\")");
        host.WaitFor("callback SignIn.callback(true)");
    }

    [Fact]
    public void A_notification_reaches_the_page_callback()
    {
        using var host = fixture.Start();
        // The first Notify is sent before the page sets its notification callback. Only the second
        // notification is expected to reach the callback.
        host.Send("call issues Notify [\"info\",\"lost\"]", "call issues SetNotificationCallback", "call issues Notify [\"warning\",\"hello\"]");
        host.WaitFor("callback SetNotificationCallback.callback(\"warning\", \"hello\")");
        // The echoed command line is removed first, so any other occurrence of "lost" would mean
        // the early notification was delivered.
        Assert.DoesNotContain("lost", host.Output.Replace("> call issues Notify [\"info\",\"lost\"]", string.Empty));
    }

    [Fact]
    public void The_launchers_open_the_browser_and_help_and_run_the_about_box_up_to_its_window()
    {
        using var host = fixture.Start();
        // LaunchHelp without an argument falls back to the context id HID_ISSUE_ADDIN_REVIT, as
        // the third expected line shows.
        host.Send("call issues LaunchBrowser [\"https://example.com/docs\",false]", "call issues LaunchHelp [\"HID_X\"]", "call issues LaunchHelp", "call issues LaunchInformation");
        host.WaitFor("browser: open https://example.com/docs");
        host.WaitFor("browser: open http://127.0.0.1:5081/help?contextId=HID_X");
        host.WaitFor("browser: open http://127.0.0.1:5081/help?contextId=HID_ISSUE_ADDIN_REVIT");
        host.WaitFor("loads no compiled XAML (/Autodesk.Bim360.Revit.Issues.Addin;component/src/ui/informationdialog.xaml) for InformationDialog");
    }
}
