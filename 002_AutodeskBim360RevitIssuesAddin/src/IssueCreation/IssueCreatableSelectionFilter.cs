using System;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class IssueCreatableSelectionFilter : IIssueCreatableSelectionFilter
    {
        public bool AllowElement(IElement elem)
        {
            if (elem == null)
                throw new ArgumentNullException(nameof(elem));

            if (elem is IRevitLinkInstance)
                return false;

            // This transitively additionally guards against picking some view family types in our document
            if (!elem.HasPhases())
                return false;

            // Limit on 3D views for now -- this may change in the future
            IView activeView = elem.Document.ActiveView;
            if (!(activeView is IView3D)) return false;

            string activeDocPath = elem.Document.PathName;

            // Limit on RVT documents for now -- this may change in the future
            // And specifically IFC RVTs are a no-go
            return 
                activeDocPath.EndsWith(".rvt", StringComparison.InvariantCultureIgnoreCase)
                && !activeDocPath.EndsWith(".ifc.rvt", StringComparison.InvariantCultureIgnoreCase);
        }

        public bool AllowReference(IReference reference, IXYZ position)
        {
            return true;
        }
    }
}
