/*
 * Exposes the tree control's _IIpjProjectTreeCtrlEvents source interface as .NET events for
 * included projects and mouse clicks. Adding or removing a handler goes through
 * _IIpjProjectTreeCtrlEvents_EventProvider, which connects to the control's connection point.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.InteropServices;

    [ComEventInterface(typeof(_IIpjProjectTreeCtrlEvents), typeof(_IIpjProjectTreeCtrlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IIpjProjectTreeCtrlEvents_Event
    {
        event _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler OnOpenIncludedProject;
        event _IIpjProjectTreeCtrlEvents_OnIncludedProjectOpenedEventHandler OnIncludedProjectOpened;
        event _IIpjProjectTreeCtrlEvents_MouseDownEventHandler MouseDown;
        event _IIpjProjectTreeCtrlEvents_DoubleClickEventHandler DoubleClick;
        event _IIpjProjectTreeCtrlEvents_ClickEventHandler Click;
    }
}
