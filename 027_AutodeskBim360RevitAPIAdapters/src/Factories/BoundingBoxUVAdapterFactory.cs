/*
 * Builds a Revit UV bounding box from two corner coordinates and hands it back wrapped in its
 * adapter.
 */
using System.Diagnostics.CodeAnalysis;

using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    [ExcludeFromCodeCoverage]
    public class BoundingBoxUVAdapterFactory : IBoundingBoxUVAdapterFactory
    {
        public IBoundingBoxUV Create(double min_u, double min_v, double max_u, double max_v)
        {
            // Arguments go to Revit in order: minimum U, minimum V, maximum U, maximum V.
            var revit =
                new Autodesk.Revit.DB.BoundingBoxUV(min_u, min_v, max_u, max_v);

            return new BoundingBoxUVAdapter(revit);
        }
    }
}
