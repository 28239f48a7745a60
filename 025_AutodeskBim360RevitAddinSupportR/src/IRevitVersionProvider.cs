namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Returns the Revit version this plugin is installed into. 
/// </summary>
public interface IRevitVersionProvider
{
    /// <summary>
    /// "2023" or "2024"
    /// </summary>
    string RevitYear { get; }
}
