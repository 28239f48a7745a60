/*
 * Gives every view adapter the members they share, for any Revit View subtype. Each read of a
 * geometry property wraps the Revit value in a new adapter. The VIEW_PHASE helpers look up the
 * parameter on every call, and when it is absent they throw InvalidOperationException with the
 * view id.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewAdapterBase<TRevit> : ElementAdapterBase<TRevit>, IView
    where TRevit : View
{
    public ViewAdapterBase(TRevit instance) : base(instance) {}
    

    /// <summary>
    /// Origin, directions and outline build a new adapter on each read, not a cached one.
    /// </summary>
    public IXYZ Origin => new XYZAdapter(Instance.Origin);

    public IBoundingBoxUV Outline => new BoundingBoxUVAdapter(Instance.Outline);

    public IXYZ RightDirection => new XYZAdapter(Instance.RightDirection);

    public int Scale
    {
        get => Instance.Scale;
        set => Instance.Scale = value;
    }

    public IXYZ UpDirection => new XYZAdapter(Instance.UpDirection);

    public IXYZ ViewDirection => new XYZAdapter(Instance.ViewDirection);

    public IBoundingBoxXYZ CropBox
    {
        get => new BoundingBoxXYZAdapter(Instance.CropBox);
        // A null box reaches Revit as null and is not converted.
        set => Instance.CropBox = value?.ToRevit<BoundingBoxXYZ>();
    }


    public bool HasParameterViewPhase()
    {
        // True only when the view has a VIEW_PHASE parameter; test it first to avoid the exception
        // the getter and setter throw.
        return (Instance as Element)?.get_Parameter(BuiltInParameter.VIEW_PHASE) != null;
    }


    public IElementId GetParameterViewPhase()
    {
        var parameter = (Instance as Element)?.get_Parameter(BuiltInParameter.VIEW_PHASE);
        if (parameter == null)
            throw new InvalidOperationException(
                "VIEW_PHASE parameter does not exist on View Id " + Instance.Id);
        // The parameter's value is read as an ElementId and wrapped in a new ElementIdAdapter.
        return new ElementIdAdapter(parameter.AsElementId());
    }


    public void SetParameterViewPhase(IElementId phaseId)
    {
        // phaseId is checked before the parameter is looked up.
        Check.IsNotNull(phaseId, nameof(phaseId));
        var parameter = (Instance as Element)?.get_Parameter(BuiltInParameter.VIEW_PHASE);
        if (parameter == null)
            throw new InvalidOperationException(
                "VIEW_PHASE parameter does not exist on View Id " + Instance.Id);
        parameter.Set(phaseId.ToRevit<ElementId>());
    }
}
