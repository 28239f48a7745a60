namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// Issue Creation Status
    /// </summary>
    public enum CreateIssueStatus
    {
        Enabled,
        Unsupported_2D,
        LoadingPublishedViewInfo,
        ViewNotPublished
    }
}
