namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.SelectModel
{
    /// <summary>
    /// request for select model
    /// </summary>
    public class LaunchSelectModelRequest : BaseRequest
    {
        /// <summary>
        /// constructor
        /// </summary>
        public LaunchSelectModelRequest()
            : base(true)
        {
        }

        /// <summary>
        /// gets is singlar - so we know if only one is available then dont display UI
        /// </summary>
        public bool IsSingular { get; } = true;
    }
}
