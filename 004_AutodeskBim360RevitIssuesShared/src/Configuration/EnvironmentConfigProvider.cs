/*
 * Builds environment-specific URIs and settings by putting the resolved environment name into
 * app-setting key templates and reading those keys from the application config provider. The
 * environment for a type comes from an EnvironmentOverride_{TYPE} setting when that parses to
 * something other than Unknown, and from the environment provider otherwise. Most page URIs cache
 * their base value on first read and append the string form of an options object on every read.
 * The view-online URI, help template and log level are looked up on each call. The Forge API URI
 * uses the Data environment type; the rest use Ui.
 */
using Autodesk.Bim360.Revit.Issues.Addin;
using Autodesk.Bim360.Revit.Issues.Shared.Browsing;
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets another AppDomain use this instance through a proxy,
    /// so its caches live in the owning domain.
    /// </summary>
    [Obsolete("Use strongly typed configuration")]
    public class EnvironmentConfigProvider : MarshalByRefObject, IEnvironmentConfigProvider
    {
        /// <summary>
        /// Returned by MinimumLogLevel when the setting is missing or is not a LogLevel name.
        /// </summary>
        private const LogLevel DefaultLogLevel = LogLevel.Information;
        /// <summary>
        /// Token in each key template that is replaced by the resolved environment's name.
        /// </summary>
        private const string EnvironmentPlaceholder = "{ENV}";

        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IApplicationConfigProvider _applicationConfigProvider;
        private readonly IIssuesWebBrowserOptions _issuesOptions;
        private readonly IOverviewWebBrowserOptions _overviewOptions;
        private readonly ICommonWebBrowserOptions _commonWebBrowserOptions;
        private readonly IViewOnlineWebBrowserOptions _viewOnlineOptions;
        /// <summary>
        /// Cached base URIs; null means the value is not loaded yet or the setting read came back
        /// null, in which case the next read looks it up again.
        /// </summary>
        private string _overviewUri;
        private string _issuesUri;
        private string _selectModelUri;
        private string _forgeApiUri;
        private string _toleranceSettingsUri;
        private string _associatedModelsUri;
        private string _viewSettingsUri;
        private string _createIssueUri;

        /// <summary>
        /// Only stores the collaborators; no configuration is read until a member is accessed.
        /// </summary>
        public EnvironmentConfigProvider(IEnvironmentProvider environmentProvider, IApplicationConfigProvider applicationConfigProvider, IIssuesWebBrowserOptions issuesOptions, IOverviewWebBrowserOptions overviewOptions,
          ICommonWebBrowserOptions commonWebBrowserOptions, IViewOnlineWebBrowserOptions viewOnlineOptions)
        {
            _environmentProvider = environmentProvider;
            _applicationConfigProvider = applicationConfigProvider;
            _issuesOptions = issuesOptions;
            _overviewOptions = overviewOptions;
            _commonWebBrowserOptions = commonWebBrowserOptions;
            _viewOnlineOptions = viewOnlineOptions;
        }

        public string IssuesUri
        {
            get
            {
                // The environment is resolved only while the cache is empty, so an override
                // changed after a successful read does not affect the cached base.
                if (_issuesUri == null)
                {
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
                    // For an environment named X, IssuesUiUri_{ENV} becomes the key IssuesUiUri_X.
                    var settingKey = KnownAppSettingKeys.IssuesUiUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _issuesUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                // The options object's ToString is appended on every read, so option changes show
                // up even though the base is cached.
                return $"{_issuesUri}{_issuesOptions}";
            }
        }

        public string OverviewUri
        {
            get
            {
                if (_overviewUri == null)
                {
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
                    var settingKey = KnownAppSettingKeys.OverviewUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _overviewUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                // Same pattern as IssuesUri, but with the overview-specific options appended.
                return $"{_overviewUri}{_overviewOptions}";
            }
        }

        public string AssociatedModelsUri
        {
            get
            {
                if (_associatedModelsUri == null)
                {
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
                    var settingKey = KnownAppSettingKeys.AssociatedModelsUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _associatedModelsUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                // This URI and the next three append the same common options object.
                return $"{_associatedModelsUri}{_commonWebBrowserOptions}";
            }
        }

        public string CreateIssueUri
        {
            get
            {
                if (_createIssueUri == null)
                {
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
                    var settingKey = KnownAppSettingKeys.CreateIssueUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _createIssueUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                return $"{_createIssueUri}{_commonWebBrowserOptions}";
            }
        }

        public string ViewSettingsUri
        {
            get
            {
                if (_viewSettingsUri == null)
                {
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
                    var settingKey = KnownAppSettingKeys.ViewSettingsUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _viewSettingsUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                return $"{_viewSettingsUri}{_commonWebBrowserOptions}";
            }
        }

        public string SelectModelUri
        {
            get
            {
                if (_selectModelUri == null)
                {
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
                    var settingKey = KnownAppSettingKeys.SelectModelUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _selectModelUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                return $"{_selectModelUri}{_commonWebBrowserOptions}";
            }
        }

        public string ToleranceSettingsUri
        {
            get
            {
                if (_toleranceSettingsUri == null)
                {
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
                    var settingKey = KnownAppSettingKeys.ToleranceSettingsUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _toleranceSettingsUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                return $"{_toleranceSettingsUri}{_commonWebBrowserOptions}";
            }
        }

        /// <summary>
        /// Not cached: the environment and the base setting are read on each call.
        /// </summary>
        public string GetViewOnlineUri(ViewOnlineInitialState viewOnlineInitialState)
        {
            var environment = GetCurrentEnvironment(KnownEnvironmentType.Ui);
            // The state must be set before ToString so that the options string reflects it, and it
            // stays on the shared options object afterwards.
            _viewOnlineOptions.ViewOnlineInitialState = viewOnlineInitialState;
            var optionsString = _viewOnlineOptions.ToString();
            var settingKey = KnownAppSettingKeys.ViewOnlineUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
            var baseUrl = _applicationConfigProvider.GetAppSetting(settingKey);
            return baseUrl + optionsString;
        }

        public string HelpLinkTemplate
        {
            get
            {
                // Read on every access, so a change to the environment override takes effect at
                // once.
                var settingKey = GetEnvironmentKey(KnownAppSettingKeys.HelpLinkTemplate, KnownEnvironmentType.Ui);
                var helpLinkTemplate = _applicationConfigProvider.GetAppSetting(settingKey);
                return helpLinkTemplate;
            }
        }

        public LogLevel MinimumLogLevel
        {
            get
            {
                var settingKey = GetEnvironmentKey(KnownAppSettingKeys.MinimumLogLevel, KnownEnvironmentType.Ui);
                var setting = _applicationConfigProvider.GetAppSetting(settingKey);

                // Parsing ignores case, so information or INFORMATION both yield
                // LogLevel.Information; a missing or unknown value gives the default.
                if (!Enum.TryParse(setting, true, out LogLevel logLevel))
                {
                    return DefaultLogLevel;
                }

                return logLevel;
            }
        }

        public string ForgeApiUri
        {
            get
            {
                if (_forgeApiUri == null)
                {
                    // Uses the Data environment type rather than Ui, so it follows the
                    // EnvironmentOverride_Data setting, and it appends no options.
                    var environment = GetCurrentEnvironment(KnownEnvironmentType.Data);
                    var settingKey = KnownAppSettingKeys.ForgeApiUriTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
                    _forgeApiUri = _applicationConfigProvider.GetAppSetting(settingKey);
                }
                return _forgeApiUri;
            }
        }

        public KnownEnvironment GetCurrentEnvironment(KnownEnvironmentType environmentType)
        {
            // An override for the given type wins; Unknown means there is none, so the provider's
            // current environment is used.
            KnownEnvironment environment = GetEnvironmentOverride(environmentType);

            if (environment != KnownEnvironment.Unknown)
            {
                return environment;
            }

            return _environmentProvider.CurrentEnvironment;
        }

        private KnownEnvironment GetEnvironmentOverride(KnownEnvironmentType environmentType)
        {
            // For type Ui the key read is EnvironmentOverride_Ui.
            var settingKey = KnownAppSettingKeys.EnvironmentOverrideTemplate.Replace("{TYPE}", environmentType.ToString());
            // The TryParse result is ignored: a missing or unrecognized value leaves the enum
            // default, which GetCurrentEnvironment treats as no override.
            Enum.TryParse(_applicationConfigProvider.GetAppSetting(settingKey), true, out KnownEnvironment environment);
            return environment;
        }

        private string GetEnvironmentKey(string appSettingTemplate, KnownEnvironmentType environmentType, KnownEnvironment environment = KnownEnvironment.Unknown)
        {
            if (appSettingTemplate == null)
            {
                throw new ArgumentNullException(nameof(appSettingTemplate));
            }

            // We cannot use "a ?? b ?? c" if b is an int or enum. Since environment.Unknown == 0
            // we can use "=(int)" or "switch" or equivalent.
            environment = (int)environment == 0
                ? GetCurrentEnvironment(environmentType)
                : environment;

            // Both callers here omit environment, so the current one for the type is substituted,
            // e.g. MinimumLogLevel_{ENV} becomes MinimumLogLevel_X.
            return appSettingTemplate.Replace(EnvironmentPlaceholder, environment.ToString());
        }
    }
}
