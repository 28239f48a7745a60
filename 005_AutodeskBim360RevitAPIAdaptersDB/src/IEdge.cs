/*
 * Edge geometry; Tessellate returns its points as an IXYZ list.
 */
using System.Collections.Generic;
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IEdge : IGeometryObject, IRevitAdapter
    {
        IList<IXYZ> Tessellate();
    }
}
