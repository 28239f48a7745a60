/*
 * Converts one enum to another by member name. An unnamed value, or a name missing from the target
 * enum, throws.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    public class EnumConverter : IEnumConverter
    {
        public TRet Convert<TSrc, TRet>(TSrc input) where TSrc : Enum where TRet : Enum
        {
            var varName = Enum.GetName(typeof(TSrc), input);
            var revitEnum = (TRet) Enum.Parse(typeof(TRet), varName);
            return revitEnum;
        }
    }
}
