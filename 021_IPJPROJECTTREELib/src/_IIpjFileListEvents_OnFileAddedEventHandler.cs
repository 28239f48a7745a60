/*
 * Handler type matching _IIpjFileListEvents.OnFileAdded; it receives the added file's interface.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComVisible(false)]
	public delegate void _IIpjFileListEvents_OnFileAddedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);
}
