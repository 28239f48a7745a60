/*
 * Wraps a Revit UI document so callers can read and change its active view, document, selection
 * and open views through adapter interfaces. Views come from the injected view factory, while the
 * document, selection and UI views are wrapped in new adapters on every access.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection.Impl;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

/// <summary>
/// Provides access to the UIDocument class.
/// </summary>
[ExcludeFromCodeCoverage]
public class UIDocumentAdapter(Revit.UI.UIDocument instance, IViewFactory viewFactory) : RevitAdapter<Revit.UI.UIDocument>(instance), IUIDocument
{
    private readonly IViewFactory _viewFactory = viewFactory;

    /// <inheritdoc/>
    public IView ActiveView
    {
        // Returns null when Revit has no active view; otherwise the factory builds the view
        // adapter.
        get => Instance.ActiveView is { } view ? _viewFactory.Create(view) : null;
        // Assigning null sends null to Revit instead of trying to unwrap a missing adapter.
        set => Instance.ActiveView = value?.ToRevit<Revit.DB.View>();
    }

    /// <inheritdoc/>
    public IDocument Document => Instance.Document is not null ? new DocumentAdapter(Instance.Document) : null;

    /// <inheritdoc/>
    public ISelection Selection => new SelectionAdapter(Instance.Selection);

    /// <inheritdoc />
    public IList<IUIView> GetOpenUIViews() => [.. Instance.GetOpenUIViews().Select(x => new UIViewAdapter(x))];

    /// <inheritdoc/>
    public void RefreshActiveView() => Instance.RefreshActiveView();

    /// <inheritdoc/>
    public void RequestViewChange(IView view)
    {
        // Guards against a null view, which would otherwise fail when it is unwrapped on the next
        // line.
        Check.IsNotNull(view, nameof(view));
        Instance.RequestViewChange(view.ToRevit<Revit.DB.View>());
    }

    /// <inheritdoc/>
    public void UpdateAllOpenViews() => Instance.UpdateAllOpenViews();
    
    /// <inheritdoc/>
    public bool IsValidObject => Instance.IsValidObject;
}
