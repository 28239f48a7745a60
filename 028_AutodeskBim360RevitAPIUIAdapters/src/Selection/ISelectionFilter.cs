using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Selection;

/// <summary>
/// Provides filtering for elements that are selectable.
/// </summary>
public interface ISelectionFilter
{
    /// <summary>
    /// Allows an element to be selected.
    /// </summary>
    /// <param name="elem">The element.</param>
    /// <returns>Indicates whether the user can select the element.</returns>
    bool AllowElement(IElement elem);

    /// <summary>
    /// Allows a face or edge of an element to be selected.
    /// </summary>
    /// <param name="reference">The reference to be checked for selection.</param>
    /// <param name="position">The 3D position of the mouse.</param>
    /// <returns>Indicates whether the user can select the Reference + XYZ combo.</returns>
    bool AllowReference(IReference reference, IXYZ position);
}
