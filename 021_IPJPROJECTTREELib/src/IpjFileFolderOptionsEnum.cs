/*
 * Mirrors IpjFileFolderOptions value for value, minus the Guid, so a cast between the two keeps
 * the number.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileFolderOptionsEnum
    {
        
        kUseDefault = 1,
        
        kFolderReadOnly = 2,
        
        kUseFolder = 4,
    }
}
