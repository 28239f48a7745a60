/*
 * Wraps a Revit UI view: it turns its view id, window rectangle and zoom corners into adapters,
 * and it unwraps adapter points when zooming.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

/// <summary>
/// Provides access to the UIView class.
/// </summary>
[ExcludeFromCodeCoverage]
public class UIViewAdapter(Revit.UI.UIView instance) : RevitAdapter<Revit.UI.UIView>(instance), IUIView
{
    /// <inheritdoc/>
    public IElementId ViewId => new ElementIdAdapter(Instance.ViewId);

    /// <inheritdoc/>
    public IRectangle GetWindowRectangle() => new RectangleAdapter(Instance.GetWindowRectangle());

    /// <inheritdoc/>
    public IList<IXYZ> GetZoomCorners() => Instance.GetZoomCorners().ToAdapter();

    /// <inheritdoc/>
    public void ZoomAndCenterRectangle(IXYZ viewCorner1, IXYZ viewCorner2)
    {
        // Both corners are checked up front, so a null argument throws ArgumentNullException
        // instead of failing during unwrapping.
        ArgumentNullException.ThrowIfNull(viewCorner1);
        ArgumentNullException.ThrowIfNull(viewCorner2);

        // Both corners are unwrapped to Revit points and forwarded in argument order, with no
        // reordering or normalizing here.
        Instance.ZoomAndCenterRectangle(viewCorner1.ToRevit<Revit.DB.XYZ>(), viewCorner2.ToRevit<Revit.DB.XYZ>());
    }
    
    /// <inheritdoc/>
    public bool IsValidObject => Instance.IsValidObject;
}
