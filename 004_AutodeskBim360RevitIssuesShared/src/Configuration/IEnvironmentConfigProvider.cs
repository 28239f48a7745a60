/*
 * Declares the environment-specific settings the add-in reads: endpoint addresses for Forge and
 * the issue pages, a help link template, the minimum log level and the environment in use.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Browsing;

namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
  public interface IEnvironmentConfigProvider
  {
    string IssuesUri { get; }

    string ForgeApiUri { get; }

    string OverviewUri { get; }

    string SelectModelUri { get; }

    string AssociatedModelsUri { get; }

    string CreateIssueUri { get; }

    string ViewSettingsUri { get; }

    /// <summary>
    /// Unlike the fixed addresses, this one is computed from the given initial state.
    /// </summary>
    string GetViewOnlineUri(ViewOnlineInitialState viewOnlineInitialState);

    string HelpLinkTemplate { get; }

    string ToleranceSettingsUri { get; }

    LogLevel MinimumLogLevel { get; }

    /// <summary>
    /// Takes UI or Data, so the environment is asked for per kind.
    /// </summary>
    KnownEnvironment GetCurrentEnvironment(KnownEnvironmentType environmentType);
  }
}
