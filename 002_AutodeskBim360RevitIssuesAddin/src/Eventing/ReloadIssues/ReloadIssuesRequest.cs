using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ReloadIssues
{
    /// <summary>
    /// Represents a request to reload all issues to be displayed in RIA.
    /// </summary>
    public class ReloadIssuesRequest : BaseRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReloadIssuesRequest()
            : base(true)
        {
        }
    }
}
