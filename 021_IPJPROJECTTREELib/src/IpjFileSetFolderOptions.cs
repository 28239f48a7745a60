/*
 * Folder-setting choices 0 to 4 plus two prompt values. kDontPromptUser is 8, above every choice,
 * so kSetUseYes | kDontPromptUser = 10 keeps both parts, while kCanPromptUser is 0 and adds
 * nothing.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("6465DA15-B5C6-4449-B14A-895F3D82E25A")]
    public enum IpjFileSetFolderOptions
    {
        
        kSetPath = 0,
        
        kSetUseNo = 1,
        
        kSetUseYes = 2,
        
        kSetUseReadOnly = 3,
        
        kSetDefaultFolder = 4,
        
        kCanPromptUser = 0,
        
        kDontPromptUser = 8,
    }
}
