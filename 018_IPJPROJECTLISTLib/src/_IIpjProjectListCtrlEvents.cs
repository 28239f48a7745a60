/*
 * Declares the dispatch-only COM event interface for a project-list control. Each event is
 * identified by its DispId, so calls made through IDispatch reach members by number rather than by
 * vtable slot. Four events pass a bool by reference, which the handler may change and the raising
 * side then reads back. MouseDown carries button, shift and coordinate values, and the rest carry
 * no data.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTLISTLib
{
    /// <summary>
    /// ComImport with this Guid ties the interface to an existing COM definition. The Guid and
    /// every DispId must stay exactly as declared, or dispatch calls will no longer match their
    /// members.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("81CF31AF-36CB-11D4-9D09-00C04F8EFDB5")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IIpjProjectListCtrlEvents
    {
        /// <summary>
        /// InternalCall leaves the body to the runtime. In and Out on pVeto marshal the flag both
        /// ways, so a value the handler sets is passed back to the caller after the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        void OnOpen([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool pVeto);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        void OnNew([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool pVeto);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        void OnDelete([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool pVeto);

        /// <summary>
        /// OnRename and OnSelChanged take no arguments, so a handler has nothing it can return to
        /// the raising side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        void OnRename();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        void OnSelChange([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool pVeto);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        void OnSelChanged();

        /// <summary>
        /// DispIds -605, -601 and -600 are the standard OLE stock event identifiers for mouse down,
        /// double click and click.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(-605)]
        void MouseDown([global::System.Runtime.InteropServices.In] int iButton, [global::System.Runtime.InteropServices.In] bool bShiftDown, [global::System.Runtime.InteropServices.In] int iX, [global::System.Runtime.InteropServices.In] int iY);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(-601)]
        void DoubleClick();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(-600)]
        void Click();
    }
}
