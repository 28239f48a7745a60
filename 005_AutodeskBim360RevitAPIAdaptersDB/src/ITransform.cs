/*
 * Transform exposing its three basis vectors as IXYZ values.
 */
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface ITransform : IRevitAdapter
    {
        IXYZ BasisX { get; }
        IXYZ BasisY { get; }
        IXYZ BasisZ { get; }
    }
}
