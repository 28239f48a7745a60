using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Provides access to the ViewActivatingEventArgs class.
/// </summary>
[ExcludeFromCodeCoverage]
public class ViewActivatingEventArgsAdapter(IDocument document) : IViewActivatingEventArgs
{
    /// <summary>
    /// Gets the containing document of the view.
    /// </summary>
    public IDocument Document { get; } = document;
}
