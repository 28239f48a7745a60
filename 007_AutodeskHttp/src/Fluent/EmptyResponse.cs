namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// Request Response with no body content
    /// </summary>
    public class EmptyResponse : RestResponse
    {
    }
}
