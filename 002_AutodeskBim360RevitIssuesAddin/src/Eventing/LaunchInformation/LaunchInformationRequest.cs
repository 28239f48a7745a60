using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchInformation
{
    /// <summary>
    /// Represents a request to launch information.
    /// </summary>
    public class LaunchInformationRequest : BaseRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LaunchInformationRequest()
            : base(true)
        {
        }
    }
}
