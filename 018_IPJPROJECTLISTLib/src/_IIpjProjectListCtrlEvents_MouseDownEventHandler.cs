/*
 * Delegate matching MouseDown: button, shift state and X, Y coordinates, all input only;
 * ComVisible(false) hides it from COM.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTLISTLib
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIpjProjectListCtrlEvents_MouseDownEventHandler([global::System.Runtime.InteropServices.In] int iButton, [global::System.Runtime.InteropServices.In] bool bShiftDown, [global::System.Runtime.InteropServices.In] int iX, [global::System.Runtime.InteropServices.In] int iY);
}
