/*
 * Forwards the level and message of a notify request to the issues host object when the handler
 * runs.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.Notify
{
    using RevitAPIUI.Adapters;

    using Browsing;

    /// <summary>
    /// Request handler for RIA issues requests.
    /// </summary>
    public class NotifyHandler : BaseRequestHandler
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NotifyHandler(IIssuesHostObject hostObject, NotifyRequest request)
        {
            // Both arguments are rejected when null at construction, so Execute needs no null
            // checks; it also ignores the Revit application it is given.
            _hostObject = hostObject ?? throw new System.ArgumentNullException(nameof(hostObject));
            _request = request ?? throw new System.ArgumentNullException(nameof(request));
        }

        /// <inheritdoc />
        public override void Execute(IUIApplication app)
        {
            _hostObject.Notify(_request.Level, _request.Message);
        }

        #region Private Attributes

        private readonly IIssuesHostObject _hostObject;

        private readonly NotifyRequest _request;

        #endregion
    }
}
