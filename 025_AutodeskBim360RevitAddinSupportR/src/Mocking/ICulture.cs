/*
 * Exposes the current culture and UI culture through an interface, so callers can supply
 * substitutes.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

using System.Globalization;

// ReSharper disable once InconsistentNaming
public interface ICulture
{
    CultureInfo CurrentCulture { get; }
    CultureInfo CurrentUICulture { get; }
}
