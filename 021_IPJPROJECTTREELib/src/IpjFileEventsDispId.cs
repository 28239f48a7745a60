/*
 * Names the dispatch numbers 1 and 2 for the file-changed and file-unchanged events, under a COM
 * Guid.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("ACF88D1C-9F55-11D4-9D7C-00C04F8EFDB5")]
    public enum IpjFileEventsDispId
    {
        
        DISPID_IPJFILEEV_ONFILECHANGED = 1,
        
        DISPID_IPJFILEEV_ONFILEUNCHANGED = 2,
    }
}
