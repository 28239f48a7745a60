using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Provides access to the ViewActivatedEventArgs class.
/// </summary>
[ExcludeFromCodeCoverage]
public class ViewActivatedEventArgsAdapter(IView currentActiveView, IDocument document) : IViewActivatedEventArgs
{
    /// <summary>
    /// The current active view.
    /// </summary>
    public IView CurrentActiveView { get; } = currentActiveView;

    /// <summary>
    /// Gets the containing document of the view.
    /// </summary>
    public IDocument Document { get; } = document;
}
