using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    /// <summary>
    /// Helper to deal with enumerates.
    /// </summary>
    public interface IEnumConverter
    {
        ITarget Convert<TSrc, ITarget>(TSrc input)
            where TSrc : Enum
            where ITarget : Enum;
    }
}
