/*
 * Receives the control's event calls through the _IIpjProjectListCtrlEvents interface and forwards
 * each call to a delegate held in a public field. The event provider creates one helper per
 * subscribed handler and fills exactly one delegate field. It advises the helper on the control's
 * connection point and stores the returned cookie so the helper can be unadvised later.
 */
namespace IPJPROJECTLISTLib
{
    // Events raised by the control

    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IIpjProjectListCtrlEvents_SinkHelper : _IIpjProjectListCtrlEvents
    {
        /// <summary>
        /// Only the field for the event the handler was added for is set. The others stay null, so
        /// the control's calls for other events reach this helper and do nothing.
        /// </summary>
        public _IIpjProjectListCtrlEvents_OnOpenEventHandler m_OnOpenDelegate;
        public _IIpjProjectListCtrlEvents_OnNewEventHandler m_OnNewDelegate;
        public _IIpjProjectListCtrlEvents_OnDeleteEventHandler m_OnDeleteDelegate;
        public _IIpjProjectListCtrlEvents_OnRenameEventHandler m_OnRenameDelegate;
        public _IIpjProjectListCtrlEvents_OnSelChangeEventHandler m_OnSelChangeDelegate;
        public _IIpjProjectListCtrlEvents_OnSelChangedEventHandler m_OnSelChangedDelegate;
        public _IIpjProjectListCtrlEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _IIpjProjectListCtrlEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        public _IIpjProjectListCtrlEvents_ClickEventHandler m_ClickDelegate;

        /// <summary>
        /// Cookie returned by Advise, which the provider passes to Unadvise when the handler is
        /// removed.
        /// </summary>
        public int m_dwCookie;
        #region _IIpjProjectListCtrlEvents Members

        /// <summary>
        /// The handler receives a by reference, so any value it assigns goes back to the control
        /// through the ref parameter.
        /// </summary>
        public void OnOpen(ref bool a)
        {
            if (m_OnOpenDelegate != null)
            {
                m_OnOpenDelegate(ref a);
            }
        }

        public void OnNew(ref bool a)
        {
            if (m_OnNewDelegate != null)
            {
                m_OnNewDelegate(ref a);
            }
        }

        public void OnDelete(ref bool a)
        {
            if (m_OnDeleteDelegate != null)
            {
                m_OnDeleteDelegate(ref a);
            }
        }

        public void OnRename()
        {
            if (m_OnRenameDelegate != null)
            {
                m_OnRenameDelegate();
            }
        }

        public void OnSelChange(ref bool a)
        {
            if (m_OnSelChangeDelegate != null)
            {
                m_OnSelChangeDelegate(ref a);
            }
        }

        public void OnSelChanged()
        {
            if (m_OnSelChangedDelegate != null)
            {
                m_OnSelChangedDelegate();
            }
        }

        /// <summary>
        /// Passes the control's four arguments through unchanged.
        /// </summary>
        public void MouseDown(int a, bool b, int c, int d)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(a, b, c, d);
            }
        }

        public void DoubleClick()
        {
            if (m_DoubleClickDelegate != null)
            {
                m_DoubleClickDelegate();
            }
        }

        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
            }
        }

        #endregion

        /// <summary>
        /// Internal, so only code in this assembly creates helpers. Every field starts at zero or
        /// null until the provider advises the helper and assigns a delegate.
        /// </summary>
        internal _IIpjProjectListCtrlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnOpenDelegate = null;
            m_OnNewDelegate = null;
            m_OnDeleteDelegate = null;
            m_OnRenameDelegate = null;
            m_OnSelChangeDelegate = null;
            m_OnSelChangedDelegate = null;
            m_MouseDownDelegate = null;
            m_DoubleClickDelegate = null;
            m_ClickDelegate = null;
        }
    }
}
