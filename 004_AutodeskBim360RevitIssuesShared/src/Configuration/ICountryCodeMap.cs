using System.Globalization;

namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
    /// <summary>
    /// Maps culture info codes to country codes.
    /// </summary>
    public interface ICountryCodeMap
    {
        /// <summary>
        /// Gets the culture code for a specific culture
        /// </summary>
        /// <param name="cultureInfo">The culture info for which to get the country code</param>
        /// <returns>The country code for the given culture, or the default country code if the specific culture is not found</returns>
        string ToCountryCode(CultureInfo cultureInfo);
    }
}
