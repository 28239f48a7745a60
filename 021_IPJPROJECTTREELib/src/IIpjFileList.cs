/*
 * Declares the managed side of a COM dual interface for a list of IpjFile objects. It covers
 * setting the list up from a folder, creating, appending, finding, indexing, removing, checking
 * and browsing for files, plus default shortcuts and message text. Every member is an InternalCall
 * stub, so the runtime passes each call to the underlying COM object, with strings marshalled as
 * BSTRs and objects as interface pointers.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the COM interface identifier. With ComImport, the order of the members
    /// fixes the vtable slots, so reordering them breaks early-bound calls. FDual lets callers bind
    /// through the vtable or by DispId through IDispatch.
    /// </summary>
    [ComImport, Guid("D8A7B008-5B0E-11D4-9D34-00C04F8EFDB5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IIpjFileList
    {
        /// <summary>
        /// bstrFolder is optional, so callers may omit it and the declared default is sent instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Init([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string bstrFolder);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IpjFile CreateNewFile([In, MarshalAs(UnmanagedType.Interface)] IpjFile pBaseFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IpjFile AppendFile([In, MarshalAs(UnmanagedType.BStr)] string bstrPathName, [In, MarshalAs(UnmanagedType.BStr)] string bstrShortcut);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IpjFile FindFile([In, MarshalAs(UnmanagedType.BStr)] string bstrPathName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IpjFile GetFileAt([In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void RemoveFile([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultShortcut([In, MarshalAs(UnmanagedType.BStr)] string bstrProjectName);
        /// <summary>
        /// The window handle travels as a plain int, so callers holding an IntPtr must narrow it
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IpjFile BrowseForFile([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrDefaultLocation, [In, MarshalAs(UnmanagedType.BStr)] string bstrDefaultFile);
        /// <summary>
        /// Reading CurrentInventorFile returns an IpjFile object, but writing it goes through
        /// set_CurrentInventorFile under the same DispId 12 and takes a string.
        /// </summary>
        [DispId(12)]
        IpjFile CurrentInventorFile { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void set_CurrentInventorFile([In, MarshalAs(UnmanagedType.BStr)] string pFile);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool IsFileIncluded([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);
        /// <summary>
        /// which is typed with the type library's IpjFileListMessages alias, and the result comes
        /// back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(14)]
        string GetFileListMessage([In, ComAliasName("IPJPROJECTTREELib.IpjFileListMessages")] IpjFileListMessages which);
    }
}
