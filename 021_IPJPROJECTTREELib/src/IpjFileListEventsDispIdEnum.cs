/*
 * Holds the same three event dispatch numbers as IpjFileListEventsDispId, without the Guid
 * attribute.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileListEventsDispIdEnum
    {
        
        DISPID_IPJFILELISTEV_ONFILEADDED = 1,
        
        DISPID_IPJFILELISTEV_ONFILEREMOVED = 2,
        
        DISPID_IPJFILELISTEV_ONCURRENTINVENTORFILECHANGED = 3,
    }
}
