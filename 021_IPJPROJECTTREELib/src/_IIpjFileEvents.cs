/*
 * Describes an IDispatch event interface whose two members are selected by DispId. OnFileChanged
 * receives an int change kind and the affected record, and OnFileUnchanged receives nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComImport]
	[Guid("170A67CE-5AFA-11D4-9D34-00C04F8EFDB5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IIpjFileEvents
	{
		[DispId(1)]
		void OnFileChanged([In] int changeType, [In, MarshalAs(UnmanagedType.Interface)] IpjFileRecord pRecord);

		[DispId(2)]
		void OnFileUnchanged();
	}
}
