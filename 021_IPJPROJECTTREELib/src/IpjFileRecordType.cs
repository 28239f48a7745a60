/*
 * Numbers the record kinds 0 to 38 without gaps under a COM Guid. kRecordUnknown is 0, so a
 * default-initialised value reads as unknown.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("F6A22D6F-9B54-11D4-9D77-00C04F8EFDB5")]
    public enum IpjFileRecordType
    {
        
        kRecordUnknown = 0,
        
        /// <summary>
        /// Values run consecutively rather than as powers of two, so OR-ing two of them lands on
        /// another member: kRecordIncludedFile | kRecordPathSection = 3, which is kRecordPath. Test
        /// a value with ==, not as bits.
        /// </summary>
        kRecordIncludedFile = 1,
        
        kRecordPathSection = 2,
        
        kRecordPath = 3,
        
        kRecordOptions = 4,
        
        kRecordFileName = 5,
        
        kRecordFileLocation = 6,
        
        kRecordMultiUserFlag = 7,
        
        kRecordShortcut = 8,
        
        kRecordDefaultFile = 9,
        
        kRecordUseRelativePaths = 10,
        
        kRecordUseNestedPaths = 11,
        
        kRecordThirdParty = 12,
        
        kRecordVersionKeep = 13,
        
        kRecordVersionTime = 14,
        
        kRecordVaultName = 15,
        
        kRecordVaultPath = 16,
        
        kRecordVaultServer = 17,
        
        kRecordStreamlineWatchFolder = 18,
        
        kRecordDesignDataFolder = 19,
        
        kRecordTemplatesFolder = 20,
        
        kRecordUserPrefix = 21,
        
        kRecordDynamicallyAddReferencedProjects = 22,
        
        kRecordUsingUniqueFilenames = 23,
        
        kRecordExternalReferencedName = 24,
        
        kRecordOwner = 25,
        
        kRecordReleaseID = 26,
        
        kRecordCacheOnOpen = 27,
        
        kRecordOpenLocalFirst = 28,
        
        kRecordAllowEdits = 29,
        
        kRecordProjectType = 30,
        
        kRecordContentCenterFolder = 31,
        
        kRecordInventorRelease = 32,
        
        kRecordUseStylesLibrary = 33,
        
        kRecordEditContentCenter = 34,
        
        kRecordNeedsMigrating = 35,
        
        kRecordImportedCompFolder = 36,
        
        kRecordImportedAsmFolder = 37,
        
        /// <summary>
        /// 38 is the highest value. An int outside 0 to 38 still casts to this type but matches no
        /// name, and Enum.IsDefined returns false for it.
        /// </summary>
        kRecordProteinLibraries = 38,
    }
}
