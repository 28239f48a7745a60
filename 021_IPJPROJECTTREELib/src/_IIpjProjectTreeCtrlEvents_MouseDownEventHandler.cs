/*
 * Handler type for MouseDown; it receives the button, the Shift state, then the x and y
 * coordinates.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComVisible(false)]
	public delegate void _IIpjProjectTreeCtrlEvents_MouseDownEventHandler(
		[In] int iButton,
		[In] bool bShiftDown,
		[In] int iX,
		[In] int iY);
}
