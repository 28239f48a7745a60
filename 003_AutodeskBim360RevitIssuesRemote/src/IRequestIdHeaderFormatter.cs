namespace Autodesk.Bim360.Revit.Issues.Remote
{
    public interface IRequestIdHeaderFormatter
    {
        /// <summary>
        /// This will provide the Autodesk-Request-Context header value with the user which originating the HTTP request.
        /// </summary>
        string GetRequestIdValue();
    }
}
