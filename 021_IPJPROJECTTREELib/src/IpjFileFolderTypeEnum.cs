/*
 * Holds the same folder kinds and numbers as IpjFileFolderType without the Guid; its default zero
 * value is kUnknownFolder.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileFolderTypeEnum
    {
        
        kUnknownFolder = 0,
        
        kProjectFolder = 1,
        
        kDesignDataFolder = 2,
        
        kTemplatesFolder = 3,
        
        kContentCenterFolder = 4,
        
        kStylesFolder = 5,
    }
}
