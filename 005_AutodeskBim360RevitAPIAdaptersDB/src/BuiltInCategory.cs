/*
 * Category values for CreateElementId; OST_GenericModel is the only member.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public enum BuiltInCategory
    {
        OST_GenericModel,
    }
}
