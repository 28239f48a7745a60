using System.Collections.Generic;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Provides access to the UIDocument class.
/// </summary>
public interface IUIDocument : IRevitAdapter
{
    /// <summary>
    /// The active document view in this UI document.
    /// </summary>
    IView ActiveView { get; set; }

    /// <summary>
    /// Autodesk.Revit.DB.Document object that is currently active.
    /// </summary>
    IDocument Document { get; }
    
    /// <summary>
    /// The active selection of this UI document.
    /// </summary>
    ISelection Selection { get; }

    /// <summary>
    /// Returns the open UI views associated with the document.
    /// </summary>
    /// <returns>A list containing the open UI views associated with the document.</returns>
    IList<IUIView> GetOpenUIViews();

    /// <summary>
    /// Regenerates the active document, updating any parameter changes or family changes to the model.
    /// </summary>
    void RefreshActiveView();

    /// <summary>
    /// Opens the specified document view.
    /// </summary>
    /// <param name="view">The document view to open.</param>
    void RequestViewChange(IView view);

    /// <summary>
    /// Regenerates all open views, updating any view-specific changes.
    /// </summary>
    void UpdateAllOpenViews();
    
    /// <summary>
    /// Indicates whether the object is still valid.
    /// </summary>
    bool IsValidObject { get; }
}
