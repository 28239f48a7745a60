/*
 * Unit settings adapter that returns format options for a given type id.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IUnits : IRevitAdapter
    {
        IFormatOptions GetFormatOptions( IForgeTypeId unitType );
    }
}
