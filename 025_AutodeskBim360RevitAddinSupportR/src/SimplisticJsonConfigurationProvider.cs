/*
 * Loads configuration key/value pairs from a file, substituting placeholders with runtime values.
 * Load parses the stream into pairs with the injected parser, reads the Revit year, the add-in
 * file version and the help language code, and replaces every occurrence of the {REVITYEAR},
 * {ADDINFILEVERSION} and {REVITHELPLANGCODE} tokens in each value. The path and IFile go to the
 * SimplisticFileConfigurationProvider base.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using Microsoft.Extensions.Configuration;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public sealed class SimplisticJsonConfigurationProvider : SimplisticFileConfigurationProvider
    {
        private readonly ISimplisticJsonConfigurationParser _parser;
        private readonly IRevitVersionProvider _revitVersionProvider;
        private readonly IAddinInformationProvider _addinInformationProvider;
        private readonly ICountryCodeMap _countryCodeMap;

        public SimplisticJsonConfigurationProvider(string filePath,
            ISimplisticJsonConfigurationParser parser,
            IRevitVersionProvider revitVersionProvider,
            IAddinInformationProvider addinInformationProvider,
            ICountryCodeMap countryCodeMap,
            IFile fileSupport) : base(filePath, fileSupport)
        {
            Check.IsNotNull(parser, nameof(parser));
            Check.IsNotNull(revitVersionProvider, nameof(revitVersionProvider));
            Check.IsNotNull(addinInformationProvider, nameof(addinInformationProvider));
            Check.IsNotNull(countryCodeMap, nameof(countryCodeMap));

            _parser = parser;
            _revitVersionProvider = revitVersionProvider;
            _addinInformationProvider = addinInformationProvider;
            _countryCodeMap = countryCodeMap;
        }

        public override void Load(Stream stream)
        {
            var jsonConfig = _parser.ParseJson(stream);
            // These values are read on each Load call, so a reload substitutes their current
            // values.
            var revitYear = _revitVersionProvider.RevitYear;
            var addinFileVersion = _addinInformationProvider.FileVersion;
            var helpLanguageCode = _countryCodeMap.RevitHelpCountryCode;

            // Replacement is ordinal, case-sensitive and runs in the order shown: with Revit year
            // R and file version V, a/{REVITYEAR}/{ADDINFILEVERSION} becomes a/R/V. Null values
            // stay null. Keys compare ignoring case, so two parsed keys differing only in case
            // make ToDictionary throw ArgumentException.
            Data = jsonConfig.ToDictionary(x => x.Key, x => x.Value?
                .Replace("{REVITYEAR}", revitYear)
                .Replace("{ADDINFILEVERSION}", addinFileVersion)
                .Replace("{REVITHELPLANGCODE}", helpLanguageCode), StringComparer.OrdinalIgnoreCase);
        }
    }
}
