/*
 * The six JSON value kinds that token classification maps onto.
 */
namespace Autodesk.Extensions.Json
{
    public enum JsonDataType
    {
        Null, Boolean, Number, String, Array, Object
    }
}
