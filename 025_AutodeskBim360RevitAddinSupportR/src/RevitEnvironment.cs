/*
 * Lists the two Revit environments a value can select: Staging or Production.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

public enum RevitEnvironment
{
    Staging,
    Production
}
