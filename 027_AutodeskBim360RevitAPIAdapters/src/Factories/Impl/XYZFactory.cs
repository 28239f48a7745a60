/*
 * Builds a new Revit XYZ from three coordinates and returns it wrapped as an IXYZ.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;

[ExcludeFromCodeCoverage]
public class XYZFactory : IXYZFactory
{
    public IXYZ Create( double x ,
                        double y ,
                        double z )
    {
        return new XYZAdapter( new XYZ( x, y, z ) );
    }
}
