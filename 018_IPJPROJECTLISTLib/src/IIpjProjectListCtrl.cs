/*
 * Declares the managed view of the control: the dispatch IDs of its methods and events, the bit
 * flags for its edit options, its dual COM interface and the COM class that creates it. Calls to
 * Refresh, Rename, Delete, Open, New or Add on the class go straight to the COM object through
 * extern members. The method dispatch ID values mirror the DispId attributes those members carry.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
namespace IPJPROJECTLISTLib
{ 
    #region COM ENUM DECLARATIONS

    #region IpjProjectListCtrlDispId enums

    // Enums associated with the control dispids
    [System.Runtime.InteropServices.Guid("ACF88D17-9F55-11D4-9D7C-00C04F8EFDB5")]
    public enum IpjProjectListCtrlDispId
    {
        /// <summary>
        /// Values match the DispId attributes on IIpjProjectListCtrl. The negative -550 is the
        /// stock OLE refresh dispid.
        /// </summary>
        DISPID_IPJPROJLIST_FILELIST = 1,
        DISPID_IPJPROJLIST_CONTEXTMENU = 2,
        DISPID_IPJPROJLIST_PROJECT = 3,
        DISPID_IPJPROJLIST_REFRESH = -550,
        DISPID_IPJPROJLIST_RENAME = 4,
        DISPID_IPJPROJLIST_DELETE = 5,
        DISPID_IPJPROJLIST_OPEN = 6,
        DISPID_IPJPROJLIST_NEW = 7,
        DISPID_IPJPROJLIST_ADD = 8,
        DISPID_IPJPROJLIST_EDITOPTIONS = 9,
        DISPID_IPJPROJLIST_DEFAULTFILE = 10
    }

    /// <summary>
    /// Same names and values as IpjProjectListCtrlDispId but without a Guid. A change to one must
    /// be made to the other as well.
    /// </summary>
    public enum IpjProjectListCtrlDispIdEnum
    {
        DISPID_IPJPROJLIST_FILELIST = 1,
        DISPID_IPJPROJLIST_CONTEXTMENU = 2,
        DISPID_IPJPROJLIST_PROJECT = 3,
        DISPID_IPJPROJLIST_REFRESH = -550,
        DISPID_IPJPROJLIST_RENAME = 4,
        DISPID_IPJPROJLIST_DELETE = 5,
        DISPID_IPJPROJLIST_OPEN = 6,
        DISPID_IPJPROJLIST_NEW = 7,
        DISPID_IPJPROJLIST_ADD = 8,
        DISPID_IPJPROJLIST_EDITOPTIONS = 9,
        DISPID_IPJPROJLIST_DEFAULTFILE = 10
    }
    #endregion

    #region IpjProjectListCtrlEvemtsDispId enums
    // Enums associated with the event dispids
    [System.Runtime.InteropServices.Guid("ACF88D18-9F55-11D4-9D7C-00C04F8EFDB5")]
    public enum IpjProjectListCtrlEventsDispId
    {
        // Events raised by the control
        DISPID_IPJPROJLISTEV_ONOPEN = 1,
        DISPID_IPJPROJLISTEV_ONNEW = 2,
        DISPID_IPJPROJLISTEV_ONDELETE = 3,
        DISPID_IPJPROJLISTEV_ONRENAME = 4,
        DISPID_IPJPROJLISTEV_ONSELCHANGE = 5,
        DISPID_IPJPROJLISTEV_ONSELCHANGED = 6,
        /// <summary>
        /// Negative values are the stock OLE dispids for mouse down, double click and click.
        /// </summary>
        DISPID_IPJPROJLISTEV_MOUSEDOWN = -605,
        DISPID_IPJPROJLISTEV_DBLCLICK = -601,
        DISPID_IPJPROJLISTEV_CLICK = -600
    }

    /// <summary>
    /// Same names and values as IpjProjectListCtrlEventsDispId, so the two must be kept in step.
    /// </summary>
    public enum IpjProjectListCtrlEvemtsDispIdEnum
    {
        // Events raised by the control
        DISPID_IPJPROJLISTEV_ONOPEN = 1,
        DISPID_IPJPROJLISTEV_ONNEW = 2,
        DISPID_IPJPROJLISTEV_ONDELETE = 3,
        DISPID_IPJPROJLISTEV_ONRENAME = 4,
        DISPID_IPJPROJLISTEV_ONSELCHANGE = 5,
        DISPID_IPJPROJLISTEV_ONSELCHANGED = 6,
        DISPID_IPJPROJLISTEV_MOUSEDOWN = -605,
        DISPID_IPJPROJLISTEV_DBLCLICK = -601,
        DISPID_IPJPROJLISTEV_CLICK = -600
    }

    #endregion

    #region IpjProjectListEditOptions enums
    [System.Runtime.InteropServices.Guid("F86F3C25-A692-11D4-9D83-00C04F8EFDB5")]
    public enum IpjProjectListEditOptions
    {
        /// <summary>
        /// Bit flags meant to be combined with bitwise OR. For example, Rename | Open is 1 | 4 = 5,
        /// and kProjListFullyEditable is 1 | 2 | 4 | 8 = 15. kProjListReadOnly is zero, so it means
        /// no flag is set rather than being a bit of its own.
        /// </summary>
        kProjListReadOnly = 0,
        kProjListRename = 0x1,
        kProjListDelete = 0x2,
        kProjListOpen = 0x4,
        kProjListNew = 0x8,
        kProjListFullyEditable = kProjListRename | kProjListDelete | kProjListOpen | kProjListNew
    }

    /// <summary>
    /// Same flags and values as IpjProjectListEditOptions but without a Guid.
    /// </summary>
    public enum IpjProjectListEditOptionsEnum
    {
        kProjListReadOnly = 0,
        kProjListRename = 0x1,
        kProjListDelete = 0x2,
        kProjListOpen = 0x4,
        kProjListNew = 0x8,
        kProjListFullyEditable = kProjListRename | kProjListDelete | kProjListOpen | kProjListNew
    }

    #endregion ProjProjectListEditOptions enums
    #endregion COM ENUM DECLARATIONS

    #region ProjectList INTERFACE DECLARATIONS

    //
    // Primary interface for the control
    //
    [ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("81CF31AD-36CB-11D4-9D09-00C04F8EFDB5")]
    public interface IIpjProjectListCtrl
    {
        /// <summary>
        /// The interface is dual, so the runtime binds calls by vtable slot. The methods must keep
        /// this order and these DispIds, or a call would reach the wrong COM method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-550)]
        void Refresh();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Rename();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Delete();

        /// <summary>
        /// Both strings are marshaled as BSTRs, and a null string is passed as a null BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string bstrDefaultLocation,
                        [In, MarshalAs(UnmanagedType.BStr)] string bstrDefaultFile);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void New();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
    }
    //
    // CoClass for the control
    //
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("81CF31AE-36CB-11D4-9D09-00C04F8EFDB5")]
    [System.Runtime.InteropServices.ComSourceInterfaces("IPJPROJECTLISTLib._IIpjProjectListCtrlEvents\0\0")]
    [ComImportAttribute()]
    public class IpjProjectListCtrlClass : IIpjProjectListCtrl, IpjProjectListCtrl, _IIpjProjectListCtrlEvents_Event
    {
        #region IIpjProjectList MEMBERS

        /// <summary>
        /// extern with InternalCall has no managed body, so the runtime forwards each call to the
        /// COM object. A failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-550)]
        public virtual extern void Refresh();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Rename();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Delete();

        /// <summary>
        /// Keeps the same DispId and BSTR marshaling as IIpjProjectListCtrl.Open, so calls through
        /// the class and through the interface reach the same COM method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Open([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDefaultLocation,
                        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrDefaultFile);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void New();

        /// <summary>
        /// bstrPath is marshaled as a BSTR, matching the interface's Add.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPath);

        #endregion

        #region _IIpjProjectListCtrlEvents_Event MEMBERS

        public virtual extern event _IIpjProjectListCtrlEvents_OnOpenEventHandler OnOpen;
        public virtual extern event _IIpjProjectListCtrlEvents_OnNewEventHandler OnNew;
        public virtual extern event _IIpjProjectListCtrlEvents_OnDeleteEventHandler OnDelete;
        public virtual extern event _IIpjProjectListCtrlEvents_OnRenameEventHandler OnRename;
        public virtual extern event _IIpjProjectListCtrlEvents_OnSelChangeEventHandler OnSelChange;
        public virtual extern event _IIpjProjectListCtrlEvents_OnSelChangedEventHandler OnSelChanged;
        public virtual extern event _IIpjProjectListCtrlEvents_MouseDownEventHandler MouseDown;
        public virtual extern event _IIpjProjectListCtrlEvents_DoubleClickEventHandler DoubleClick;
        public virtual extern event _IIpjProjectListCtrlEvents_ClickEventHandler Click;

        #endregion
    }

    #endregion Control interface declarations
}
