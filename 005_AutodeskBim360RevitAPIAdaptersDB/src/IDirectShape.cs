/*
 * Wraps a direct-shape element; AppendShape appends a list of geometry objects to it.
 */
using System.Collections.Generic;
using Revit = Autodesk.Revit.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IDirectShape : IRevitAdapter
    {
        void AppendShape(IList<IGeometryObject> geometryObjects);
    }
}
