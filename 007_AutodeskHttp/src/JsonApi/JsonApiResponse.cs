using Autodesk.JsonApi.Model;

namespace Autodesk.Http.JsonApi
{
    /// <summary>
    /// A response whose body is a JsonApi document.
    /// </summary>
    public class JsonApiResponse : RestResponse
    {
        public ApiDocument Document { get; set; }
    }
}
