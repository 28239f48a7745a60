/*
 * Connects .NET event handlers to the control's COM connection point and disconnects them again.
 * Each add method takes a lock on the provider and, on first use, looks up the connection point
 * through Init. It then wraps the handler in a new sink helper, advises it and stores it in a
 * shared list. Each remove method finds the first helper holding an equal delegate and unadvises
 * it by its cookie. When that helper was the last one, the method releases the connection point,
 * so the next add starts again with Init. All nine event pairs share the same lock, list and
 * connection point.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System;
using System.Collections;
using System.Threading;
namespace IPJPROJECTLISTLib
{
    // Event provider for events raised by the control

    internal sealed partial class _IIpjProjectListCtrlEvents_EventProvider : _IIpjProjectListCtrlEvents_Event, IDisposable
    {
        // Methods
        public void add_OnOpen(_IIpjProjectListCtrlEvents_OnOpenEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                // Locks on the provider itself so that adds and removes for any event never
                // interleave, since they all change the same list and connection point.
                Monitor.Enter(this);
                // A null connection point means no handler is attached, because none was ever
                // added or the last one was removed. Init then finds the connection point again
                // and creates a fresh empty list.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Every subscription gets its own helper and its own Advise connection, even when
                // the delegate is already subscribed. Adding the same handler twice creates two
                // connections, and the handler then runs twice per event.
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                // Advise gives the helper to the control as a sink and returns a cookie that
                // identifies this connection. If Advise throws, the helper is never stored and the
                // finally block still releases the lock.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is set after Advise. The helper checks for null before forwarding,
                // so an event arriving in between is ignored rather than failing.
                helper.m_OnOpenDelegate = value;
                // Storing the helper is what lets a later remove find it and its cookie.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnOpen(_IIpjProjectListCtrlEvents_OnOpenEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                // A null list means no handler is connected, so removing a handler that was never
                // added, or was already removed, does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // count is read before any removal. It counts helpers for all events together,
                    // not just OnOpen helpers.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Delegate Equals compares target and method, so a new delegate built from
                        // the same object and method matches the one that was added. Helpers for
                        // other events have this field null and are skipped.
                        if ((helper.m_OnOpenDelegate != null) && helper.m_OnOpenDelegate.Equals(value))
                        {
                            // Only the first match is removed, and the loop breaks right
                            // afterwards, so the index shift caused by RemoveAt never affects the
                            // iteration. A handler added twice needs two removes.
                            m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie stored at add time identifies the one connection to drop,
                            // leaving other helpers advised.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count holds the size before RemoveAt, so 1 means the list is now
                            // empty. Example: one OnOpen and one Click handler give count 2.
                            // Removing OnOpen keeps the connection point for Click; removing Click
                            // afterwards sees count 1 and releases it.
                            if (count <= 1)
                            {
                                // Releasing the connection point and nulling both fields returns
                                // the provider to its starting state, which the add methods detect
                                // through the null connection point.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnNew(_IIpjProjectListCtrlEvents_OnNewEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only m_OnNewDelegate is set, so this helper forwards OnNew and ignores every
                // other event.
                helper.m_OnNewDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnNew(_IIpjProjectListCtrlEvents_OnNewEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Matches only helpers created by add_OnNew. A helper made by add_OnOpen
                        // for the same object is untouched, because its m_OnNewDelegate is null.
                        if ((helper.m_OnNewDelegate != null) && helper.m_OnNewDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnDelete(_IIpjProjectListCtrlEvents_OnDeleteEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // OnDelete handlers receive a bool by reference through the helper, so the value
                // they leave in it goes back to the control.
                helper.m_OnDeleteDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnDelete(_IIpjProjectListCtrlEvents_OnDeleteEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnDeleteDelegate != null) && helper.m_OnDeleteDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling the list here makes any later remove, for any event,
                                // return without searching until a new add runs Init.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnRename(_IIpjProjectListCtrlEvents_OnRenameEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // OnRename takes no arguments, so the helper simply calls this delegate when the
                // control fires the event.
                helper.m_OnRenameDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnRename(_IIpjProjectListCtrlEvents_OnRenameEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnRenameDelegate != null) && helper.m_OnRenameDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // The list is dropped together with the connection point, keeping
                                // the rule that both are null or both are set after a remove.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnSelChange(_IIpjProjectListCtrlEvents_OnSelChangeEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // OnSelChange handlers also receive a bool by reference, which flows back to the
                // control.
                helper.m_OnSelChangeDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnSelChange(_IIpjProjectListCtrlEvents_OnSelChangeEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnSelChangeDelegate != null) && helper.m_OnSelChangeDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Any later add for OnSelChange or any other event goes through
                                // Init again and gets a new connection point.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnSelChanged(_IIpjProjectListCtrlEvents_OnSelChangedEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // OnSelChanged has no arguments, so only the notification itself reaches this
                // handler.
                helper.m_OnSelChangedDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnSelChanged(_IIpjProjectListCtrlEvents_OnSelChangedEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_OnSelChangedDelegate != null) && helper.m_OnSelChangedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_MouseDown(_IIpjProjectListCtrlEvents_MouseDownEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // MouseDown handlers get the control's four arguments in the same order the
                // control passes them.
                helper.m_MouseDownDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_MouseDown(_IIpjProjectListCtrlEvents_MouseDownEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Because count covers all events, the connection point outlives a
                            // removed MouseDown handler whenever handlers for other events are
                            // still attached.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_DoubleClick(_IIpjProjectListCtrlEvents_DoubleClickEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper's DoubleClick forwards only to this delegate. Handlers added through
                // add_Click live in separate helpers and are not called.
                helper.m_DoubleClickDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_DoubleClick(_IIpjProjectListCtrlEvents_DoubleClickEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_DoubleClickDelegate != null) && helper.m_DoubleClickDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_Click(_IIpjProjectListCtrlEvents_ClickEventHandler value)
        {
            _IIpjProjectListCtrlEvents_SinkHelper helper;
            int cookie;
            try
            {
                Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IIpjProjectListCtrlEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Click handlers take no arguments. The helper stays advised until remove_Click
                // finds this exact delegate.
                helper.m_ClickDelegate = value;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_Click(_IIpjProjectListCtrlEvents_ClickEventHandler value)
        {
            try
            {
                Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IIpjProjectListCtrlEvents_SinkHelper helper = (_IIpjProjectListCtrlEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // As in the other remove methods, count is the size before RemoveAt,
                            // so this branch runs only for the last helper of any event.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        // Constructor
        public _IIpjProjectListCtrlEvents_EventProvider(object container)
        {
            // Holds the control's connection-point container only weakly, so the provider does not
            // keep the COM object alive. The explicit cast throws at construction if the object
            // does not implement IConnectionPointContainer.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
        }


        // Internal helper methods
        private void Init()
        {
            // Called only from the add methods, under the lock, when no connection point is held.
            // It reads the container through the weak reference, so the control must still be
            // alive at that moment.
            IConnectionPoint cp = null;

            // Interface ID passed to FindConnectionPoint to select the control's event connection
            // point. It must match what the control publishes for its events.
            Guid g = new Guid("{81CF31AF-36CB-11D4-9D09-00C04F8EFDB5}");
            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cp);

            // The out parameter is already typed IConnectionPoint, so the as cast leaves the value
            // unchanged.
            m_ConnectionPoint = cp as IConnectionPoint;

            // A new list is created each time, because the last remove sets the list to null
            // together with the connection point.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void Dispose()
        {
            // Calls Finalize directly, then suppresses the finalizer so it does not run again when
            // the object is collected.
            Finalize();
            GC.SuppressFinalize(this);
        }

        // Fields
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sink helpers for all events in subscription order. It is null before the first add and
        /// after the last remove, exactly when m_ConnectionPoint is null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The control's event connection point. It is set by Init and released by the remove that
        /// drops the last helper.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
    }
}
