/*
 * Parameterless handler type for the control's DoubleClick event, which has DispId -601.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComVisible(false)]
	public delegate void _IIpjProjectTreeCtrlEvents_DoubleClickEventHandler();
}
