using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;
using Autodesk.Extensions;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class ReferencePicker : IReferencePicker
    {
        private readonly IIssueCreatableSelectionFilter _selectionFilter;
        
        public ReferencePicker(IIssueCreatableSelectionFilter selectionFilter)
        {
            Check.IsNotNull(selectionFilter, nameof(selectionFilter));
            _selectionFilter = selectionFilter;
        }

        public IPicked3DReference Pick3DElementForCreateIssue(IUIDocument uiDocument)
        {
            Check.IsNotNull(uiDocument, nameof(uiDocument));
            Check.IsNotNull(uiDocument.Document, nameof(uiDocument));

            var document = uiDocument.Document;

            if (!uiDocument.Selection.TryPickObject(
                    ObjectType.PointOnElement, 
                    _selectionFilter, 
                    AddinResources.CreateIssuePickingStatusMessage, 
                    out var reference))
            {
                // User cancelled
                return null;
            }

            if (reference == null)
            {
                // Also a user cancel condition
                return null;
            }

            // Since we limit the target to being a model element we know we want this;
            // if null something has gone horribly wrong here (and presumably loudly as
            // an exception will be thrown)
            var element = document.GetElement(reference.ElementId) 
                          ?? throw new InvalidOperationException("Picked element identifier unexpectedly doesn't have an associated element in the picked document");
            
            // I'm not sure it's possible for a model element NOT to have a unique ID, so again if this crashes something has gone really wrong
            var guid = element.UniqueId;

            return new Picked3DReference(guid, reference.GlobalPoint.X, reference.GlobalPoint.Y, reference.GlobalPoint.Z);
        }
    }
}
