/*
 * Four environments with explicit values 0 to 3; Production is zero, so it is the default value.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration;

public enum KnownEnvironment
{
    Production = 0,
    Staging = 1,
    Qa = 2,
    Local = 3
}
