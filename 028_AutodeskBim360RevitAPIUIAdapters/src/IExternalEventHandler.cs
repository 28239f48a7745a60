namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Represents an external event handler interface.
/// </summary>
public interface IExternalEventHandler
{
    /// <summary>
    /// The system executes the method that performs the action desired by the developer.
    /// </summary>
    /// <param name="app">A Revit application wrapper.</param>
    void Execute(IUIApplication app);

    /// <summary>
    /// Gets the name describing the implementation.
    /// </summary>
    /// <returns>Returns a string name.</returns>
    string GetName();
}
