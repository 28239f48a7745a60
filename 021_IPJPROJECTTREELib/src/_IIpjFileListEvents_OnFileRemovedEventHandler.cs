/*
 * Handler type matching _IIpjFileListEvents.OnFileRemoved; it receives the removed file's
 * interface.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComVisible(false)]
	public delegate void _IIpjFileListEvents_OnFileRemovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);
}
