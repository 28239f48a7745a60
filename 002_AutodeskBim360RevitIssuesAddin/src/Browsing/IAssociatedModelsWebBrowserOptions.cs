namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// This is the entry point for setting the web browser initialization options.
    /// </summary>
    public interface IAssociatedModelsWebBrowserOptions
    {
        /// <summary>
        /// Get the AssociatedModels URI.
        /// </summary>
        string AssociatedModelsUri { get; }
    }
}
