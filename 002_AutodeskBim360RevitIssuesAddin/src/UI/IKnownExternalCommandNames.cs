/*
 * Names of external commands. Each of the four commands, for associated models, the issues pane
 * toggle, the overview pane toggle and reload, has a command name and a matching availability
 * name.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IKnownExternalCommandNames
{
    public string LaunchAssociatedModelsCommandName { get; }
    public string LaunchAssociatedModelsCommandAvailabilityName { get; }
    public string ToggleIssuesPaneCommandName { get; }
    public string ToggleIssuesPaneCommandAvailabilityName { get; }
    public string ToggleOverviewPaneCommandName { get; }
    public string ToggleOverviewPaneCommandAvailabilityName { get; }
    public string ReloadCommandName { get; }
    public string ReloadCommandAvailabilityName { get; }
}
