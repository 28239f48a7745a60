/*
 * Bridges two more native event interfaces, file-record changes and file-list changes, to .NET
 * delegates, using the same pattern as the project tree control's events. Each event provider
 * lazily finds its connection point on the weakly referenced container, advises one new sink
 * helper per added delegate and records the sink's cookie in a list. A native event reaches every
 * advised sink of that interface, and each sink calls only the delegate it holds. Removing a
 * delegate unadvises its first matching sink, and removing the last sink releases the connection
 * point until the next add.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.InteropServices;

    #region Event Source Support classes
    /// <summary>
    /// Hidden from the type library and exposing no class interface, so COM callers see it only
    /// through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IIpjFileEvents_SinkHelper : _IIpjFileEvents
    {
        /// <summary>
        /// At most one of these two delegates is set per sink, chosen by the provider method that
        /// created the sink.
        /// </summary>
        public _IIpjFileEvents_OnFileChangedEventHandler m_OnFileChangedDelegate;
        public _IIpjFileEvents_OnFileUnchangedEventHandler m_OnFileUnchangedDelegate;
        /// <summary>
        /// Set from Advise's out value. Unadvise later needs exactly this number to drop the
        /// connection.
        /// </summary>
        public int m_dwCookie;



        /// <summary>
        /// changeType and record are forwarded untouched. The sink neither interprets the change
        /// code nor checks the record for null.
        /// </summary>
        public void OnFileChanged(System.Int32 changeType, IPJPROJECTTREELib.IpjFileRecord record)
        {
            if (m_OnFileChangedDelegate != null)
            {
                m_OnFileChangedDelegate(changeType, record);
                return;
            }
        }

        /// <summary>
        /// A sink made by add_OnFileChanged also receives this call and ignores it because its
        /// delegate here is null.
        /// </summary>
        public void OnFileUnchanged()
        {
            if (m_OnFileUnchangedDelegate != null)
            {
                m_OnFileUnchangedDelegate();
                return;
            }
        }

        /// <summary>
        /// Only the provider in this assembly builds sinks. It fills in the cookie and one delegate
        /// after construction.
        /// </summary>
        internal _IIpjFileEvents_SinkHelper()
        {
            m_dwCookie = 0;

            m_OnFileChangedDelegate = null;
            m_OnFileUnchangedDelegate = null;
        }
    }

    /// <summary>
    /// Handles adding and removing event handlers,
    /// and listening for native events using AdviseSink.
    /// </summary>
    internal sealed partial class _IIpjFileEvents_EventProvider : _IIpjFileEvents_Event, IDisposable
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
            // Same lazy lookup as the other providers, but with this interface's own GUID, so it
            // binds to the file events connection point. It runs under the caller's lock and
            // creates a fresh empty list each time.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            Guid guid = new Guid(
                    386557902,
                    (ushort)23290,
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
            // The list is recreated together with the connection point, so cookies from a released
            // connection point never sit next to new ones.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Two handlers added for OnFileChanged give two sinks. Every change is then delivered
        /// twice, once through each connection.
        /// </summary>
        public void add_OnFileChanged(_IIpjFileEvents_OnFileChangedEventHandler d)
        {
            _IIpjFileEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjFileEvents_SinkHelper();
                cookie = 0; 
            
                        
                // The cookie is stored only after Advise returns. If Advise throws, the sink is
                // neither stored nor reachable for Unadvise.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFileChangedDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// Scans for the first sink whose OnFileChanged delegate equals d and disconnects only that
        /// one. Sinks holding OnFileUnchanged delegates are skipped even when they are equal
        /// objects.
        /// </summary>
        public void remove_OnFileChanged(_IIpjFileEvents_OnFileChangedEventHandler d)
        {
            int index, count; 
            _IIpjFileEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjFileEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_OnFileChangedDelegate != null) && 
                            (sinkHelper.m_OnFileChangedDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            // Because count predates RemoveAt, this branch fires only when the
                            // removed sink was the last one of any kind on this provider.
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
        /// Shares the connection point and sink list with add_OnFileChanged. Whichever add comes
        /// first triggers Init.
        /// </summary>
        public void add_OnFileUnchanged(_IIpjFileEvents_OnFileUnchangedEventHandler d)
        {
            _IIpjFileEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjFileEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFileUnchangedDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// Example: with the list [A(OnFileChanged), B(OnFileUnchanged = d)], a call with d checks
        /// A, skips it, matches B at index 1 and unadvises it. A keeps the connection point alive.
        /// </summary>
        public void remove_OnFileUnchanged(_IIpjFileEvents_OnFileUnchangedEventHandler d)
        {
            int index, count; 
            _IIpjFileEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjFileEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_OnFileUnchangedDelegate != null) && 
                            (sinkHelper.m_OnFileUnchangedDelegate.Equals(d)))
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
        /// Stores only a weak reference to the container, cast eagerly so that an object without
        /// IConnectionPointContainer throws right away.
        /// </summary>
        public _IIpjFileEvents_EventProvider(Object container)
        {
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Suppressing finalization after the direct Finalize call means the cleanup runs at most
        /// once through this path.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        } 
    } 

    /// <summary>
    /// A helper class implementing the event sink interface.
    /// This class forwards native events to consumers via .Net events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IIpjFileListEvents_SinkHelper : _IIpjFileListEvents
    {
        /// <summary>
        /// The third delegate receives both the previous and the new current file in one call.
        /// </summary>
        public _IIpjFileListEvents_OnFileAddedEventHandler m_OnFileAddedDelegate;
        public _IIpjFileListEvents_OnFileRemovedEventHandler m_OnFileRemovedDelegate;
        public _IIpjFileListEvents_OnCurrentInventorFileChangedEventHandler m_OnCurrentInventorFileChangedDelegate;
        public int m_dwCookie;



        /// <summary>
        /// The file object is forwarded as the native control passed it, with no null check.
        /// </summary>
        public void OnFileAdded(IPJPROJECTTREELib.IpjFile file)
        {
            if (m_OnFileAddedDelegate != null)
            {
                m_OnFileAddedDelegate(file);
                return;
            }
        }

        /// <summary>
        /// Same shape as OnFileAdded. Sinks created for other file-list events ignore the call.
        /// </summary>
        public void OnFileRemoved(IPJPROJECTTREELib.IpjFile file)
        {
            if (m_OnFileRemovedDelegate != null)
            {
                m_OnFileRemovedDelegate(file);
                return;
            }
        }

        /// <summary>
        /// Arguments keep their order, old file first and new file second, when passed to the
        /// delegate.
        /// </summary>
        public void OnCurrentInventorFileChanged(IPJPROJECTTREELib.IpjFile oldFile, IPJPROJECTTREELib.IpjFile newFile)
        {
            if (m_OnCurrentInventorFileChangedDelegate != null)
            {
                m_OnCurrentInventorFileChangedDelegate(oldFile, newFile);
                return;
            }
        }

        /// <summary>
        /// Explicitly resets the cookie and all three delegates; the provider assigns one of them
        /// later.
        /// </summary>
        internal _IIpjFileListEvents_SinkHelper()
        {
            m_dwCookie = 0;

            m_OnFileAddedDelegate = null;
            m_OnFileRemovedDelegate = null;
            m_OnCurrentInventorFileChangedDelegate = null;
        }
    }

    /// <summary>
    /// Handles adding and removing event handlers,
    /// and listening for native events using AdviseSink.
    /// </summary>
    internal sealed partial class _IIpjFileListEvents_EventProvider : _IIpjFileListEvents_Event, IDisposable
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
            // Looks up the file-list events connection point with this interface's GUID. It is
            // called from any add_ method while m_ConnectionPoint is null.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            Guid guid = new Guid(
                    1513124048,
                    (ushort)23314,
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
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call costs one Advise on the native side and one list entry. Nothing merges
        /// handlers into a single connection.
        /// </summary>
        public void add_OnFileAdded(_IIpjFileListEvents_OnFileAddedEventHandler d)
        {
            _IIpjFileListEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjFileListEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFileAddedDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// One call removes at most one sink. A delegate added twice needs two calls before the
        /// list can empty.
        /// </summary>
        public void remove_OnFileAdded(_IIpjFileListEvents_OnFileAddedEventHandler d)
        {
            int index, count; 
            _IIpjFileListEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjFileListEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_OnFileAddedDelegate != null) && 
                            (sinkHelper.m_OnFileAddedDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            // Releasing the connection point here requires the list to be empty.
                            // Sinks for OnFileRemoved or OnCurrentInventorFileChanged keep it
                            // alive.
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
        /// Same steps as add_OnFileAdded, with the new sink carrying only the OnFileRemoved
        /// delegate.
        /// </summary>
        public void add_OnFileRemoved(_IIpjFileListEvents_OnFileRemovedEventHandler d)
        {
            _IIpjFileListEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjFileListEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnFileRemovedDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// If the list is null because nothing is registered, the call returns without touching the
        /// connection point.
        /// </summary>
        public void remove_OnFileRemoved(_IIpjFileListEvents_OnFileRemovedEventHandler d)
        {
            int index, count; 
            _IIpjFileListEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjFileListEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_OnFileRemovedDelegate != null) && 
                            (sinkHelper.m_OnFileRemovedDelegate.Equals(d)))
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
        /// The lock keeps a concurrent remove from releasing the connection point between the null
        /// check and Advise.
        /// </summary>
        public void add_OnCurrentInventorFileChanged(_IIpjFileListEvents_OnCurrentInventorFileChangedEventHandler d)
        {
            _IIpjFileListEvents_SinkHelper sinkHelper;
            int cookie;

            lock(this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                    
                sinkHelper = new _IIpjFileListEvents_SinkHelper();
                cookie = 0; 
            
                        
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnCurrentInventorFileChangedDelegate = d;
                m_aEventSinkHelpers.Add(sinkHelper);
            }             
        }

        /// <summary>
        /// The equality test checks the stored delegate for null first. Sinks for the other two
        /// events hold null here and are passed over.
        /// </summary>
        public void remove_OnCurrentInventorFileChanged(_IIpjFileListEvents_OnCurrentInventorFileChangedEventHandler d)
        {
            int index, count; 
            _IIpjFileListEvents_SinkHelper sinkHelper;
            
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    count = m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        sinkHelper = (_IIpjFileListEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_OnCurrentInventorFileChangedDelegate != null) && 
                            (sinkHelper.m_OnCurrentInventorFileChangedDelegate.Equals(d)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                           
                            // When this was the only sink, both fields are cleared, and a later
                            // add of any file-list event finds the connection point again through
                            // Init.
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
        /// The weak reference lets the container be collected even while this provider still
        /// exists.
        /// </summary>
        public _IIpjFileListEvents_EventProvider(Object container)
        {
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Finalize is invoked directly before GC.SuppressFinalize, as in the other two providers.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        } 
    } 

    #endregion
}
