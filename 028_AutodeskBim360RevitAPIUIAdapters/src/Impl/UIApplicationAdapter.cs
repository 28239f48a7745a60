/*
 * Wraps the Revit UI application for project code, keeping a view factory that it hands to each UI
 * document adapter it creates. The document and application properties build a fresh adapter on
 * every read, so two reads return different objects.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices;
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class UIApplicationAdapter : RevitAdapter<Revit.UI.UIApplication>, IUIApplication
{
    private readonly IViewFactory _viewFactory;

    public UIApplicationAdapter(Revit.UI.UIApplication instance, IViewFactory viewFactory) : base(instance)
    {
        _viewFactory = viewFactory;
    }

    #region IUIApplication Members

    /// <summary>
    /// If Revit reports no active UI document the result is null instead of an adapter.
    /// </summary>
    public IUIDocument? ActiveUIDocument
        => Instance.ActiveUIDocument == null ? null : new UIDocumentAdapter(Instance.ActiveUIDocument, _viewFactory);

    public IApplication Application => new ApplicationAdapter(Instance.Application);

    public IntPtr MainWindowHandle { get { return Instance.MainWindowHandle; } }

    public IDockablePane GetDockablePane(IDockablePaneId id)
    {
        // A null id is rejected before it is unwrapped to a Revit pane id.
        if (id == null) throw new ArgumentNullException(nameof(id));
        return new DockablePaneAdapter(Instance.GetDockablePane(id.ToRevit<Revit.UI.DockablePaneId>()));
    }

    public bool IsValidObject { get { return Instance.IsValidObject; } }

    #endregion
}
