/*
 * Supplies Revit's metric, imperial and US survey length unit type ids through an interface
 * instance. They share the IForgeTypeId type returned by IFormatOptions.GetUnitTypeId, so they can
 * be compared with it.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IUnitTypeIdStatic
    {
        IForgeTypeId Centimeters { get; }
        IForgeTypeId Decimeters { get; }
        IForgeTypeId Feet { get; }
        IForgeTypeId FeetFractionalInches { get; }
        IForgeTypeId FractionalInches { get; }
        IForgeTypeId Inches { get; }
        IForgeTypeId Meters { get; }
        IForgeTypeId MetersCentimeters { get; }
        IForgeTypeId Millimeters { get; }
        IForgeTypeId UsSurveyFeet { get; }
    }
}
