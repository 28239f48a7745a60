/*
 * Numbers the three file-list events 1 to 3 under a COM Guid, in the order OnFileAdded,
 * OnFileRemoved and OnCurrentInventorFileChanged are declared on IpjFileListClass.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("ACF88D1D-9F55-11D4-9D7C-00C04F8EFDB5")]
    public enum IpjFileListEventsDispId
    {
        
        DISPID_IPJFILELISTEV_ONFILEADDED = 1,
        
        DISPID_IPJFILELISTEV_ONFILEREMOVED = 2,
        
        DISPID_IPJFILELISTEV_ONCURRENTINVENTORFILECHANGED = 3,
    }
}
