/*
 * Configuration source that holds the file path and dependencies a
 * SimplisticJsonConfigurationProvider needs and creates one when the configuration builder asks.
 * The constructor requires a non-blank path and every dependency, including the IFile that the
 * provider passes to its base.
 */
using Autodesk.Extensions;
using Microsoft.Extensions.Configuration;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public sealed class SimplisticJsonConfigurationSource : IConfigurationSource
    {
        private readonly string _filePath;
        private readonly ISimplisticJsonConfigurationParser _parser;
        private readonly IRevitVersionProvider _revitVersionProvider;
        private readonly IAddinInformationProvider _addinInformationProvider;
        private readonly ICountryCodeMap _countryCodeMap;
        private readonly IFile _fileSupport;

        public SimplisticJsonConfigurationSource(string filePath,
            ISimplisticJsonConfigurationParser parser,
            IRevitVersionProvider revitVersionProvider,
            IAddinInformationProvider addinInformationProvider,
            ICountryCodeMap countryCodeMap,
            IFile fileSupport)
        {
            Check.IsNotNullOrWhitespace(filePath, nameof(filePath));
            Check.IsNotNull(parser, nameof(parser));
            Check.IsNotNull(revitVersionProvider, nameof(revitVersionProvider));
            Check.IsNotNull(addinInformationProvider, nameof(addinInformationProvider));
            Check.IsNotNull(countryCodeMap, nameof(countryCodeMap));
            Check.IsNotNull(fileSupport, nameof(fileSupport));

            _filePath = filePath;
            _parser = parser;
            _revitVersionProvider = revitVersionProvider;
            _addinInformationProvider = addinInformationProvider;
            _countryCodeMap = countryCodeMap;
            _fileSupport = fileSupport;
        }

        /// <summary>
        /// The builder argument is not used; each call creates a new provider with the same parser,
        /// version, add-in, country-code and file dependencies, so building twice gives two
        /// independent providers.
        /// </summary>
        public IConfigurationProvider Build(IConfigurationBuilder builder)
        {
            return new SimplisticJsonConfigurationProvider(_filePath, _parser, _revitVersionProvider, _addinInformationProvider, _countryCodeMap, _fileSupport);
        }
    }
}
