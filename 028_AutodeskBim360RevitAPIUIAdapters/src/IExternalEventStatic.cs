namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Provides static methods to create instance of external event.
/// </summary>
public interface IExternalEventStatic
{
    /// <summary>
    /// Creates a new ExternalEvent object based on an IExternalEventHandler object.
    /// </summary>
    /// <param name="handler">The event handler.</param>
    /// <returns>The created external event.</returns>
    IExternalEvent Create(IExternalEventHandler handler);
}
