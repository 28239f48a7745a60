using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Represents a view activating event.
/// </summary>
public interface IViewActivatingEventArgs
{
    /// <summary>
    /// Gets the containing document of the view.
    /// </summary>
    IDocument Document { get; }
}
