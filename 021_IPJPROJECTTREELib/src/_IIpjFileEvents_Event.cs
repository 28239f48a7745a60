/*
 * Exposes the _IIpjFileEvents source interface as .NET events, whose subscriptions the runtime
 * routes to _IIpjFileEvents_EventProvider.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.InteropServices;

    [ComEventInterface(typeof(_IIpjFileEvents), typeof(_IIpjFileEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IIpjFileEvents_Event
    {
        event _IIpjFileEvents_OnFileChangedEventHandler OnFileChanged;
        event _IIpjFileEvents_OnFileUnchangedEventHandler OnFileUnchanged;
    }
}
