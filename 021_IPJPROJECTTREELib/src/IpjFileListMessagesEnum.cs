/*
 * Matches IpjFileListMessages (kVaultErrorMessage = 1), without the Guid.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileListMessagesEnum
    {
        
        kVaultErrorMessage = 1,
    }
}
