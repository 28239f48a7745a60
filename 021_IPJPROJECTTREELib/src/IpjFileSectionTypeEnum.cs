/*
 * Holds the same section kinds and numbers as IpjFileSectionType without the Guid;
 * kTemplatesSection, 5, is the highest.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileSectionTypeEnum
    {
        
        kUnknownSection = 0,
        
        kWorkspaceSection = 1,
        
        kWorkgroupSection = 2,
        
        kLibrarySection = 3,
        
        kFrqUsedSubfoldersSection = 4,
        
        kTemplatesSection = 5,
    }
}
