/*
 * Exposes a Revit dockable pane through IDockablePane; hiding, showing and the shown-state query
 * each forward straight to the wrapped pane with no added logic.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class DockablePaneAdapter : RevitAdapter<Revit.UI.DockablePane>, IDockablePane
{
    public DockablePaneAdapter(Revit.UI.DockablePane instance) : base(instance)
    {
    }

    #region IDockablePane Members

    public void Hide()
    {
        Instance.Hide();
    }

    public bool IsShown()
    {
        return Instance.IsShown();
    }

    public void Show()
    {
        Instance.Show();
    }

    #endregion
}
