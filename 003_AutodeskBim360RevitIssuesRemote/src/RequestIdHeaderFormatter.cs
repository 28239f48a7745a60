using System;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    ///     Reusable helper class for getting unique ID for Request headers
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         Our header is built as follows:
    ///         <code>
    ///             "RIA" + Revit Version + Add-in Version + GUID in case we have to fallback for Header character limit in Telemetry
    ///         </code>
    ///     </para>
    /// </remarks>
    public class RequestIdHeaderFormatter: IRequestIdHeaderFormatter
    {
        /// <summary>
        ///     Name of the header being set when using message handler
        /// </summary>
        public static readonly string RequestIdName = "X-Request-ID";

        /// <summary>
        ///     Short version of the application name used when building Request ID
        /// </summary>
        public static readonly string ShortAppName = "RIA";

        private readonly IGuid _guidFactory;
        private readonly string _addinFileVersion;
        private readonly string _revitVersion;

        /// <summary>
        ///     Initializes an instance of the <see cref="RequestIdHeaderFormatter" /> class.
        /// </summary>
        /// <param name="guidFactory">Factory being used to create new GUIDs.</param>
        /// <param name="revitVersion">Current Executing Revit Version</param>
        /// <param name="addinFileVersion">Current Add-in file version</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public RequestIdHeaderFormatter(IGuid guidFactory, string revitVersion, string addinFileVersion)
        {
            Check.IsNotNull(guidFactory, nameof(guidFactory));
            Check.IsNotNullOrWhitespace(revitVersion, nameof(revitVersion));
            Check.IsNotNullOrWhitespace(addinFileVersion, nameof(addinFileVersion));

            _guidFactory = guidFactory;
            _addinFileVersion = addinFileVersion;
            _revitVersion = revitVersion;
        }

        /// <summary>
        ///     Gets the header value to be used on the call.
        /// </summary>
        /// <returns>The request ID header value</returns>
        public string GetRequestIdValue()
        {
            var guid = _guidFactory.NewGuid();

            //  RIA_{Revit Version}_{Addin Version}_{GUID}
            // When the full value is longer than 64 characters, only the GUID is used.
            var headerValue = $"{ShortAppName}_{RemovePeriods(_revitVersion)}_{RemovePeriods(_addinFileVersion)}_{guid}";

            if (headerValue.Length > 64)
                headerValue = guid.ToString();

            return headerValue;
        }

        private static string RemovePeriods(string input) => input.Replace(".", "-");
    }
}
