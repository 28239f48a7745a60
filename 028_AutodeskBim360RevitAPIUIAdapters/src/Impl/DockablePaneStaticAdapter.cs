/*
 * Offers Revit's static pane existence check as an instance method behind IDockablePaneStatic,
 * rejecting a null id and unwrapping it to its Revit form first.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Revit.UI;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class DockablePaneStaticAdapter : IDockablePaneStatic
{
    #region IDockablePaneStatic Members

    public bool PaneExists(IDockablePaneId id)
    {
        id = id ?? throw new ArgumentNullException(nameof(id));
        return DockablePane.PaneExists(id.ToRevit<DockablePaneId>());
    }

    #endregion
}
