/*
 * Generic base that wraps any Revit geometry object, so typed geometry adapters such as
 * SolidAdapter inherit the IGeometryObject contract.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class GeometryObjectAdapter<T> : RevitAdapter<T>, IGeometryObject
        where T : RevitDB.GeometryObject
    {
        public GeometryObjectAdapter(T instance) : base(instance)
        {
        }
    }
}
