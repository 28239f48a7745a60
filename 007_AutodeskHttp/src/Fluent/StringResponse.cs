namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// A Http response with a string body
    /// </summary>
    public class StringResponse : RestResponse
    {
        /// <summary>
        /// Constructs a StringResponse
        /// </summary>
        public StringResponse()
        {
        }

        /// <summary>
        /// The string response content
        /// </summary>
        public string Body { get; set; }
    }
}
