namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// A Http response with a json-deserialized body
    /// </summary>
    /// <typeparam name="T">the type to attempt deserialization of the underlying Http response from</typeparam>
    public class JsonResponse<T> : RestResponse
    {
        /// <summary>
        /// Constructs a JsonResponse
        /// </summary>
        public JsonResponse()
        {
        }

        /// <summary>
        /// The deserialized body
        /// </summary>
        public T Body { get; set; }
    }
}
