/*
 * Lower and upper decimal tolerance bounds plus a flag for imperial units.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence;

public class ToleranceSettings
{
    public bool ImperialUnits { get; set; }

    public decimal Lower { get; set; }

    public decimal Upper { get; set; }
}
