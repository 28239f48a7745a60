/*
 * Decides which elements the create-issue pick accepts: a linked model instance is rejected, and
 * any other element passes only when its document path ends in .rvt but not in .ifc.rvt.
 */
using System;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.PickObject
{
    /// <summary>
    /// Represents the rules of an issue-creatable element selection filter layer.
    /// </summary>
    public class IssueCreatableSelectionFilter: ISelectionFilter
    {

        /// <inheritdoc />
        public bool AllowElement(IElement elem)
        {
            if (elem == null)
                throw new ArgumentNullException(nameof(elem));
            

            // no link models
            if (elem is IRevitLinkInstance) 
                return false;

            // No .IFC.RVT models
            string title = elem.Document.PathName;
            // Both checks ignore case, so a path ending in Model.RVT passes while one ending in
            // Model.IFC.rvt or in .ifc fails.
            if (
                title.EndsWith(
                    ".rvt",
                    StringComparison.InvariantCultureIgnoreCase) &&
                !title.EndsWith(
                    ".ifc.rvt",
                    StringComparison.InvariantCultureIgnoreCase))
                return true;

            return false;
        }

        /// <inheritdoc />
        public bool AllowReference(IReference reference, IXYZ position)
        {
            // Every reference and position is accepted, so the filtering happens only in
            // AllowElement.
            return true;
        }
    }
}
