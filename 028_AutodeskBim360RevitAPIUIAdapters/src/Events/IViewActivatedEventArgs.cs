using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Represents a view activated event.
/// </summary>
public interface IViewActivatedEventArgs
{
    /// <summary>
    /// The current active view.
    /// </summary>
    IView CurrentActiveView { get; }

    /// <summary>
    /// Gets the containing document of the view.
    /// </summary>
    IDocument Document { get; }
}
