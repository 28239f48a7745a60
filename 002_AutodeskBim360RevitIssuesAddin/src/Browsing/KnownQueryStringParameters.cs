/*
 * Names of the query-string parameters used in pane URLs. They are static readonly strings, so
 * their values are read at run time rather than compiled into callers.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public static class KnownQueryStringParameters
    {
        public static readonly string Env = "env";
        public static readonly string Language = "lang";
        public static readonly string ApplicationName = "application-name";
        public static readonly string ApplicationVersion = "application-version";
        public static readonly string PluginVersion = "plugin-version";
        /// <summary>
        /// IssuesWebBrowserOptions writes "true" or "false" for this key.
        /// </summary>
        public static readonly string TogglePushpinsInitialState = "toggle-pushpins-initial-state";
        public static readonly string UserHasMcAccess = "user-has-mc-access";
        public static readonly string IsAccProject = "is-acc-project";
        public static readonly string SkipVersionCheck = "skip-version-check";
    }
}
