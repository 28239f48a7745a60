/*
 * One mesh triangle; get_Index returns an unsigned vertex index for a corner.
 */
using System;
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IMeshTriangle
    {
        UInt32 get_Index(Int32 idx);
    }
}
