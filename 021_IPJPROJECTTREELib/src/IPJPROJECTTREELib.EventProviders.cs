/*
 * The other halves of the three event providers: the events of their _Event interfaces, each passed to its add and
 * remove method, and Finalize, which Dispose calls: it unadvises every sink still connected and releases the connection
 * point.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.InteropServices;

    internal sealed partial class _IIpjProjectTreeCtrlEvents_EventProvider
    {
        /// <summary>
        /// Each explicit accessor forwards the handler to the matching add_ or remove_ method of
        /// the class's other half. Subscribing through _IIpjProjectTreeCtrlEvents_Event therefore
        /// goes through the same sink bookkeeping as a direct call.
        /// </summary>
        event _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler _IIpjProjectTreeCtrlEvents_Event.OnOpenIncludedProject { add { add_OnOpenIncludedProject(value); } remove { remove_OnOpenIncludedProject(value); } }
        event _IIpjProjectTreeCtrlEvents_OnIncludedProjectOpenedEventHandler _IIpjProjectTreeCtrlEvents_Event.OnIncludedProjectOpened { add { add_OnIncludedProjectOpened(value); } remove { remove_OnIncludedProjectOpened(value); } }
        event _IIpjProjectTreeCtrlEvents_MouseDownEventHandler _IIpjProjectTreeCtrlEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _IIpjProjectTreeCtrlEvents_DoubleClickEventHandler _IIpjProjectTreeCtrlEvents_Event.DoubleClick { add { add_DoubleClick(value); } remove { remove_DoubleClick(value); } }
        event _IIpjProjectTreeCtrlEvents_ClickEventHandler _IIpjProjectTreeCtrlEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }

        /// <summary>
        /// Unadvises each sink helper still in the list by its cookie, then releases the connection
        /// point and clears both fields. A second call finds m_ConnectionPoint null and does
        /// nothing.
        /// </summary>
        private void Finalize()
        {
            // Keeps the teardown from interleaving with any other block that locks this same
            // instance.
            lock (this)
            {
                // An exception from any step ends the teardown at that step and is swallowed, and
                // fields not yet cleared keep their values.
                try
                {
                    // A null connection point means there is nothing to tear down.
                    if (m_ConnectionPoint != null)
                    {
                        foreach (_IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            // The cookie is the one the connection point returned when this sink
                            // was advised, and unadvising it stops calls into that sink.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        }
                        // ReleaseComObject drops this wrapper's reference to the connection point,
                        // and nulling the field afterwards keeps the released object from being
                        // used again.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IIpjFileEvents_EventProvider
    {
        /// <summary>
        /// Forwards to add_ and remove_ methods, as in the tree-control provider.
        /// </summary>
        event _IIpjFileEvents_OnFileChangedEventHandler _IIpjFileEvents_Event.OnFileChanged { add { add_OnFileChanged(value); } remove { remove_OnFileChanged(value); } }
        event _IIpjFileEvents_OnFileUnchangedEventHandler _IIpjFileEvents_Event.OnFileUnchanged { add { add_OnFileUnchanged(value); } remove { remove_OnFileUnchanged(value); } }

        /// <summary>
        /// Same teardown as the tree-control provider's Finalize, here over
        /// _IIpjFileEvents_SinkHelper entries.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint != null)
                    {
                        foreach (_IIpjFileEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IIpjFileListEvents_EventProvider
    {
        /// <summary>
        /// Forwards to add_ and remove_ methods, as in the tree-control provider.
        /// </summary>
        event _IIpjFileListEvents_OnFileAddedEventHandler _IIpjFileListEvents_Event.OnFileAdded { add { add_OnFileAdded(value); } remove { remove_OnFileAdded(value); } }
        event _IIpjFileListEvents_OnFileRemovedEventHandler _IIpjFileListEvents_Event.OnFileRemoved { add { add_OnFileRemoved(value); } remove { remove_OnFileRemoved(value); } }
        event _IIpjFileListEvents_OnCurrentInventorFileChangedEventHandler _IIpjFileListEvents_Event.OnCurrentInventorFileChanged { add { add_OnCurrentInventorFileChanged(value); } remove { remove_OnCurrentInventorFileChanged(value); } }

        /// <summary>
        /// Same teardown as the tree-control provider's Finalize, here over
        /// _IIpjFileListEvents_SinkHelper entries.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint != null)
                    {
                        foreach (_IIpjFileListEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
