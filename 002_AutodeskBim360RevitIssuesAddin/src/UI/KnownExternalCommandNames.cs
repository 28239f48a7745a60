/*
 * Exposes the full type names of the add-in's command classes and their matching availability
 * classes. This covers the launch associated models, toggle issues pane, toggle overview pane and
 * reload commands. Each name is read from a Type cached once in a static field, so it always
 * follows the class's namespace and name. Renaming or moving a command class therefore changes the
 * string that callers receive.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Commands;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    /// <summary>
    /// The static types are shared, so every instance returns the same strings.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class KnownExternalCommandNames : IKnownExternalCommandNames
    {
        private static readonly Type LaunchAssociatedModelsCommandType = typeof(LaunchAssociatedModelsCommand);
        /// <summary>
        /// FullName gives the namespace and class name without any assembly name.
        /// </summary>
        public string LaunchAssociatedModelsCommandName => LaunchAssociatedModelsCommandType.FullName;

        private static readonly Type LaunchAssociatedModelsCommandAvailabilityType = typeof(LaunchAssociatedModelsCommandAvailability);
        public string LaunchAssociatedModelsCommandAvailabilityName => LaunchAssociatedModelsCommandAvailabilityType.FullName;

        private static readonly Type ToggleIssuePaneCommandType = typeof(ToggleIssuePaneCommand);
        public string ToggleIssuesPaneCommandName => ToggleIssuePaneCommandType.FullName;

        private static readonly Type ToggleIssuePaneCommandAvailabilityType = typeof(ToggleIssuePaneCommandAvailability);
        public string ToggleIssuesPaneCommandAvailabilityName => ToggleIssuePaneCommandAvailabilityType.FullName;

        private static readonly Type ToggleOverviewPaneCommandType = typeof(ToggleOverviewPaneCommand);
        public string ToggleOverviewPaneCommandName => ToggleOverviewPaneCommandType.FullName;

        private static readonly Type ToggleOverviewPaneCommandAvailabilityType = typeof(ToggleOverviewPaneCommandAvailability);
        public string ToggleOverviewPaneCommandAvailabilityName => ToggleOverviewPaneCommandAvailabilityType.FullName;

        private static readonly Type ReloadCommandType = typeof(ReloadCommand);
        public string ReloadCommandName => ReloadCommandType.FullName;

        private static readonly Type ReloadCommandAvailabilityType = typeof(ReloadCommandAvailability);
        public string ReloadCommandAvailabilityName => ReloadCommandAvailabilityType.FullName;
    }
}
