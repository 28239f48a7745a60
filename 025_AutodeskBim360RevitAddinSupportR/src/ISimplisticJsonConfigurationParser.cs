/*
 * Declares parsing a JSON stream into a flat dictionary of nullable string values.
 */
using Microsoft.Extensions.Configuration;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

public interface ISimplisticJsonConfigurationParser
{
    IDictionary<string, string?> ParseJson(Stream stream);
}
