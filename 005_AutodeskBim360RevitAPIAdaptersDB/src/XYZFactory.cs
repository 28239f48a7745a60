/*
 * Creates an IXYZ from three coordinates by wrapping a new Revit XYZ.
 */
#nullable enable

namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

public class XYZFactory : IXYZFactory
{
    public IXYZ Create(double x, double y, double z)
    {
        return new XYZAdapter(new Revit.DB.XYZ(x, y, z));
    }
}
