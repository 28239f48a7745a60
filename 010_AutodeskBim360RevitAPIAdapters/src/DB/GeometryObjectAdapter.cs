/*
 * Generic base that gives any Revit GeometryObject subtype an IGeometryObject wrapper;
 * SolidAdapter builds on it.
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class GeometryObjectAdapter<T> : RevitAdapter<T>, IGeometryObject where T : GeometryObject
    {
        public GeometryObjectAdapter(T instance) : base(instance)
        {
        }
    }
}
