/*
 * Lets managed code create and drive the project tree COM control. FCanCreate allows construction
 * with new, and every property and method is an extern InternalCall member with no managed body,
 * so the runtime sends each call to the COM object and picks the member by its DispId. The class
 * implements the control's interfaces and its event interface, and ClassInterfaceType.None adds no
 * class interface of its own. ComSourceInterfaces binds the five events to
 * _IIpjProjectTreeCtrlEvents, so subscribing registers a sink that the control calls back.
 * ProjectFile and FileList pass interface pointers, CanClose's bAllowCancel is true when omitted,
 * and SelectedRecord can only be read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	/// <summary>
	/// Wrapper class for the original CoClass.
	/// </summary>
	[ComImport]
	[Guid("6DD0B929-30BB-11D4-9D02-00C04F8EFDB5")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("IPJPROJECTTREELib._IIpjProjectTreeCtrlEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class IpjProjectTreeCtrlClass : IIpjProjectTreeCtrl, IpjProjectTreeCtrl, _IIpjProjectTreeCtrlEvents_Event
	{
		#region IIpjProjectTreeCtrl Members

		/// <summary>
		/// The getter and setter both use DispId 1 and pass a COM interface pointer, so only
		/// objects the runtime can expose as IpjFile can be assigned.
		/// </summary>
		[DispId(1)]
		public virtual extern IpjFile ProjectFile { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(2)]
		public virtual extern bool HasButtons { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(3)]
		public virtual extern bool HasLines { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(4)]
		public virtual extern bool LinesAtRoot { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// This is a plain int, so the wrapper passes any numeric value to the control without
		/// checking it.
		/// </summary>
		[DispId(5)]
		public virtual extern int EditOptions { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(6)]
		public virtual extern bool DisableDragDrop { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(7)]
		public virtual extern bool Border { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(8)]
		public virtual extern bool ShowSelectionAlways { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(9)]
		public virtual extern bool ToolbarMenu { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(10)]
		public virtual extern bool ContextMenu { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(11)]
		public virtual extern IpjFileList FileList { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

		/// <summary>
		/// A failing HRESULT from the control surfaces here as an exception rather than as a return
		/// code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public extern virtual void Save();

		/// <param name="bAllowCancel"> [in,optional] </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public extern virtual bool CanClose([In, Optional, DefaultParameterValue(true)] bool bAllowCancel);

		/// <summary>
		/// Only a getter is declared, so the selection cannot be set through this class.
		/// </summary>
		[DispId(14)]
		public virtual extern IpjFileRecord SelectedRecord { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		#endregion

		#region _IIpjProjectTreeCtrlEvents_Event Members

		/// <summary>
		/// Adding or removing a handler goes through the runtime's event glue for the source
		/// interface, and a handler runs when the control calls the matching dispatch member.
		/// </summary>
		public virtual extern event _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler OnOpenIncludedProject;
		public virtual extern event _IIpjProjectTreeCtrlEvents_OnIncludedProjectOpenedEventHandler OnIncludedProjectOpened;
		public virtual extern event _IIpjProjectTreeCtrlEvents_MouseDownEventHandler MouseDown;
		public virtual extern event _IIpjProjectTreeCtrlEvents_DoubleClickEventHandler DoubleClick;
		public virtual extern event _IIpjProjectTreeCtrlEvents_ClickEventHandler Click;

		#endregion
	}
}
