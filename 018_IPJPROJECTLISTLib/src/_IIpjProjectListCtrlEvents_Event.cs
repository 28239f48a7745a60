/*
 * Declares the control's events for .NET code: nine events, each with its own delegate type, which
 * IpjProjectListCtrl inherits so handlers attach with += on the control itself. FHidden keeps the
 * interface out of type-library browsers, and ComVisible(false) keeps it from being exposed to
 * COM.
 */
using System.Runtime.InteropServices;

namespace IPJPROJECTLISTLib
{
    // .NET events of _IIpjProjectListCtrlEvents; the event provider connects them to the control's connection point.
    [global::System.Runtime.InteropServices.ComEventInterface(typeof(_IIpjProjectListCtrlEvents), typeof(_IIpjProjectListCtrlEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public interface _IIpjProjectListCtrlEvents_Event
    {
        event _IIpjProjectListCtrlEvents_OnOpenEventHandler OnOpen;
        event _IIpjProjectListCtrlEvents_OnNewEventHandler OnNew;
        event _IIpjProjectListCtrlEvents_OnDeleteEventHandler OnDelete;
        event _IIpjProjectListCtrlEvents_OnRenameEventHandler OnRename;
        event _IIpjProjectListCtrlEvents_OnSelChangeEventHandler OnSelChange;
        /// <summary>
        /// OnSelChange and OnSelChanged are distinct events with distinct delegate types.
        /// </summary>
        event _IIpjProjectListCtrlEvents_OnSelChangedEventHandler OnSelChanged;
        event _IIpjProjectListCtrlEvents_MouseDownEventHandler MouseDown;
        event _IIpjProjectListCtrlEvents_DoubleClickEventHandler DoubleClick;
        event _IIpjProjectListCtrlEvents_ClickEventHandler Click;
    }
}
