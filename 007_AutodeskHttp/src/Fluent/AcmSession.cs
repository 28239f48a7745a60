namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// The ACM session values sent with a request as HTTP headers
    /// </summary>
    public class AcmSession
    {
        /// <summary>
        /// The value to use with the HTTP Header 'X-ADS-ACM-Namespace'
        /// </summary>
        public string Namespace { get; set; }
        /// <summary>
        /// The value to use with the HTTP Header 'X-ADS-ACM-Check-Groups'
        /// </summary>
	    public bool? CheckGroups { get; set; }
        /// <summary>
        /// The value to use with the HTTP Header 'X-ADS-ACM-Groups'
        /// </summary>
        public string Groups { get; set; }
    }
}
