/*
 * Builds a 2D UV bounding box from minimum and maximum u and v coordinates.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories;

public interface IBoundingBoxUVAdapterFactory
{
    IBoundingBoxUV Create(double min_u, double min_v, double max_u, double max_v);
}
