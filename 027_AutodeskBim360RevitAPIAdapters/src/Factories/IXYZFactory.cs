/*
 * Creates a point or vector adapter from three coordinates.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories;

public interface IXYZFactory
{
    IXYZ Create(double x, double y, double z);
}
