/*
 * Holds the same two event dispatch numbers as IpjFileEventsDispId, without the Guid attribute.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileEventsDispIdEnum
    {
        
        DISPID_IPJFILEEV_ONFILECHANGED = 1,
        
        DISPID_IPJFILEEV_ONFILEUNCHANGED = 2,
    }
}
