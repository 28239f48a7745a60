/*
 * Bridges the project tree control's COM connection point to .NET delegates. The event provider
 * wraps the control's connection point container. On the first add_ call it looks up the
 * connection point. For every delegate added, it creates a fresh sink helper, advises it and keeps
 * it in a list with its cookie. When the native control fires an event, every advised sink
 * receives it and invokes only the delegate it was created for. Removing a delegate unadvises the
 * first matching sink, and removing the last one releases the connection point, so the next add
 * starts over with Init.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.InteropServices;

    #region ActiveX Control support classes

    /// <summary>
    /// A helper class implementing the event sink interface.
    /// This class forwards native events to consumers via .Net events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IIpjProjectTreeCtrlEvents_SinkHelper : _IIpjProjectTreeCtrlEvents
    {
        /// <summary>
        /// One sink is created per added delegate, so normally only one of these five fields is
        /// non-null. The provider assigns it after Advise succeeds.
        /// </summary>
        public _IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler m_OnOpenIncludedProjectDelegate;
        public _IIpjProjectTreeCtrlEvents_OnIncludedProjectOpenedEventHandler m_OnIncludedProjectOpenedDelegate;
        public _IIpjProjectTreeCtrlEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _IIpjProjectTreeCtrlEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        public _IIpjProjectTreeCtrlEvents_ClickEventHandler m_ClickDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink. The remove_ methods pass it to
        /// Unadvise so that only this sink's connection is ended.
        /// </summary>
        public int m_dwCookie;



        /// <summary>
        /// Called by the native control through the event interface. The flag is passed by
        /// reference, so whatever the handler writes to it goes back to the native caller when this
        /// method returns. With no handler, the flag goes back unchanged.
        /// </summary>
        public void OnOpenIncludedProject(ref System.Boolean value)
        {
            // The delegate is null until the provider assigns it after Advise, and it stays null
            // on sinks made for other events. In both cases the event is dropped silently.
            if (m_OnOpenIncludedProjectDelegate != null)
            {
                m_OnOpenIncludedProjectDelegate(ref value);
                return;
            }
        }

        /// <summary>
        /// Carries no arguments, so the sink only forwards the notification to its single delegate,
        /// if one is set.
        /// </summary>
        public void OnIncludedProjectOpened()
        {
            if (m_OnIncludedProjectOpenedDelegate != null)
            {
                m_OnIncludedProjectOpenedDelegate();
                return;
            }
        }

        /// <summary>
        /// Button, shift state and coordinates are forwarded exactly as received, with no
        /// conversion or range check.
        /// </summary>
        public void MouseDown(System.Int32 button, System.Boolean shift, System.Int32 x, System.Int32 y)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(button, shift, x, y);
                return;
            }
        }

        /// <summary>
        /// Same pattern as Click: no arguments, and nothing happens unless this sink was created by
        /// add_DoubleClick.
        /// </summary>
        public void DoubleClick()
        {
            if (m_DoubleClickDelegate != null)
            {
                m_DoubleClickDelegate();
                return;
            }
        }

        /// <summary>
        /// Only a sink created by add_Click has this delegate set. Sinks made for other events
        /// receive the call too and ignore it.
        /// </summary>
        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
                return;
            }
        }

        /// <summary>
        /// Internal, so sinks are created inside this assembly, by the provider. The explicit
        /// resets match the fields' default values.
        /// </summary>
        internal _IIpjProjectTreeCtrlEvents_SinkHelper()
        {
            m_dwCookie = 0;

            m_OnOpenIncludedProjectDelegate = null;
            m_OnIncludedProjectOpenedDelegate = null;
            m_MouseDownDelegate = null;
            m_DoubleClickDelegate = null;
            m_ClickDelegate = null;
        }
    }

    /// <summary>
    /// Handles adding and removing event handlers,
    /// and listening for native events using AdviseSink.
    /// </summary>
    internal sealed partial class _IIpjProjectTreeCtrlEvents_EventProvider : _IIpjProjectTreeCtrlEvents_Event, IDisposable
    {
        /// <summary>
        /// Stores a connection point container for dealing with connections.
        /// </summary>
        WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// List of currently active event sinks for floating semantics.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The IConnectionPoint corresponding to the events we want to recieve, if any.
        /// We hold a single IConnectionPoint for the single connection point, even 
        /// if many managed clients have registered delegates for our events.
        /// We use this object to hook and unhook from native events using Advise and Unadvise.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Initialize the connection.
        /// </summary>
        private void Init()
        {
            // Runs under the caller's lock whenever m_ConnectionPoint is null, which is on first
            // use and again after the last handler was removed. It casts the weakly held container
            // back to IConnectionPointContainer and asks it for the connection point of the event
            // interface identified by the GUID built below. It then starts an empty sink list.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            Guid guid = new Guid(
                    3521176370,
                    (ushort)23307,
                    (ushort)4564,
                    157,
                    52,
                    0,
                    192,
                    79,
                    142, 
                    253,
                    181);

            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out tmp);
            // FindConnectionPoint already yields an IConnectionPoint, so this cast only restates
            // the type.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Every call advises a new sink, even when the same delegate is already registered. Adding
        /// d twice makes two connections, and d then runs twice per event.
        /// </summary>
        public void add_OnOpenIncludedProject(_IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler d)
        {
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            int cookie;

            // Locking serializes all add and remove calls on this provider, so Init, the list and
            // the connection point field are never changed by two threads at once.
            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjProjectTreeCtrlEvents_SinkHelper();
                cookie = 0; 
            
                        
                // Advise happens before the delegate is stored. An event raised in that window
                // reaches a sink whose fields are still null and is ignored. If Advise throws, the
                // sink never reaches the list.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnOpenIncludedProjectDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// Walks the sinks in order and stops after the first one whose delegate equals d, so one
        /// call undoes one add. Example: with the list [A(Click), B(OnOpenIncludedProject = d)] and
        /// count 2, index 0 fails the test and index 1 matches. B is removed and unadvised, and the
        /// connection point stays because count was 2.
        /// </summary>
        public void remove_OnOpenIncludedProject(_IIpjProjectTreeCtrlEvents_OnOpenIncludedProjectEventHandler d)
        {
            int index, count; 
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                // Null before the first add and after the last remove, so a remove at those times
                // does nothing. A delegate that was never added also leaves everything untouched.
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjProjectTreeCtrlEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_OnOpenIncludedProjectDelegate != null) && 
                            (sinkHelper.m_OnOpenIncludedProjectDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            // count was taken before RemoveAt, so 1 here means the list is now
                            // empty. The connection point is released and both fields are cleared,
                            // which makes the next add_ call run Init again.
                            if (count == 1)    // Only element in collection
                            {      
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
        
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            
                            // Leaving right after RemoveAt keeps the loop from using the stale
                            // count and the shifted indices.
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_OnOpenIncludedProject, but the new sink carries only the
        /// OnIncludedProjectOpened delegate, so it forwards nothing else.
        /// </summary>
        public void add_OnIncludedProjectOpened(_IIpjProjectTreeCtrlEvents_OnIncludedProjectOpenedEventHandler d)
        {
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjProjectTreeCtrlEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnIncludedProjectOpenedDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// The match uses Delegate.Equals, so a new delegate built from the same target and method
        /// also matches and removes the sink.
        /// </summary>
        public void remove_OnIncludedProjectOpened(_IIpjProjectTreeCtrlEvents_OnIncludedProjectOpenedEventHandler d)
        {
            int index, count; 
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjProjectTreeCtrlEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_OnIncludedProjectOpenedDelegate != null) && 
                            (sinkHelper.m_OnIncludedProjectOpenedDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            if (count == 1)    // Only element in collection
                            {      
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
        
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Each MouseDown handler gets its own connection. With three handlers added, the control
        /// calls three sinks for every mouse press.
        /// </summary>
        public void add_MouseDown(_IIpjProjectTreeCtrlEvents_MouseDownEventHandler d)
        {
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjProjectTreeCtrlEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseDownDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// Example: with sinks [A(MouseDown = d), B(MouseDown = d)], the first call removes A only.
        /// A second call is needed to remove B, and that call releases the connection point.
        /// </summary>
        public void remove_MouseDown(_IIpjProjectTreeCtrlEvents_MouseDownEventHandler d)
        {
            int index, count; 
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjProjectTreeCtrlEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_MouseDownDelegate != null) && 
                            (sinkHelper.m_MouseDownDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            if (count == 1)    // Only element in collection
                            {      
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
        
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The lock is on the provider itself, so this add waits for any remove running on another
        /// thread.
        /// </summary>
        public void add_DoubleClick(_IIpjProjectTreeCtrlEvents_DoubleClickEventHandler d)
        {
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjProjectTreeCtrlEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DoubleClickDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// Unadvise runs after the sink has left the list. The sink stays reachable through the
        /// local variable until the cookie has been passed.
        /// </summary>
        public void remove_DoubleClick(_IIpjProjectTreeCtrlEvents_DoubleClickEventHandler d)
        {
            int index, count; 
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjProjectTreeCtrlEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_DoubleClickDelegate != null) && 
                            (sinkHelper.m_DoubleClickDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            if (count == 1)    // Only element in collection
                            {      
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
        
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Init runs only when m_ConnectionPoint is null, so later adds of any event type reuse the
        /// same connection point.
        /// </summary>
        public void add_Click(_IIpjProjectTreeCtrlEvents_ClickEventHandler d)
        {
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjProjectTreeCtrlEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ClickDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// The connection point and the list are shared by every event type on this provider.
        /// Removing the last Click sink releases the connection point only if no sink of another
        /// type remains.
        /// </summary>
        public void remove_Click(_IIpjProjectTreeCtrlEvents_ClickEventHandler d)
        {
            int index, count; 
            _IIpjProjectTreeCtrlEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjProjectTreeCtrlEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_ClickDelegate != null) && 
                            (sinkHelper.m_ClickDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            if (count == 1)    // Only element in collection
                            {      
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
        
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The container is held through a WeakReference, so the provider does not keep the control
        /// alive. The cast makes a container without IConnectionPointContainer fail here, not later
        /// in Init.
        /// </summary>
        public _IIpjProjectTreeCtrlEvents_EventProvider(Object container)
        {
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Calls Finalize directly, then GC.SuppressFinalize so that the garbage collector does not
        /// run the finalizer a second time for this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        } 
    } 

    #endregion
}
