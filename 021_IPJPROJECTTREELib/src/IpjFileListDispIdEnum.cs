/*
 * Carries the same fourteen names and values as IpjFileListDispId without the Guid, so a cast
 * between the two keeps each dispatch number.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.CompilerServices;
    
    
    public enum IpjFileListDispIdEnum
    {
        
        DISPIP_IPJFILELIST_INIT = 1,
        
        DISPIP_IPJFILELIST_CREATENEWFILE = 2,
        
        DISPIP_IPJFILELIST_APPENDFILE = 3,
        
        DISPIP_IPJFILELIST_FINDFILE = 4,
        
        DISPIP_IPJFILELIST_FILECOUNT = 5,
        
        DISPIP_IPJFILELIST_GETFILEAT = 6,
        
        DISPIP_IPJFILELIST_REMOVEFILE = 7,
        
        DISPIP_IPJFILELIST_PROJECTFOLDER = 8,
        
        DISPIP_IPJFILELIST_GETDEFAULTSHORTCUT = 9,
        
        DISPIP_IPJFILELIST_BROWSEFORFILE = 10,
        
        DISPIP_IPJFILELIST_WORKSPACESDIR = 11,
        
        /// <summary>
        /// Value 12 covers both reading and setting the current file, since the two share one
        /// dispatch member.
        /// </summary>
        DISPIP_IPJFILELIST_CURRENTINVENTORFILE = 12,
        
        DISPIP_IPJFILELIST_ISFILEINCLUDED = 13,
        
        DISPIP_IPJFILELIST_GETMESSAGE = 14,
    }
}
