/*
 * Exposes a COM project-file object to managed code. IpjFileClass has no method bodies: the
 * runtime routes each extern member to the matching member of the COM object created from the
 * class GUID. Callers work with path entries grouped by IpjFileSectionType and addressed by index,
 * with separate lists for shortcuts and protein libraries. There are also folder getters and
 * setters, save, lock and restore calls, and two change events. Strings cross the boundary as
 * BSTRs, most results come back through out or ref parameters, and a failing HRESULT from the COM
 * side reaches the caller as an exception.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface None means no class interface is generated, so calls reach the COM object
    /// through IIpjFile and the other listed interfaces. ComSourceInterfaces names _IIpjFileEvents
    /// as the outgoing interface whose calls are raised as the two events at the end of the class.
    /// FCanCreate lets new construct the underlying COM object, whose lifetime then follows the
    /// runtime callable wrapper.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComConversionLoss, Guid("4AEBA059-4E9D-11D4-9D24-00C04F8EFDB5"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("IPJPROJECTTREELib._IIpjFileEvents\0\0")]
    public class IpjFileClass : IIpjFile, IpjFile, _IIpjFileEvents_Event
    {
        /// <summary>
        /// The shortcut members share one integer position. InsertShortcut places a string at
        /// iIndex, ChangeShortcut writes over the one there, GetShortcut reads it back and
        /// EraseShortcut removes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void InsertShortcut([In, MarshalAs(UnmanagedType.BStr)] string strShortcut, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        public virtual extern void ChangeShortcut([In, MarshalAs(UnmanagedType.BStr)] string strShortcut, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void GetShortcut([MarshalAs(UnmanagedType.BStr)] out string pstrShortcut, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void EraseShortcut([In] int iIndex);
        /// <summary>
        /// This works the opposite way to GetShortcut: it looks up a shortcut string and returns
        /// its position through pVal. Here the out parameter comes first, unlike in the other
        /// shortcut calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void GetShortcutIndex(out int pVal, [In, MarshalAs(UnmanagedType.BStr)] string bstrShortcut);
        /// <summary>
        /// Every protein library call takes bAppearenceLib first, which picks one of two lists, so
        /// an index only means something with the same flag value used to obtain it. This call
        /// returns three values at once: the path, its IpjProteinLibraryType and the active flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x61)]
        public virtual extern void GetProteinLibrary([In] bool bAppearenceLib, [In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pstrPath, [ComAliasName("IPJPROJECTTREELib.IpjProteinLibraryType")] out IpjProteinLibraryType pType, out bool pbActive);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)]
        public virtual extern void InsertProteinLibrary([In] bool bAppearenceLib, [In] int iIndex, [In, MarshalAs(UnmanagedType.BStr)] string strPath, [In, ComAliasName("IPJPROJECTTREELib.IpjProteinLibraryType")] IpjProteinLibraryType pType);
        /// <summary>
        /// This returns the count directly for the list chosen by bAppearenceLib, so a walk with
        /// GetProteinLibrary must pass the same flag on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        public virtual extern int GetProteinLibraryCount([In] bool bAppearenceLib);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void EraseProteinLibrary([In] bool bAppearenceLib, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        public virtual extern void SetProteinLibraryActive([In] bool bAppearenceLib, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        public virtual extern void RestoreSystemProteinLibraryDefault([In] bool bAppearenceLib);
        /// <summary>
        /// A path entry pairs a name with a path, and both come back as separate BSTR outputs for
        /// the entry at iIndex within secType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void GetPath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pstrName, [MarshalAs(UnmanagedType.BStr)] out string pstrPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void InsertPath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex, [In, MarshalAs(UnmanagedType.BStr)] string strName, [In, MarshalAs(UnmanagedType.BStr)] string strPath);
        /// <summary>
        /// This returns the count directly rather than through an out parameter, for the single
        /// section named by secType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern int GetPathCount([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void ErasePath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);
        /// <summary>
        /// The search begins at iStartIndex rather than at the front, so a larger start value skips
        /// earlier entries. FindPath is the matching lookup by path text instead of by name, and
        /// both return an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern int FindPathName([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iStartIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern int FindPath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iStartIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        /// <summary>
        /// This replaces name and path together in one call for the entry selected by iStartIndex
        /// within secType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void ChangePath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iStartIndex, [In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        /// <summary>
        /// This takes the path text itself rather than an index, and the answer comes back through
        /// pbCausesNesting instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        public virtual extern void WouldPathCauseWSWGNesting([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath, out bool pbCausesNesting);
        /// <summary>
        /// The call yields two separate flags, pbNested and pbObscured, so a caller needs to read
        /// both for the path given with iIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        public virtual extern void CheckForLibraryUnderAnotherLib([In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In] int iIndex, out bool pbNested, out bool pbObscured);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern void SortPaths([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In, ComAliasName("IPJPROJECTTREELib.IpjSortType")] IpjSortType sortType);
        /// <summary>
        /// This reads back an IpjSortType for a section, the same enum that SortPaths and
        /// GetBestInsertionIndex take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        [return: ComAliasName("IPJPROJECTTREELib.IpjSortType")]
        public virtual extern IpjSortType GetPathsSortType([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType);
        /// <summary>
        /// bstrName is both input and output. The caller passes a proposed name and reads a
        /// possibly altered one from the same variable, so keep a copy of the original if it is
        /// still needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void MakePathNameUnique([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string bstrName);
        /// <summary>
        /// piIndex is in and out, so assign it before the call: the COM side receives the incoming
        /// value and writes the result back into the same variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        public virtual extern void GetBestInsertionIndex([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, ComAliasName("IPJPROJECTTREELib.IpjSortType")] IpjSortType sortType, [In, Out] ref int piIndex);
        /// <summary>
        /// Clear uses a negative DispId, which falls in the range reserved for standard dispatch
        /// members, unlike the positive IDs used everywhere else in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-554)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void Save();
        /// <summary>
        /// Two flags let the caller force the lock and ask for a reload in the same call.
        /// UnlockFile takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void LockFile([In] bool bForceLock, [In] bool bReload);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void UnlockFile();
        /// <summary>
        /// These three predicates return their answer directly, and each is asked about one entry
        /// given by secType and iIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern bool IsFactoryPath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern bool IsProxyPath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        public virtual extern bool IsHiddenPath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);
        /// <summary>
        /// Index lookups in each direction: GetProxyFromFactory takes a factory index and
        /// GetFactoryFromProxy takes a proxy index, both within the same secType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern int GetProxyFromFactory([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iFactoryIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern int GetFactoryFromProxy([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iProxyIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        public virtual extern void Restore([In] bool bImmediately);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern void IsEqualToPath([In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void CreatePath([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        /// <summary>
        /// pbIsRelative is passed by ref with no In or Out attribute, so it is marshalled both ways
        /// and must be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        public virtual extern void IsSpecifiedPathRelative([ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, int iIndex, ref bool pbIsRelative);
        /// <summary>
        /// Unlike GetPath, name and path are ref rather than out, so both must be assigned before
        /// the call, and their incoming values are sent to the COM side as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        public virtual extern void GetSavePath([ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, int iIndex, [MarshalAs(UnmanagedType.BStr)] ref string pstrName, [MarshalAs(UnmanagedType.BStr)] ref string pstrPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern void ValidateSearchPath([In, MarshalAs(UnmanagedType.BStr)] string bstrPath, [In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        public virtual extern bool IsNestedPath([In, ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern bool IsDuplicateWorkspace();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        public virtual extern bool IsApjProject();
        /// <summary>
        /// This returns a raw unmanaged pointer rather than a managed wrapper. Nothing in this
        /// class interprets or releases it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        public virtual extern IntPtr GetInventorProject();
        /// <summary>
        /// The requested options go in as IpjFileGetFolderOptions, but pFolderOptions comes back as
        /// a plain int. The named getters below take the same option and output parameters without
        /// the which selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
        public virtual extern void GetFolder([In, ComAliasName("IPJPROJECTTREELib.IpjFileFolderType")] IpjFileFolderType which, [In, ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        public virtual extern void GetDesignDataFolder([In, ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        public virtual extern void GetTemplatesFolder([In, ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        public virtual extern void GetContentCenterFolder([In, ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);
        /// <summary>
        /// This is the setter counterpart of GetFolder. It takes IpjFileSetFolderOptions, which is
        /// a different enum from the getter options.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        public virtual extern void SetFolder([In, ComAliasName("IPJPROJECTTREELib.IpjFileFolderType")] IpjFileFolderType which, [In, MarshalAs(UnmanagedType.BStr)] string newVal, [In, ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        public virtual extern void SetDesignDataFolder([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In, ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
        public virtual extern void SetTemplatesFolder([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In, ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        public virtual extern void SetContentCenterFolder([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In, ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);
        /// <summary>
        /// The change kind and record kind are passed as bare ints, not enums. SetApjUnChanged
        /// takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public virtual extern void SetApjChanged([In] int nChangeType, [In] int nRecordType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern void SetApjUnChanged();
        /// <summary>
        /// GetFreqUsedFullPath takes the converted form and gives back a full path, the reverse of
        /// this call. Each returns its result through a BSTR out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        public virtual extern void GetFreqUsedConvertedPath([In, MarshalAs(UnmanagedType.BStr)] string bstrFullPath, [MarshalAs(UnmanagedType.BStr)] out string pstrConvertedPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        public virtual extern void GetFreqUsedFullPath([In, MarshalAs(UnmanagedType.BStr)] string bstrConvertedPath, [MarshalAs(UnmanagedType.BStr)] out string pstrFullPath);
        /// <summary>
        /// The return value itself is marshalled as a BSTR, so the whole result arrives as a single
        /// string rather than as a collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)]
        public virtual extern string GetFilesInProjectForStylesManagement();
        /// <summary>
        /// This returns a plain int, not the IpjFileSectionType enum that the section methods take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)]
        public virtual extern int GetSectionTypeForFile([In, MarshalAs(UnmanagedType.BStr)] string file);
        /// <summary>
        /// SpecialName marks this as the getter of a property with a parameter, which C# cannot
        /// declare. Callers therefore invoke it as a method, passing the folder type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x58)]
        public virtual extern bool get_UsingIncludedProjectValues([In, ComAliasName("IPJPROJECTTREELib.IpjFileFolderType")] IpjFileFolderType which);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        public virtual extern void EditContentCenterConfig();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)]
        public virtual extern void OnProjectOptionsButtonEvent([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        public virtual extern void EnableSaveIfMigrating();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)]
        public virtual extern void SaveExplicit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5d)]
        public virtual extern void GetStylesFolder([In, ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);
        /// <summary>
        /// Subscribing attaches a managed sink to the COM object's connection point for
        /// _IIpjFileEvents. The runtime supplies the extern add and remove, and handlers run when
        /// the COM side fires the matching event.
        /// </summary>
        public virtual extern event _IIpjFileEvents_OnFileChangedEventHandler OnFileChanged;
        public virtual extern event _IIpjFileEvents_OnFileUnchangedEventHandler OnFileUnchanged;
    }
}
