/*
 * Enum string attribute that the non-generic enum string converter recognizes.
 */
namespace Autodesk.Extensions.Json
{
    public class JsonEnumStringAttribute : EnumStringValueAttribute
    {
        public JsonEnumStringAttribute(string value)
            : base(value)
        {
        }
    }
}
