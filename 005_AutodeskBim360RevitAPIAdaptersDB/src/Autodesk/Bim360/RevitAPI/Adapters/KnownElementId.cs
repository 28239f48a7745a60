/*
 * Named element ids for CreateElementId; Invalid is its only member.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters
{
    public enum KnownElementId
    {
        Invalid
    }
}
