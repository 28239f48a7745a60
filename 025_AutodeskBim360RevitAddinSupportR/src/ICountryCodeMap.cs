/*
 * Contract exposing one country-code string used for Revit help.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface ICountryCodeMap
    {
        string RevitHelpCountryCode { get; }
    }
}
