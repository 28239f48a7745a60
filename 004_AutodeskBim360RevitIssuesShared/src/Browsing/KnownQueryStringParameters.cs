/*
 * Literal query-string keys, such as env, lang and show-web-tools, gathered in one place so each
 * key is spelled only once.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Browsing
{
    public static class KnownQueryStringParameters
    {
        /// <summary>
        /// These are static readonly rather than const, so assemblies that reference them read each
        /// value at run time instead of embedding their own copy.
        /// </summary>
        public static readonly String Env = "env";
        public static readonly String ShowSelectModel = "show-select-model";
        public static readonly String Language = "lang";
        public static readonly String ApplicationName = "application-name";
        public static readonly String ApplicationVersion = "application-version"; // Version of the host Revit/Navisworks product
        public static readonly String PluginVersion = "plugin-version"; // Version of the Issues Base Plugin
        public static readonly String AccEnabled = "acc-enabled";
        public static readonly String ShowInformationButton = "show-information-button";
        public static readonly String ShowViewSettingsButton = "show-view-settings-button";
        public static readonly String ShowTogglePushpins = "show-toggle-pushpins";
        public static readonly String TogglePushpinsInitialState = "toggle-pushpins-initial-state";
        public static readonly String ShowWebTools = "show-web-tools";
        public static readonly String UserHasMcAccess = "user-has-mc-access";
        public static readonly String IsAccProject = "is-acc-project";
        public static readonly String SkipVersionCheck = "skip-version-check";
    }
}
