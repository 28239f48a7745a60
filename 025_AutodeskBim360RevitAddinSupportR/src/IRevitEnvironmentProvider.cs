/*
 * Contract giving the current Revit environment value and an IsFedRamp flag.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitEnvironmentProvider
    {
        RevitEnvironment Current { get; }
        bool IsFedRamp { get;  }
    }
}
