/*
 * Declares the COM dispatch interface the view model uses to read the active project's design data
 * path.
 */
namespace InventorApprentice
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;

    /// <summary>
    /// IDispatch binding means calls go through the listed DispId rather than a vtable slot.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("9A14B139-7101-40B1-BD92-B3F9870DC7F0"), DefaultMember("Type")]
    public interface DesignProject
    {
        /// <summary>
        /// Marshaled as a BSTR in both directions.
        /// </summary>
        string DesignDataPath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x0300B90A)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x0300B90A)] set; }
    }
}
