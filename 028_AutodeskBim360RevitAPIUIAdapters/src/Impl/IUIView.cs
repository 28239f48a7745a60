using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

/// <summary>
/// Provides access to the UIView class.
/// </summary>
public interface IUIView : IRevitAdapter
{
    /// <summary>
    /// The ID of the View that is displayed in this UIView.
    /// </summary>
    IElementId ViewId { get; }
    
    /// <summary>
    /// Provides the window rectangle in the UI associated with this view.
    /// </summary>
    /// <returns>The window rectangle in the UI associated with this view.</returns>
    IRectangle GetWindowRectangle();
    
    /// <summary>
    /// Provides the coordinates of the two screen points that represent the active view area.
    /// </summary>
    /// <returns>The coordinates of the two screen points that represent the active view area.</returns>
    IList<IXYZ> GetZoomCorners();

    /// <summary>
    /// Zooms and centers a rectangular area to fill the active graphics window.
    /// </summary>
    /// <param name="viewCorner1">The first corner of the area to be viewed in XYZ (feet) coordinates.</param>
    /// <param name="viewCorner2">The second corner of the area to be viewed in XYZ (feet) coordinates.</param>
    void ZoomAndCenterRectangle(IXYZ viewCorner1, IXYZ viewCorner2);
    
    /// <summary>
    /// Indicates whether the object is still valid.
    /// </summary>
    bool IsValidObject { get; }
}
