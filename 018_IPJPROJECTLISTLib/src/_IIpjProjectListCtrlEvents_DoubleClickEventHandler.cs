/*
 * Parameterless delegate matching DoubleClick; ComVisible(false) hides it from COM.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTLISTLib
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIpjProjectListCtrlEvents_DoubleClickEventHandler();
}
