using Autodesk.Bim360.Revit.Issues.Addin;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
    /// <summary>
    /// Maps culture info codes to country codes.
    /// </summary>
    public class CountryCodeMap : ICountryCodeMap
    {
        private static readonly Regex CountryCodeRegex = new Regex($"{KnownAppSettingKeys.CountryCodeMapEntryPrefix}(.+)$");

        private readonly IDictionary<string, string> _countryCodes;
        private readonly string _defaultCountryCode;

        /// <summary>
        /// Initializes a new instance of the CountryCodeMap class
        /// </summary>
        public CountryCodeMap(IApplicationConfigProvider applicationConfigProvider)
        {
            if (applicationConfigProvider == null)
            {
                throw new ArgumentNullException(nameof(applicationConfigProvider));
            }

            _defaultCountryCode = applicationConfigProvider.GetAppSetting(KnownAppSettingKeys.CountryCodeDefault);
            _countryCodes = LoadCountryCodes(applicationConfigProvider.GetAppSettings());
        }

        /// <summary>
        /// Gets the Country Code for a specific culture
        /// </summary>
        /// <param name="cultureInfo">The culture info for which to get the country code</param>
        /// <returns>The country code for the given culture, or the default country code if the specific culture is not found</returns>
        public string ToCountryCode(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                throw new ArgumentNullException(nameof(cultureInfo));
            }

            if (_countryCodes.ContainsKey(cultureInfo.Name))
            {
                return _countryCodes[cultureInfo.Name];
            }

            string cultureCode = cultureInfo.Name.Split('-')[0];
            if (_countryCodes.ContainsKey(cultureCode))
            {
                return _countryCodes[cultureCode];
            }

            return _defaultCountryCode;
        }

        private IDictionary<string, string> LoadCountryCodes(KeyValueConfigurationCollection appSettings)
        {
            var countryCodes = new Dictionary<string, string>();

            foreach (string key in appSettings.AllKeys)
            {
                var match = CountryCodeRegex.Match(key);
                if (match.Success)
                {
                    countryCodes.Add(match.Groups[1].Value, appSettings[key].Value);
                }
            }

            return countryCodes;
        }
    }
}
