using System;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Represents external event interface.
/// </summary>
public interface IExternalEvent : IRevitAdapter, IDisposable
{
    /// <summary>
    /// Makes a request of the ExternalEvent object.
    /// </summary>
    /// <returns>Returns an enumerated value that indicates whether the request has been accepted.</returns>
    ExternalEventRequest Raise();
}
