/*
 * Builds a localized help URL by filling the environment's help template with the host version, a
 * country code for the current UI culture, and a help ID.
 */
using System;
using System.Globalization;

namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
    public class HelpLinkProvider : IHelpLinkProvider
    {
        private readonly IEnvironmentConfigProvider _environmentConfigProvider;
        private readonly ICountryCodeMap _countryCodeMap;

        public HelpLinkProvider(IEnvironmentConfigProvider environmentConfigProvider, ICountryCodeMap countryCodeMap)
        {
            _environmentConfigProvider = environmentConfigProvider;
            _countryCodeMap = countryCodeMap;
        }

        public string GetHelpLink(string revitVersion, string hidValue = null)
        {
            var currentCulture = CultureInfo.CurrentUICulture;
            var helpLinkTemplate = _environmentConfigProvider.HelpLinkTemplate;
            var countryCode = _countryCodeMap.ToCountryCode(currentCulture);
            // A null hidValue falls back to Constants.IssueAddinHID.
            var helpLinkHid = hidValue ?? Constants.IssueAddinHID;
            // Placeholders missing from the template leave it unchanged; for example
            // {REVIT_VERSION}/{COUNTRY_CODE} with 2024 and DEU yields 2024/DEU.
            return helpLinkTemplate
                .Replace("{REVIT_VERSION}", revitVersion)
                .Replace("{COUNTRY_CODE}", countryCode)
                .Replace("{HID}", helpLinkHid);
        }
    }
}
