/*
 * Triangle mesh: get_Triangle takes a triangle number below NumTriangles, and each triangle's
 * indices point into Vertices.
 */
using System;
using System.Collections.Generic;
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IMesh
    {
        int NumTriangles { get; }
        IList<IXYZ> Vertices { get; }
        
        IMeshTriangle get_Triangle(Int32 i);

    }
}
