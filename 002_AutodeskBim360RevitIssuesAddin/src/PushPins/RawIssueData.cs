namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    /// <summary>
    /// Represents a complete RawIssueData that is sent from RSRS
    /// </summary>
    public class RawIssueData
    {
        /// <summary>
        /// Gets or sets the viewable data.
        /// </summary>
        /// <value>
        /// The viewable data.
        /// </value>
        public ViewableData ViewableData { get; set; }

        /// <summary>
        /// Gets or sets the model URN.
        /// </summary>
        /// <value>
        /// The model URN.
        /// </value>
        public string ModelUrn { get; set; }
    }
}
