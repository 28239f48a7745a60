namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("BE3B2BA2-3165-11D4-9D04-00C04F8EFDB5")]
    public interface IIpjProjectTreeCtrl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Save();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool CanClose([In, Optional, DefaultParameterValue(true)] bool bAllowCancel);
    }
}
