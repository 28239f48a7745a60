/*
 * Numbers the folder kinds 0 to 5 under a COM Guid.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("1B2A3FC5-391D-4A95-AC38-9FAFC800034A")]
    public enum IpjFileFolderType
    {
        
        /// <summary>
        /// Zero is what an uninitialised field of this type holds, so a fresh value reads as
        /// kUnknownFolder.
        /// </summary>
        kUnknownFolder = 0,
        
        kProjectFolder = 1,
        
        kDesignDataFolder = 2,
        
        kTemplatesFolder = 3,
        
        kContentCenterFolder = 4,
        
        kStylesFolder = 5,
    }
}
