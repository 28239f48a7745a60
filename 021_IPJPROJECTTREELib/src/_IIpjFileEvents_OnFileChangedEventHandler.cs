/*
 * Handler signature matching _IIpjFileEvents.OnFileChanged, kept out of COM by ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComVisible(false)]
	public delegate void _IIpjFileEvents_OnFileChangedEventHandler(
		[In] int changeType,
		[In, MarshalAs(UnmanagedType.Interface)] IpjFileRecord pRecord);
}
