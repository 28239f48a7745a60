/*
 * Declares the managed side of a COM dual interface for a project tree control. It exposes the
 * project file and file list the control works on, boolean display switches, an integer
 * EditOptions value, a save call, a close check and the selected record. Every accessor and method
 * is an InternalCall stub forwarded to the COM object. The Guid and member order must match the
 * COM definition, because ComImport maps declaration order onto vtable slots.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("BE3B2BA2-3165-11D4-9D04-00C04F8EFDB5")]
    public interface IIpjProjectTreeCtrl
    {
        /// <summary>
        /// ProjectFile and FileList are the only object-valued properties with both a getter and a
        /// setter. Each is marshalled as an interface pointer in both directions.
        /// </summary>
        [DispId(1)]
        IpjFile ProjectFile { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)]
        bool HasButtons { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(3)]
        bool HasLines { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(4)]
        bool LinesAtRoot { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// EditOptions is an int rather than a bool, so it carries more than an on/off state.
        /// </summary>
        [DispId(5)]
        int EditOptions { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(6)]
        bool DisableDragDrop { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(7)]
        bool Border { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(8)]
        bool ShowSelectionAlways { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        bool ToolbarMenu { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(10)]
        bool ContextMenu { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(11)]
        IpjFileList FileList { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Save();
        /// <summary>
        /// bAllowCancel is optional and defaults to true when omitted. The bool result is returned
        /// directly from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool CanClose([In, Optional, DefaultParameterValue(true)] bool bAllowCancel);
        /// <summary>
        /// SelectedRecord has only a getter, so the selection cannot be set through this interface.
        /// </summary>
        [DispId(14)]
        IpjFileRecord SelectedRecord { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
