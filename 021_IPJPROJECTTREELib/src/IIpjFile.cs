/*
 * Declares the managed side of a COM dual interface for a project file, keyed by the GUID below.
 * Through it the program reads and edits shortcuts, protein library entries, per-section name/path
 * lists and folder settings, and saves, locks, unlocks or restores the file. Every call goes
 * through runtime COM interop: strings cross as BSTRs, out parameters come back as managed values,
 * and a failing HRESULT is thrown as an exception because no member uses PreserveSig. Most list
 * operations address entries by integer index within a section chosen by an IpjFileSectionType
 * value, so counts, finds and index-based reads or edits are meant to be combined.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport the runtime supplies no implementation and forwards each call to the COM
    /// object. Because the interface is dual, the order of the declarations below fixes the vtable
    /// slots, so reordering, removing or inserting members breaks early-bound calls even when the
    /// DispIds stay correct. ComConversionLoss records that some type library information could not
    /// be expressed in this import; GetInventorProject's raw IntPtr return is one such spot.
    /// </summary>
    [ComImport]
    [ComConversionLoss]
    [Guid("4BCF8A9F-A4F4-489B-95E2-C75CD319A3B9")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IIpjFile
    {
        /// <summary>
        /// Shortcut members address a single list by zero-or-more index, and GetShortcutIndex gives
        /// the reverse lookup from a shortcut string to its index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void InsertShortcut([In][MarshalAs(UnmanagedType.BStr)] string strShortcut, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void ChangeShortcut([In][MarshalAs(UnmanagedType.BStr)] string strShortcut, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void GetShortcut([MarshalAs(UnmanagedType.BStr)] out string pstrShortcut, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void EraseShortcut([In] int iIndex);

        /// <summary>
        /// The found index comes back through the out parameter rather than a return value, and the
        /// out parameter precedes the input string, matching the type library signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void GetShortcutIndex(out int pVal, [In][MarshalAs(UnmanagedType.BStr)] string bstrShortcut);

        /// <summary>
        /// The bAppearenceLib flag is the first argument of every protein library member. A bool in
        /// a COM interop signature marshals as VARIANT_BOOL by default, so no MarshalAs is needed
        /// here. This one call returns path, type and active state together through three out
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        void GetProteinLibrary([In] bool bAppearenceLib, [In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pstrPath, [ComAliasName("IPJPROJECTTREELib.IpjProteinLibraryType")] out IpjProteinLibraryType pType, out bool pbActive);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        void InsertProteinLibrary([In] bool bAppearenceLib, [In] int iIndex, [In][MarshalAs(UnmanagedType.BStr)] string strPath, [In][ComAliasName("IPJPROJECTTREELib.IpjProteinLibraryType")] IpjProteinLibraryType pType);

        /// <summary>
        /// The int return is the COM retval; a failing HRESULT raises an exception instead of
        /// producing a sentinel count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        int GetProteinLibraryCount([In] bool bAppearenceLib);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void EraseProteinLibrary([In] bool bAppearenceLib, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void SetProteinLibraryActive([In] bool bAppearenceLib, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void RestoreSystemProteinLibraryDefault([In] bool bAppearenceLib);

        /// <summary>
        /// Each entry in a section carries both a name and a path, and both are returned together
        /// for the given index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void GetPath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex, [MarshalAs(UnmanagedType.BStr)] out string pstrName, [MarshalAs(UnmanagedType.BStr)] out string pstrPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void InsertPath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex, [In][MarshalAs(UnmanagedType.BStr)] string strName, [In][MarshalAs(UnmanagedType.BStr)] string strPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        int GetPathCount([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void ErasePath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);

        /// <summary>
        /// The matching index is the retval. The search begins at iStartIndex, so a caller wanting
        /// the whole section passes the first index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        int FindPathName([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iStartIndex, [In][MarshalAs(UnmanagedType.BStr)] string bstrName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        int FindPath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iStartIndex, [In][MarshalAs(UnmanagedType.BStr)] string bstrPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void ChangePath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iStartIndex, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.BStr)] string bstrPath);

        /// <summary>
        /// The answer arrives as an out bool, not as a return value, so callers must read
        /// pbCausesNesting after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        void WouldPathCauseWSWGNesting([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In][MarshalAs(UnmanagedType.BStr)] string bstrPath, out bool pbCausesNesting);

        /// <summary>
        /// A single call reports two separate conditions through two out bools.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        void CheckForLibraryUnderAnotherLib([In][MarshalAs(UnmanagedType.BStr)] string bstrPath, [In] int iIndex, out bool pbNested, out bool pbObscured);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void SortPaths([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In][ComAliasName("IPJPROJECTTREELib.IpjSortType")] IpjSortType sortType);

        /// <summary>
        /// The return attribute maps the COM retval onto the IpjSortType enum, so the value
        /// compares directly with the sortType given to SortPaths or GetBestInsertionIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("IPJPROJECTTREELib.IpjSortType")]
        [DispId(42)]
        IpjSortType GetPathsSortType([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType);

        /// <summary>
        /// The string is passed in and read back ([In][Out] ref), so the caller's variable may hold
        /// a different value after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void MakePathNameUnique([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string bstrName);

        /// <summary>
        /// piIndex is in/out: the caller must initialise it before the call and read the updated
        /// value afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void GetBestInsertionIndex([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][ComAliasName("IPJPROJECTTREELib.IpjSortType")] IpjSortType sortType, [In][Out] ref int piIndex);

        /// <summary>
        /// Clear uses a negative dispatch id, unlike the positive ids on the other members;
        /// late-bound callers must use that exact id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-554)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void Save();

        /// <summary>
        /// Both flags cross as VARIANT_BOOL; UnlockFile below takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void LockFile([In] bool bForceLock, [In] bool bReload);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void UnlockFile();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        bool IsFactoryPath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        bool IsProxyPath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        bool IsHiddenPath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);

        /// <summary>
        /// The factory and proxy lookups map an index in one role to the matching index in the same
        /// section, each returning the result as the retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        int GetProxyFromFactory([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iFactoryIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        int GetFactoryFromProxy([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iProxyIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void Restore([In] bool bImmediately);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void IsEqualToPath([In][MarshalAs(UnmanagedType.BStr)] string bstrPath);

        /// <summary>
        /// The window handle crosses as a 32-bit int, as declared in the type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void CreatePath([In] int hWnd, [In][MarshalAs(UnmanagedType.BStr)] string bstrPath);

        /// <summary>
        /// A ref parameter without [In]/[Out] is marshalled both ways, so pbIsRelative needs an
        /// initial value and holds the result afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void IsSpecifiedPathRelative([ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, int iIndex, ref bool pbIsRelative);

        /// <summary>
        /// Both strings are ref BSTRs, marshalled in and out, unlike GetPath's out-only strings, so
        /// the caller must supply initial values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void GetSavePath([ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, int iIndex, [MarshalAs(UnmanagedType.BStr)] ref string pstrName, [MarshalAs(UnmanagedType.BStr)] ref string pstrPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void ValidateSearchPath([In][MarshalAs(UnmanagedType.BStr)] string bstrPath, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        bool IsNestedPath([In][ComAliasName("IPJPROJECTTREELib.IpjFileSectionType")] IpjFileSectionType secType, [In] int iIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        bool IsDuplicateWorkspace();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        bool IsApjProject();

        /// <summary>
        /// Only a raw pointer comes back; the runtime attaches no managed wrapper or lifetime to
        /// it, so the caller must handle it as unmanaged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        IntPtr GetInventorProject();

        /// <summary>
        /// The general folder getter chooses the folder with IpjFileFolderType. The specific
        /// getters below have the same options/out-string/out-int shape without the selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        void GetFolder([In][ComAliasName("IPJPROJECTTREELib.IpjFileFolderType")] IpjFileFolderType which, [In][ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        void GetDesignDataFolder([In][ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        void GetTemplatesFolder([In][ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        void GetContentCenterFolder([In][ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);

        /// <summary>
        /// The general setter takes the folder kind, the new value and set options; the specific
        /// setters below drop only the selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        void SetFolder([In][ComAliasName("IPJPROJECTTREELib.IpjFileFolderType")] IpjFileFolderType which, [In][MarshalAs(UnmanagedType.BStr)] string newVal, [In][ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        void SetDesignDataFolder([In][MarshalAs(UnmanagedType.BStr)] string newVal, [In][ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        void SetTemplatesFolder([In][MarshalAs(UnmanagedType.BStr)] string newVal, [In][ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        void SetContentCenterFolder([In][MarshalAs(UnmanagedType.BStr)] string newVal, [In][ComAliasName("IPJPROJECTTREELib.IpjFileSetFolderOptions")] IpjFileSetFolderOptions options);

        /// <summary>
        /// Both arguments are plain ints whose meaning is not defined in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        void SetApjChanged([In] int nChangeType, [In] int nRecordType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void SetApjUnChanged();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        void GetFreqUsedConvertedPath([In][MarshalAs(UnmanagedType.BStr)] string bstrFullPath, [MarshalAs(UnmanagedType.BStr)] out string pstrConvertedPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        void GetFreqUsedFullPath([In][MarshalAs(UnmanagedType.BStr)] string bstrConvertedPath, [MarshalAs(UnmanagedType.BStr)] out string pstrFullPath);

        /// <summary>
        /// The BSTR retval is converted to a managed string, and the interop layer frees the native
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilesInProjectForStylesManagement();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        int GetSectionTypeForFile([In][MarshalAs(UnmanagedType.BStr)] string file);

        /// <summary>
        /// This is a parameterised property accessor exposed as an ordinary method, because C#
        /// cannot declare indexed COM properties with a non-int argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        bool get_UsingIncludedProjectValues([In][ComAliasName("IPJPROJECTTREELib.IpjFileFolderType")] IpjFileFolderType which);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        void EditContentCenterConfig();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        void OnProjectOptionsButtonEvent([In] int nIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        void EnableSaveIfMigrating();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        void SaveExplicit();

        /// <summary>
        /// Same shape as the other folder getters, but it was added later in the vtable order, so
        /// it keeps its place at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        void GetStylesFolder([In][ComAliasName("IPJPROJECTTREELib.IpjFileGetFolderOptions")] IpjFileGetFolderOptions options, [MarshalAs(UnmanagedType.BStr)] out string pVal, out int pFolderOptions);
    }
}
