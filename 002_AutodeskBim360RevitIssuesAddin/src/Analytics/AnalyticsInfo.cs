namespace Autodesk.Bim360.Revit.Issues.Addin.Analytics
{
    /// <summary>
    ///     The DTO for data relevant to the analytics.js script.
    /// </summary>
    public class AnalyticsInfo
    {
        /// <summary>
        ///     Gets or sets the account Id.
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        ///     Gets or sets the project Id.
        /// </summary>
        public string ProjectId { get; set; }
    }

}
