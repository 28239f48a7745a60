/*
 * Handler type for OnCurrentInventorFileChanged; the old file comes first and the new file second.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComVisible(false)]
	public delegate void _IIpjFileListEvents_OnCurrentInventorFileChangedEventHandler(
		[In, MarshalAs(UnmanagedType.Interface)] IpjFile pOldFile,
		[In, MarshalAs(UnmanagedType.Interface)] IpjFile pNewFile);
}
