/*
 * Holds the same four dispatch numbers as IpjFileRecordDispId, from CHANGETYPE = 1 to SECTIONTYPE
 * = 4, without the Guid.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileRecordDispIdEnum
    {
        
        DISPIP_IPJFILECHANGE_CHANGETYPE = 1,
        
        DISPIP_IPJFILECHANGE_SHORTCUTINDEX = 2,
        
        DISPIP_IPJFILECHANGE_PATHINDEX = 3,
        
        DISPIP_IPJFILECHANGE_SECTIONTYPE = 4,
    }
}
