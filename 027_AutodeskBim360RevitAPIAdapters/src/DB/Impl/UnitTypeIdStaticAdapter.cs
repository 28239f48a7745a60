/*
 * Exposes a fixed set of Revit length unit ids, each as a ForgeTypeIdAdapter. Every property read
 * wraps the matching Revit UnitTypeId static in a new adapter. Because of that, two reads of the
 * same property are different objects, so compare results with NameEquals or TypeId rather than by
 * reference.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class UnitTypeIdStaticAdapter : IUnitTypeIdStatic
    {
        public IForgeTypeId Feet => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.Feet);

        public IForgeTypeId FeetFractionalInches => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.FeetFractionalInches);

        public IForgeTypeId Inches => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.Inches);

        public IForgeTypeId FractionalInches => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.FractionalInches);

        public IForgeTypeId Meters => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.Meters);

        public IForgeTypeId Decimeters => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.Decimeters);

        public IForgeTypeId Centimeters => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.Centimeters);

        public IForgeTypeId Millimeters => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.Millimeters);

        public IForgeTypeId MetersCentimeters => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.MetersCentimeters);

        public IForgeTypeId UsSurveyFeet => new ForgeTypeIdAdapter(RevitDB.UnitTypeId.UsSurveyFeet);
    }
}
