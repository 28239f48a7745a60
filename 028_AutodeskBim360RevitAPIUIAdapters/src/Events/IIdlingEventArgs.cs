namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Represents the event raised when the host application is idle.
/// </summary>
public interface IIdlingEventArgs : IRevitAdapter
{
}
