/*
 * Immutable carrier of a notification level and message. Neither value is validated, so either may
 * be null.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.Notify
{
    /// <summary>
    /// Request to send a notification.
    /// </summary>
    public class NotifyRequest : BaseRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NotifyRequest(string level, string message) : base(false)
        {
            Level = level;
            Message = message;
        }
        public string Level { get; }
        public string Message { get; }
    }
}
