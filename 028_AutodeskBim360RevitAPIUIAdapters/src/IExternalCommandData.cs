namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Provides access to the UIApplication.
/// </summary>
public interface IExternalCommandData : IRevitAdapter
{
    /// <summary>
    /// The application that controls the lifetime of the Revit.
    /// </summary>
    IUIApplication Application { get; }
}
