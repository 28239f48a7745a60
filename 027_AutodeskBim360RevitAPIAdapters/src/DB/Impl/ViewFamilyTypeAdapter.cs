/*
 * Wraps a Revit ViewFamilyType; IsThreeDimensional is true only when its ViewFamily is
 * ThreeDimensional.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewFamilyTypeAdapter : ElementAdapterBase<ViewFamilyType>, IViewFamilyType
{
    public ViewFamilyTypeAdapter(ViewFamilyType instance) : base(instance) { }

    public bool IsThreeDimensional => Instance.ViewFamily == ViewFamily.ThreeDimensional;
}
