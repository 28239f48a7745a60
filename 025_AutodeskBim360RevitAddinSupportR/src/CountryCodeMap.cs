using System.Globalization;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Maps the user interface culture to the three-letter language code of the host's help (for example ENU, DEU, JPN).
/// </summary>
internal class CountryCodeMap : ICountryCodeMap
{
    private const string DefaultCountryCode = "ENU";

    private readonly ICulture _culture;

    public CountryCodeMap(ICulture culture)
    {
        Check.IsNotNull(culture, nameof(culture));
        _culture = culture;
    }

    public string RevitHelpCountryCode
    {
        get
        {
            var culture = _culture.CurrentUICulture;
            return culture.Equals(CultureInfo.InvariantCulture) ? DefaultCountryCode : culture.ThreeLetterWindowsLanguageName;
        }
    }
}
