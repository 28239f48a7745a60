/*
 * Drives Revit's interactive element selection through project types. Object types are converted
 * from the project enumeration to Revit's, a given filter is wrapped in SelectionFilterAdapterIn
 * so Revit consults the project filter while picking, and the picked Revit reference is returned
 * in a ReferenceAdapter. The Try variants call the matching PickObject and turn a user cancel into
 * false instead of an exception.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using RevitOperationCanceledException = Autodesk.Revit.Exceptions.OperationCanceledException;
using IRevitElementId = Autodesk.Revit.DB.ElementId;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Selection.Impl;

[ExcludeFromCodeCoverage]
public class SelectionAdapter : RevitAdapter<Revit.UI.Selection.Selection>, ISelection
{
    public SelectionAdapter(Revit.UI.Selection.Selection instance) : base(instance)
    {
    }

    #region ISelection Members

    public void SetElementIds(ICollection<IElementId> elementIds)
    {
        // Project ids are converted to a Revit id collection, which then replaces the current
        // selection.
        var vElementIds = elementIds.ToRevit<IElementId, IRevitElementId>();

        Instance.SetElementIds(vElementIds);
    }

    public IReference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
    {
        var revitObject = objectType.Convert<ObjectType, Revit.UI.Selection.ObjectType>();
        var filter      = new SelectionFilterAdapterIn(selectionFilter);

        var reference = Instance.PickObject(revitObject, filter, statusPrompt);
        return new ReferenceAdapter(reference);
    }

    public IReference PickObject(ObjectType objectType, string statusPrompt)
    {
        var revitObject = objectType.Convert<ObjectType, Revit.UI.Selection.ObjectType>();

        var reference = Instance.PickObject(revitObject, statusPrompt);
        return new ReferenceAdapter(reference);
    }

    public bool TryPickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt,
        out IReference reference)
    {
        // Set first so the out value is null when the pick is cancelled.
        reference = null;

        try
        {
            reference = PickObject(objectType, selectionFilter, statusPrompt);

            return true;
        }
        catch (RevitOperationCanceledException)
        {
            // Only Revit's cancel exception is caught, such as when the user presses Escape; any
            // other failure propagates to the caller.
            return false;
        }
    }

    public bool TryPickObject(ObjectType objectType, string statusPrompt, out IReference reference)
    {
        reference = null;

        try
        {
            reference = PickObject(objectType, statusPrompt);

            return true;
        }
        catch (RevitOperationCanceledException)
        {
            // Same rule as the filtered overload: a cancel gives false with a null reference.
            return false;
        }
    }

    #endregion
}
