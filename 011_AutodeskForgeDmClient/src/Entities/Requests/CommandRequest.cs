/*
 * Adds a log message, preset to a generic text, to a document-based request.
 */
using System.Security;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CommandRequest : DocumentBasedRequest
    {
        public string LogMessage { get; set; } = "Executing arbitrary command";
    }
}
