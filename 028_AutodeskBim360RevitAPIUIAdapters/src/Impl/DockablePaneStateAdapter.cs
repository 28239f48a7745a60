/*
 * Exposes a Revit pane's initial state through project types: dock position is translated between
 * the project and Revit enumerations in both directions by Convert, while minimum width passes
 * through unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class DockablePaneStateAdapter : RevitAdapter<Revit.UI.DockablePaneState>, IDockablePaneState
{
    public DockablePaneStateAdapter(Revit.UI.DockablePaneState instance) : base(instance)
    {
    }

    #region IDockablePaneState Members

    public DockPosition DockPosition
    {
        get { return Instance.DockPosition.Convert<Revit.UI.DockPosition, DockPosition>(); }
        set { Instance.DockPosition = value.Convert<DockPosition, Revit.UI.DockPosition>(); }
    }

    public int MinimumWidth
    {
        get { return Instance.MinimumWidth; }
        set 
        {
            // No range check is made here; the value goes straight to Revit.
            Instance.MinimumWidth = value;
        }
    }

    #endregion
}
