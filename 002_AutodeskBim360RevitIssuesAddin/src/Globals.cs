using System;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// Globals contains application-wide constants like GUIDs
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// The GUID string for the addin panel to be registered
        /// </summary>
        public static readonly Guid IssuesPaneGuid = new Guid("c4dd84ec-7ca3-4376-8d0d-a2d7ab51839d");
        /// <summary>
        /// The GUID string for the SSO observer to be registered
        /// </summary>
        public static readonly Guid SsoObserverGuid = new Guid("4a591d9d-4241-4dd7-b736-4a871a3ca943");
    }
}
