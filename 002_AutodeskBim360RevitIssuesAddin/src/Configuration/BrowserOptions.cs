/*
 * Plain settings holding URIs as unvalidated strings: the issues UI, the picking and creating mode
 * panes, the overview, associated models, and several settings and online views.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration
{
    public class BrowserOptions
    {
        public string IssuesUiUri { get; set; }

        public string IssuePickingModePaneUri { get; set; }

        public string IssueCreatingModePaneUri { get; set; }

        public string OverviewUri { get; set; }

        public string AssociatedModelsUri { get; set; }

        public string ViewSettingsUri { get; set; }

        public string ViewOnlineUri { get; set; }
        public string ToleranceSettingsUri { get; set; }
    }
}
