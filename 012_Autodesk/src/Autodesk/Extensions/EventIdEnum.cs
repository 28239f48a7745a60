/*
 * Static entry point for event IDs and names of an enum, backed by one helper per enum type, built
 * by the static constructor.
 */
namespace Autodesk.Extensions
{
    public static class EventIdEnum<TEnum> where TEnum : struct
    {
        private static readonly EventIdEnumHelper<TEnum> Helper;

        static EventIdEnum()
        {
            Helper = new EventIdEnumHelper<TEnum>();
        }

        public static int GetId(TEnum value)
        {
            return Helper.GetId(value);
        }

        public static string GetName(TEnum value)
        {
            // Throws when the value carries no attribute of EventIdAttribute type or a subclass.
            return Helper.ToString<EventIdAttribute>(value, true);
        }
    }
}
