/*
 * Holds a help id in which null, empty or whitespace input is turned into an empty string.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchHelp
{
    /// <summary>
    /// Request to launch help.
    /// </summary>
    public class LaunchHelpRequest : BaseRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LaunchHelpRequest(string helpId) : base(true)
        {
            // Example: "  " leaves HelpId at its initial value, string.Empty, while "abc" is
            // stored unchanged, without trimming.
            if (!string.IsNullOrWhiteSpace(helpId))
            {
                HelpId = helpId;
            }
        }

        /// <summary>
        /// Gets the help identifier.
        /// Returns <see cref="string.Empty"/> if the help id is undefined.
        /// </summary>
        /// <value>
        /// The help identifier.
        /// </value>
        public string HelpId { get; } = string.Empty;
    }
}
