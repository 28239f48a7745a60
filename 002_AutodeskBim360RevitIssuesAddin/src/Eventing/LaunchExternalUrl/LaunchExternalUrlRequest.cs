/*
 * Carries a URL and a flag asking for it to be signed. The URL must not be null, and signing is
 * off by default.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchExternalUrl
{
    using System;

    using RevitAPIUI.Adapters;

    /// <summary>
    /// Request to launch an external url.
    /// </summary>
    public class LaunchExternalUrlRequest : BaseRequest
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LaunchExternalUrlRequest(string url, bool sign = false) : base(false)
        {
            // Only null is rejected; an empty or malformed string is accepted and passed on as is.
            Url = url ?? throw new ArgumentNullException(nameof(url));
            Sign = sign;
        }

        /// <summary>
        /// Gets the url.
        /// Cannot be null.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        public string Url { get; }

        /// <summary>
        /// Gets a value that indicates whether the requested action should be signed if possible or not.
        /// </summary>
        public bool Sign { get; }
    }
}
