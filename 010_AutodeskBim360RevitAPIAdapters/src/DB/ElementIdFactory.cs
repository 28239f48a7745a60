/*
 * Builds IElementId values from integers by wrapping new Revit ElementIds. CreateAll maps each id
 * through Create in order, so duplicate ids give separate adapters.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ElementIdFactory : IElementIdFactory
    {
        public IElementId Create(int id)
        {
            return new ElementIdAdapter(new ElementId(id));
        }

        public IList<IElementId> CreateAll(params int[] ids)
        {
            return ids.Select(Create).ToList();
        }
    }
}
