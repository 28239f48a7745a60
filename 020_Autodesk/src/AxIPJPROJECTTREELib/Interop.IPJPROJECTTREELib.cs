/*
 * Wraps a COM project tree control for Windows Forms through AxHost and relays the control's
 * events to .NET subscribers. AxHost calls AttachInterfaces to fetch the control's interface into
 * ocx, then CreateSink to register a multicaster object as the control's event sink; DetachSink
 * later breaks that connection. Each property and method forwards to ocx and throws
 * InvalidActiveXStateException while ocx is null, either before the control exists or after
 * fetching its interface failed. When the control fires an event, the multicaster packs the
 * arguments into an event object and calls an internal Raise method on the wrapper, which invokes
 * the matching public event; for the open-included-project event, the handler's veto flag is
 * copied back to the control.
 */
namespace AxIPJPROJECTTREELib {
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    /// <summary>
    ///IpjProjectTreeCtrl Class
    ///</summary>
    [DefaultEvent("OnOpenIncludedProject")]
    [DesignTimeVisibleAttribute(true)]
    [AxHost.ClsidAttribute("{6dd0b929-30bb-11d4-9d02-00c04f8efdb5}")]
    public class AxIpjProjectTreeCtrl : AxHost {
        
        /// <summary>
        /// Typed view of the hosted control. It is null until AttachInterfaces succeeds, and every
        /// forwarding member below checks it first.
        /// </summary>
        private IPJPROJECTTREELib.IIpjProjectTreeCtrl ocx;
        
        /// <summary>
        /// Receives the control's callbacks; the field keeps it referenced for as long as the
        /// connection lasts.
        /// </summary>
        private AxIpjProjectTreeCtrlEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection handle created in CreateSink and needed by DetachSink to disconnect the sink
        /// again.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        protected override void CreateSink() {
            // Builds the multicaster around this wrapper and connects it to the control's event
            // interface. A failure here, including a null ocx, is swallowed, and in that case none
            // of the public events fire.
            try {
                this.eventMulticaster = new AxIpjProjectTreeCtrlEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(IPJPROJECTTREELib._IIpjProjectTreeCtrlEvents));
            }
            catch (Exception) {
            }
        }
        
        protected override void DetachSink() {
            // Disconnects the sink registered by CreateSink. An exception, such as the
            // NullReferenceException from a null cookie when CreateSink failed, is swallowed so
            // teardown continues.
            try {
                this.cookie.Disconnect();
            }
            catch (Exception) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // If the cast or GetOcx throws, ocx stays null, and each forwarding property and
                // method then throws InvalidActiveXStateException instead of reaching the control.
                this.ocx = ((IPJPROJECTTREELib.IIpjProjectTreeCtrl)(this.GetOcx()));
            }
            catch (Exception) {
            }
        }
        
        /// <summary>
        /// Passes the control's class id to AxHost, the same value as the ClsidAttribute on the
        /// class, so AxHost creates that COM control.
        /// </summary>
        public AxIpjProjectTreeCtrl() : 
                base("6dd0b929-30bb-11d4-9d02-00c04f8efdb5") {
        }
        
        /// <summary>
        /// Browsable(false) hides it from the property grid, and the serialization attribute keeps
        /// the designer from writing it into generated code; both get and set forward to the
        /// control.
        /// </summary>
        [Browsable(false)]
        [DispId(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IPJPROJECTTREELib.IpjFile ProjectFile {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ProjectFile", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProjectFile;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ProjectFile", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProjectFile = value;
            }
        }
        
        /// <summary>
        /// This and the following properties share one pattern: check ocx, report the property name
        /// and access kind in the exception, then forward the get or set to the control unchanged.
        /// </summary>
        [DispId(2)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasButtons {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("HasButtons", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HasButtons;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("HasButtons", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HasButtons = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual bool HasLines {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("HasLines", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HasLines;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("HasLines", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HasLines = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual bool LinesAtRoot {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("LinesAtRoot", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LinesAtRoot;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("LinesAtRoot", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LinesAtRoot = value;
            }
        }
        
        /// <summary>
        /// Passed as a raw int; the wrapper applies no range or flag check, so any value reaches
        /// the control.
        /// </summary>
        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EditOptions {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EditOptions", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EditOptions;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EditOptions", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EditOptions = value;
            }
        }
        
        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DisableDragDrop {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisableDragDrop", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisableDragDrop;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DisableDragDrop", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DisableDragDrop = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual bool Border {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Border", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Border;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Border", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Border = value;
            }
        }
        
        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowSelectionAlways {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ShowSelectionAlways", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowSelectionAlways;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ShowSelectionAlways", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowSelectionAlways = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(9)]
        public virtual bool ToolbarMenu {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ToolbarMenu", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ToolbarMenu;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ToolbarMenu", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ToolbarMenu = value;
            }
        }
        
        /// <summary>
        /// Exposed under a different name from the control's ContextMenu member, which would
        /// otherwise clash with the ContextMenu property inherited from Control through AxHost; the
        /// exception reports the wrapper's name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        public virtual bool CtlContextMenu {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlContextMenu", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ContextMenu;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlContextMenu", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ContextMenu = value;
            }
        }
        
        [Browsable(false)]
        [DispId(11)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IPJPROJECTTREELib.IpjFileList FileList {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("FileList", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FileList;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("FileList", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FileList = value;
            }
        }
        
        /// <summary>
        /// Has only a getter, so the selection can be read through the wrapper but not set.
        /// </summary>
        [Browsable(false)]
        [DispId(14)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IPJPROJECTTREELib.IpjFileRecord SelectedRecord {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("SelectedRecord", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelectedRecord;
            }
        }
        
        public event _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler OnOpenIncludedProject;
        public event System.EventHandler OnIncludedProjectOpened;
        /// <summary>
        /// The Event suffix keeps these apart from Control's own MouseDown, DoubleClick and Click
        /// events, which describe the host window rather than the control's callbacks.
        /// </summary>
        public event _IIpjProjectTreeCtrlEvents_MouseDownEventHandler MouseDownEvent;
        public event System.EventHandler DoubleClickEvent;
        public event System.EventHandler ClickEvent;
        
        /// <summary>
        /// Any failure HRESULT from the COM call surfaces as an exception thrown from this method.
        /// </summary>
        public virtual void Save() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("Save", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Save();
        }
        
        /// <summary>
        /// Same as CanClose(true): the control is asked whether it can close with cancelling
        /// allowed.
        /// </summary>
        public virtual bool CanClose() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CanClose", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.CanClose(true);
            return returnValue;
        }
        
        public virtual bool CanClose(bool bAllowCancel) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CanClose", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.CanClose(bAllowCancel);
            return returnValue;
        }
        
        /// <summary>
        /// Called by the multicaster. The null check skips the call when no handler is attached;
        /// otherwise handlers get the same event object, so a change they make to pVeto is seen by
        /// the multicaster afterwards.
        /// </summary>
        internal void RaiseOnOnOpenIncludedProject(object sender, _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent e) {
            if ((this.OnOpenIncludedProject != null)) {
                this.OnOpenIncludedProject(sender, e);
            }
        }
        
        /// <summary>
        /// The control's callback carries no data, so an empty EventArgs is passed on.
        /// </summary>
        internal void RaiseOnOnIncludedProjectOpened(object sender, System.EventArgs e) {
            if ((this.OnIncludedProjectOpened != null)) {
                this.OnIncludedProjectOpened(sender, e);
            }
        }
        
        /// <summary>
        /// Handlers receive the button, shift state and coordinates exactly as the control reported
        /// them.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _IIpjProjectTreeCtrlEvents_MouseDownEvent e) {
            if ((this.MouseDownEvent != null)) {
                this.MouseDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnDoubleClickEvent(object sender, System.EventArgs e) {
            if ((this.DoubleClickEvent != null)) {
                this.DoubleClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnClickEvent(object sender, System.EventArgs e) {
            if ((this.ClickEvent != null)) {
                this.ClickEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    ///_IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent Delegate
    ///</summary>
    public delegate void _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler(object sender, _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent e);
    
    /// <summary>
    ///_IIpjProjectTreeCtrlEvents_MouseDownEvent Delegate
    ///</summary>
    public delegate void _IIpjProjectTreeCtrlEvents_MouseDownEventHandler(object sender, _IIpjProjectTreeCtrlEvents_MouseDownEvent e);
    
    /// <summary>
    ///_IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent
    ///</summary>
    public class _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent {
        
        /// <summary>
        /// Carries the veto flag in both directions: it is set from the control's value before
        /// handlers run and read back after they finish.
        /// </summary>
        public bool pVeto;
        
        public _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent(bool pVeto) {
            this.pVeto = pVeto;
        }
    }
    
    /// <summary>
    ///_IIpjProjectTreeCtrlEvents_MouseDownEvent
    ///</summary>
    public class _IIpjProjectTreeCtrlEvents_MouseDownEvent {
        
        /// <summary>
        /// Button, shift state and coordinates are kept as the raw values from the control, with no
        /// conversion to MouseButtons or Point.
        /// </summary>
        public int iButton;
        
        public bool bShiftDown;
        
        public int iX;
        
        public int iY;
        
        public _IIpjProjectTreeCtrlEvents_MouseDownEvent(int iButton, bool bShiftDown, int iX, int iY) {
            this.iButton = iButton;
            this.bShiftDown = bShiftDown;
            this.iX = iX;
            this.iY = iY;
        }
    }
    
    /// <summary>
    ///AxIpjProjectTreeCtrlEventMulticaster
    ///</summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxIpjProjectTreeCtrlEventMulticaster : IPJPROJECTTREELib._IIpjProjectTreeCtrlEvents {
        
        /// <summary>
        /// The wrapper whose events are raised; every callback below passes it as sender rather
        /// than the COM control.
        /// </summary>
        private AxIpjProjectTreeCtrl parent;
        
        public AxIpjProjectTreeCtrlEventMulticaster(AxIpjProjectTreeCtrl parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// The ref parameter lets handlers answer the control: the incoming value seeds the event
        /// object, all handlers run, and whatever pVeto then holds is written back. Example: the
        /// control sends false, a handler sets e.pVeto to true, and the control receives true.
        /// </summary>
        public virtual void OnOpenIncludedProject(ref bool pVeto) {
            _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent e = new _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEvent(pVeto);
            this.parent.RaiseOnOnOpenIncludedProject(this.parent, e);
            pVeto = e.pVeto;
        }
        
        /// <summary>
        /// A new empty EventArgs is made on each call, since the callback has nothing to pass on.
        /// </summary>
        public virtual void OnIncludedProjectOpened() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnIncludedProjectOpened(this.parent, e);
        }
        
        /// <summary>
        /// Bundles the four callback values into one event object so handlers receive a single
        /// typed argument; unlike the veto event, nothing is written back.
        /// </summary>
        public virtual void MouseDown(int iButton, bool bShiftDown, int iX, int iY) {
            _IIpjProjectTreeCtrlEvents_MouseDownEvent e = new _IIpjProjectTreeCtrlEvents_MouseDownEvent(iButton, bShiftDown, iX, iY);
            this.parent.RaiseOnMouseDownEvent(this.parent, e);
        }
        
        /// <summary>
        /// Forwards the control's double-click to DoubleClickEvent with the wrapper as sender.
        /// </summary>
        public virtual void DoubleClick() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnDoubleClickEvent(this.parent, e);
        }
        
        /// <summary>
        /// Forwards the control's click to ClickEvent, leaving Control's own Click event untouched.
        /// </summary>
        public virtual void Click() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnClickEvent(this.parent, e);
        }
    }
}
