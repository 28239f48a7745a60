/*
 * Two regions with explicit values, so each member's number stays fixed.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared
{
    public enum Region
    {
        US = 0,
        EMEA = 1
    }
}
