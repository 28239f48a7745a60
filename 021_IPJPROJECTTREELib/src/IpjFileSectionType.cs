/*
 * Numbers the section kinds 0 to 5 under a COM Guid; kUnknownSection is 0 and so is the default
 * value.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("9BE6B514-5E2A-11D4-9D39-00C04F8EFDB5")]
    public enum IpjFileSectionType
    {
        
        kUnknownSection = 0,
        
        kWorkspaceSection = 1,
        
        kWorkgroupSection = 2,
        
        kLibrarySection = 3,
        
        kFrqUsedSubfoldersSection = 4,
        
        kTemplatesSection = 5,
    }
}
