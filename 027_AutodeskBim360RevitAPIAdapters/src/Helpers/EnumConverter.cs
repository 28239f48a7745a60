/*
 * Maps a value of one enum type to another by member name, so both enums must share names even
 * when their numbers differ.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.Helpers
{
    public static class EnumConverter
    {
        public static TRet Convert<TSrc, TRet>(this TSrc input) where TSrc : Enum where TRet : Enum
        {
            // GetName returns null for values with no defined member, such as undefined numbers or
            // unnamed flag combinations, which then throw.
            string? name = Enum.GetName(typeof(TSrc), (object)input);
            if (name == null)
            {
                throw new ArgumentException($"The value {input} is not a valid value of the enumeration {typeof(TSrc)}.");
            }
            // Enum.Parse throws ArgumentException if the target enum has no member with this name.
            return (TRet)Enum.Parse(typeof(TRet), name);
        }
    }
}
