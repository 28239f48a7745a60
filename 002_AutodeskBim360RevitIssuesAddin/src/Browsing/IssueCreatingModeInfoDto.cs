/*
 * Immutable pair of placement and view name for issue-creating mode. The constructor throws
 * ArgumentException on null, empty or whitespace-only values, so an instance always holds both.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public class IssueCreatingModeInfoDto
{
    public IssueCreatingModeInfoDto(string placement, string viewName)
    {
        if (string.IsNullOrWhiteSpace(placement))
        {
            throw new ArgumentException(nameof(placement));
        }

        if (string.IsNullOrWhiteSpace(viewName))
        {
            throw new ArgumentException(nameof(viewName));
        }

        Placement = placement;
        ViewName = viewName;
    }

    public string Placement { get; }
    public string ViewName { get; }
}
