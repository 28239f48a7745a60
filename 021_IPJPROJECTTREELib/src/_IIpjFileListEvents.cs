/*
 * Describes an IDispatch event interface for a file list whose members are chosen by DispId 1 to
 * 3. They report a file added, a file removed, and a switch of the current file, which passes the
 * previous file before the new one.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComImport]
	[Guid("5A3070D0-5B12-11D4-9D34-00C04F8EFDB5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IIpjFileListEvents
	{
		[DispId(1)]
		void OnFileAdded([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);

		[DispId(2)]
		void OnFileRemoved([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);

		[DispId(3)]
		void OnCurrentInventorFileChanged([In, MarshalAs(UnmanagedType.Interface)] IpjFile pOldFile, [In, MarshalAs(UnmanagedType.Interface)] IpjFile pNewFile);
	}
}
