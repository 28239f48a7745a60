/*
 * The events of _IIpjProjectListCtrlEvents_Event, each passed to its add and remove method, and Finalize, which Dispose
 * calls: it unadvises every sink helper still connected and releases the connection point.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System;
using System.Threading;
namespace IPJPROJECTLISTLib
{
    internal sealed partial class _IIpjProjectListCtrlEvents_EventProvider
    {
        /// <summary>
        /// Each event is implemented explicitly, so it is reachable only through
        /// _IIpjProjectListCtrlEvents_Event, and its add and remove bodies forward the handler
        /// unchanged.
        /// </summary>
        event _IIpjProjectListCtrlEvents_OnOpenEventHandler _IIpjProjectListCtrlEvents_Event.OnOpen { add { add_OnOpen(value); } remove { remove_OnOpen(value); } }
        event _IIpjProjectListCtrlEvents_OnNewEventHandler _IIpjProjectListCtrlEvents_Event.OnNew { add { add_OnNew(value); } remove { remove_OnNew(value); } }
        event _IIpjProjectListCtrlEvents_OnDeleteEventHandler _IIpjProjectListCtrlEvents_Event.OnDelete { add { add_OnDelete(value); } remove { remove_OnDelete(value); } }
        event _IIpjProjectListCtrlEvents_OnRenameEventHandler _IIpjProjectListCtrlEvents_Event.OnRename { add { add_OnRename(value); } remove { remove_OnRename(value); } }
        event _IIpjProjectListCtrlEvents_OnSelChangeEventHandler _IIpjProjectListCtrlEvents_Event.OnSelChange { add { add_OnSelChange(value); } remove { remove_OnSelChange(value); } }
        event _IIpjProjectListCtrlEvents_OnSelChangedEventHandler _IIpjProjectListCtrlEvents_Event.OnSelChanged { add { add_OnSelChanged(value); } remove { remove_OnSelChanged(value); } }
        event _IIpjProjectListCtrlEvents_MouseDownEventHandler _IIpjProjectListCtrlEvents_Event.MouseDown { add { add_MouseDown(value); } remove { remove_MouseDown(value); } }
        event _IIpjProjectListCtrlEvents_DoubleClickEventHandler _IIpjProjectListCtrlEvents_Event.DoubleClick { add { add_DoubleClick(value); } remove { remove_DoubleClick(value); } }
        event _IIpjProjectListCtrlEvents_ClickEventHandler _IIpjProjectListCtrlEvents_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }

        private void Finalize()
        {
            try
            {
                // Locks on the provider instance, so teardown does not interleave with other code
                // that locks the same object.
                Monitor.Enter(this);
                // Because the fields are set to null below, a repeated call finds a null
                // connection point and does nothing.
                if (m_ConnectionPoint != null)
                {
                    foreach (_IIpjProjectListCtrlEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        // Each helper's cookie identifies that helper's own subscription at the
                        // connection point.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Drops the runtime callable wrapper's reference now, rather than when the
                    // garbage collector gets to it.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exit runs in finally, so the lock is released even when Unadvise or
                // ReleaseComObject throws; the empty catch swallows those exceptions, so teardown
                // reports no failure from them.
                Monitor.Exit(this);
            }
        }
    }
}
