namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// Constant values used in the library
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The value to use with the HTTP Header 'X-ADS-ACM-Namespace'
        /// </summary>
        public const string AcmNamespaceHeader = "x-ads-acm-namespace";
        /// <summary>
        /// The value to use with the HTTP Header 'X-ADS-ACM-Check-Groups'
        /// </summary>
		public const string AcmCheckgroupsHeader = "x-ads-acm-check-groups";
        /// <summary>
        /// The value to use with the HTTP Header 'X-ADS-ACM-Groups'
        /// </summary>
		public const string AcmGroupsHeader = "x-ads-acm-groups";
    }
}
