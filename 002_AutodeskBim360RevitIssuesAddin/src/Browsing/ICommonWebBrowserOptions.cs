namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Interface to access the <see cref="WebBrowser"/> querystring.
    /// </summary>
    public interface ICommonWebBrowserOptions
    {
        /// <summary>
        /// Gets the query string that can be appended to a URI
        /// </summary>
        /// <returns>The query string</returns>
        string GetQueryString();
    }
}
