/*
 * Handler type whose ref pVeto carries the handler's answer back to the control.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTTREELib
{
	[ComVisible(false)]
	public delegate void _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler([In, Out] ref bool pVeto);
}
