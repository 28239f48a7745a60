/*
 * View family type element, with IsThreeDimensional telling its dimensionality.
 */
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IViewFamilyType : IElement, IRevitAdapter
    {
        bool IsThreeDimensional { get; }
    }
}
