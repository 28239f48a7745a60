/*
 * Matches IpjFileGetFolderOptions member for member, without the Guid attribute.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileGetFolderOptionsEnum
    {
        
        kGetPathAsStored = 0,
        
        kGetFullPath = 1,
    }
}
