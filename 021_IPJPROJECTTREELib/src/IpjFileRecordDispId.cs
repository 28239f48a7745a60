/*
 * Dispatch numbers 1 to 4, under a COM Guid, for the change type, shortcut index, path index and
 * section type members of a file-change record.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("ACF88D1A-9F55-11D4-9D7C-00C04F8EFDB5")]
    public enum IpjFileRecordDispId
    {
        
        DISPIP_IPJFILECHANGE_CHANGETYPE = 1,
        
        DISPIP_IPJFILECHANGE_SHORTCUTINDEX = 2,
        
        DISPIP_IPJFILECHANGE_PATHINDEX = 3,
        
        DISPIP_IPJFILECHANGE_SECTIONTYPE = 4,
    }
}
