namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Contains the data needed for the IExternalServer to display help on any element in an IUIApplication.
/// </summary>
public interface IContextualHelp : IRevitAdapter
{
    /// <summary>
    /// Launches the contextual help system.
    /// </summary>
    void Launch();
}
