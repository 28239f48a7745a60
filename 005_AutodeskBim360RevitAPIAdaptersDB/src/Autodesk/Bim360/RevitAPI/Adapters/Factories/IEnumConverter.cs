/*
 * Converts between two enum types; both type parameters are constrained to System.Enum.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    public interface IEnumConverter
    {
        ITarget Convert<TSrc, ITarget>(TSrc input)
            where TSrc : Enum
            where ITarget : Enum;
    }
}
