/*
 * Folder option values for COM callers, each a distinct power of two, so kUseFolder |
 * kFolderReadOnly gives 6 and both bits stay readable.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("4B218595-EFD9-4CE8-8DD5-39C79B29FA06")]
    public enum IpjFileFolderOptions
    {
        
        kUseDefault = 1,
        
        kFolderReadOnly = 2,
        
        kUseFolder = 4,
    }
}
