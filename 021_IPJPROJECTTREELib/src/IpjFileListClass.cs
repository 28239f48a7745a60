/*
 * Binds a COM class so managed code can create a file-list object and call it through the runtime.
 * Every member is extern with InternalCall, so each call goes to the COM object by the number in
 * its DispId. AppendFile, FindFile, GetFileAt and similar calls return IpjFile objects, and
 * RemoveFile, IsFileIncluded and CreateNewFile take them back.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with FCanCreate lets new IpjFileListClass() create the COM object registered under
    /// this Guid. ClassInterface None adds no class interface, so callers go through the listed
    /// interfaces.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces(typeof(_IIpjFileListEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("342045FA-5B12-11D4-9D34-00C04F8EFDB5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class IpjFileListClass : IIpjFileList, IpjFileList, _IIpjFileListEvents_Event
    {
        
        /// <summary>
        /// bstrFolder is optional; a call without it passes an empty string across as a BStr.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string bstrFolder = "");
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IpjFile CreateNewFile([In, MarshalAs(UnmanagedType.Interface)] IpjFile pBaseFile);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IpjFile AppendFile([In, MarshalAs(UnmanagedType.BStr)] string bstrPathName, [In, MarshalAs(UnmanagedType.BStr)] string bstrShortcut);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IpjFile FindFile([In, MarshalAs(UnmanagedType.BStr)] string bstrPathName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IpjFile GetFileAt([In] int iIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RemoveFile([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDefaultShortcut([In, MarshalAs(UnmanagedType.BStr)] string bstrProjectName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IpjFile BrowseForFile([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string bstrDefaultLocation, [In, MarshalAs(UnmanagedType.BStr)] string bstrDefaultFile);
        
        /// <summary>
        /// Only a getter is declared here, returning an IpjFile. Setting goes through
        /// set_CurrentInventorFile below, which callers invoke directly with a path string instead
        /// of assigning the property.
        /// </summary>
        [DispId(12)]
        public virtual extern IpjFile CurrentInventorFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Shares DispId 12 with the getter, so both reach one dispatch member, but this one takes
        /// a BStr path, not an IpjFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(12)]
        public virtual extern void set_CurrentInventorFile([In, MarshalAs(UnmanagedType.BStr)] string pFile);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool IsFileIncluded([In, MarshalAs(UnmanagedType.Interface)] IpjFile pFile);
        
        /// <summary>
        /// which is typed through ComAliasName as IpjFileListMessages, whose only member is
        /// kVaultErrorMessage (1).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileListMessage([In, ComAliasName("IPJPROJECTTREELib.IpjFileListMessages")] IpjFileListMessages which);

        /// <summary>
        /// These events are bound to the _IIpjFileListEvents source named on the class; adding a
        /// handler subscribes to the COM object's events and removing it unsubscribes.
        /// </summary>
        public virtual extern event _IIpjFileListEvents_OnFileAddedEventHandler OnFileAdded;
        public virtual extern event _IIpjFileListEvents_OnFileRemovedEventHandler OnFileRemoved;
        public virtual extern event _IIpjFileListEvents_OnCurrentInventorFileChangedEventHandler OnCurrentInventorFileChanged;
    }
}
