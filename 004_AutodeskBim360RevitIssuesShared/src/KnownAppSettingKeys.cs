/*
 * Names and templates of app settings; {ENV} is replaced with an environment name and {TYPE} with
 * an environment type before lookup.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared
{
    public static class KnownAppSettingKeys
    {
        public static readonly string ForgeApiUriTemplate = "ForgeApiUri_{ENV}";
        public static readonly string IssuesUiUriTemplate = "IssuesUiUri_{ENV}";
        public static readonly string OverviewUriTemplate = "OverviewUri_{ENV}";
        public static readonly string AssociatedModelsUriTemplate = "AssociatedModelsUri_{ENV}";
        public static readonly string CreateIssueUriTemplate = "CreateIssueUri_{ENV}";
        public static readonly string ViewSettingsUriTemplate = "ViewSettingsUri_{ENV}";
        public static readonly string SelectModelUriTemplate = "SelectModelUri_{ENV}";
        public static readonly string ViewOnlineUriTemplate = "ViewOnlineUri_{ENV}";
        public static readonly string ToleranceSettingsUriTemplate = "ToleranceSettingsUri_{ENV}";
        /// <summary>
        /// For example, EnvironmentOverride_{TYPE} becomes EnvironmentOverride_Data when the Forge
        /// API environment is resolved.
        /// </summary>
        public static readonly string EnvironmentOverrideTemplate = "EnvironmentOverride_{TYPE}";
        public static readonly string MinimumLogLevel = "MinimumLogLevel_{ENV}";
        /// <summary>
        /// CountryCodeMap matches keys that start with this prefix and uses the rest as the culture
        /// name, so CountryCode_de-DE maps de-DE.
        /// </summary>
        public static readonly string CountryCodeMapEntryPrefix = "CountryCode_";
        public static readonly string CountryCodeDefault = "CountryCodeDefault";
        public static readonly string HelpLinkTemplate = "HelpLinkTemplate_{ENV}";
    }
}
