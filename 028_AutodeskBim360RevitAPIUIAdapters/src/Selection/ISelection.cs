using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Selection;

/// <summary>
/// Represents the active selection of a UIDocument in Autodesk Revit.
/// </summary>
public interface ISelection
{
    /// <summary>
    /// Makes the specified elements the current selected elements in the Revit user interface.
    /// </summary>
    /// <param name="elementIds">The id's of the elements to select.</param>
    void SetElementIds(ICollection<IElementId> elementIds);

    /// <summary>
    /// Allows the user to select an element, which is then available for use in the external application. The selectable elements are filtered by the selection filter supplied.
    /// </summary>
    /// <param name="objectType">The type of object to be referenced (entire element, edge, mesh, etc.).</param>
    /// <param name="selectionFilter">A filter to exclude unwanted elements from being picked/selected. If null, no filter will be used.</param>
    /// <param name="statusPrompt">The status prompt to be displayed at the status bar while in this method.</param>
    /// <returns>A Reference to the picked object.</returns>
    IReference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt);

    /// <summary>
    /// Allows the user to select an element, which is then available for use in the external application.
    /// </summary>
    /// <param name="objectType">The type of object to be referenced (entire element, edge, mesh, etc.).</param>
    /// <param name="statusPrompt">The status prompt to be displayed at the status bar while in this method.</param>
    /// <returns>A Reference to the picked object.</returns>
    IReference PickObject(ObjectType objectType, string statusPrompt);

    /// <summary>
    /// Allows the user to select an element, which is then available for use in the external application.
    /// The selectable elements are filtered by the selection filter supplied.
    /// </summary>
    /// <param name="objectType">The type of object to be referenced (entire element, edge, mesh, etc.).</param>
    /// <param name="selectionFilter">A filter to exclude unwanted elements from being picked/selected.
    ///                               If null, no filter will be used.</param>
    /// <param name="statusPrompt">The status prompt to be displayed at the status bar while in this method.</param>
    /// <param name="reference">A Reference to the picked object.</param>
    /// <returns>Success if status is RevitApi.PickResult.Pick.</returns>
    bool TryPickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt, out IReference reference);
    
    /// <summary>
    /// Allows the user to select an element, which is then available for use in the external application.
    /// </summary>
    /// <param name="objectType">The type of object to be referenced (entire element, edge, mesh, etc.).</param>
    /// <param name="statusPrompt">The status prompt to be displayed at the status bar while in this method.</param>
    /// <param name="reference">A Reference to the picked object.</param>
    /// <returns>Success if status is RevitApi.PickResult.Pick.</returns>
    bool TryPickObject(ObjectType objectType, string statusPrompt, out IReference reference);
}
