/*
 * Supplies the issue-picking pane URI by combining the configured browser option with the shared
 * query string.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Extensions;
using Microsoft.Extensions.Options;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public class IssuePickingModeWebBrowserOptions(
    IOptions<BrowserOptions> browserOptions,
    ICommonWebBrowserOptions commonbrowserOptions) : IIssuePickingModeWebBrowserOptions
{
#region Private Fields
    /// <summary>
    /// IsNotNull hands back what it checks, so Value can be read in the same expression.
    /// </summary>
    private readonly BrowserOptions _browserOptions = (
        browserOptions.IsNotNull(nameof(browserOptions))
        .Value.IsNotNull(nameof(browserOptions.Value)));
    private readonly ICommonWebBrowserOptions _commonbrowserOptions = commonbrowserOptions.IsNotNull(
        nameof(commonbrowserOptions));
#endregion Private Fields

#region Web Browser Options
    /// <summary>
    /// Built afresh on each read by joining the two strings as they are; this code inserts no
    /// separator.
    /// </summary>
    public string IssuePickingModePaneUri => _browserOptions!.IssuePickingModePaneUri
        + _commonbrowserOptions!.GetQueryString();
#endregion Web Browser Options
}
