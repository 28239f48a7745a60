/*
 * Chooses between kGetPathAsStored (0) and kGetFullPath (1); since 0 is the default, an unset
 * value means kGetPathAsStored.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("6AE9A605-9150-416E-9869-BC24C3B1A465")]
    public enum IpjFileGetFolderOptions
    {
        
        kGetPathAsStored = 0,
        
        kGetFullPath = 1,
    }
}
