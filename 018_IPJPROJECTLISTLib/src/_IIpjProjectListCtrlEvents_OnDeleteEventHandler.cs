/*
 * Delegate matching OnDelete; In and Out let a handler's change to pVeto reach the caller.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTLISTLib
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIpjProjectListCtrlEvents_OnDeleteEventHandler([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref bool pVeto);
}
