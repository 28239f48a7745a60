/*
 * Exposes the _IIpjFileListEvents source interface as .NET events for added and removed files and
 * a changed current file, routed through _IIpjFileListEvents_EventProvider.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.InteropServices;

    [ComEventInterface(typeof(_IIpjFileListEvents), typeof(_IIpjFileListEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IIpjFileListEvents_Event
    {
        event _IIpjFileListEvents_OnFileAddedEventHandler OnFileAdded;
        event _IIpjFileListEvents_OnFileRemovedEventHandler OnFileRemoved;
        event _IIpjFileListEvents_OnCurrentInventorFileChangedEventHandler OnCurrentInventorFileChanged;
    }
}
