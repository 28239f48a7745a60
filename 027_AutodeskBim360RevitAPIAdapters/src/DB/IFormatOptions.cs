/*
 * Format options for a unit type, reporting which unit type id they use.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IFormatOptions
    {
        IForgeTypeId GetUnitTypeId();
    }
}
