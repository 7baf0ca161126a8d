/*
 * Bridges managed event subscriptions to a COM connection point on the container object passed to
 * the constructor. Each add_ method looks up the connection point on first use, creates a new sink
 * helper, registers it with Advise, and stores the returned cookie and the single handler on that
 * helper before keeping it in a shared list. Each remove_ method scans that list for the first
 * helper whose field for its own event equals the handler, unregisters it with Unadvise and drops
 * it. Removing the last helper of any kind releases the connection point and clears the list, so
 * the next add starts over through Init. All add and remove calls serialize on a lock taken on the
 * instance itself.
 */
namespace PLActiveMapLib {
    using System;
    using System.Runtime.InteropServices;
    internal sealed partial class _DPLActiveMapEvents_EventProvider : PLActiveMapLib._DPLActiveMapEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor and never cleared here, so Init can look the connection
        /// point up again after it has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per successful add call, across every event kind, each carrying
        /// its cookie and one delegate. It is null before the first add and again after the last
        /// remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no connection; add methods test this field to decide whether Init must run,
        /// and remove methods null it when the last helper goes.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs only from add methods, while the lock is held and only when m_ConnectionPoint is
        /// null. It asks the container for the connection point of the interface identified below
        /// and starts a fresh, empty helper list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // Sixteen bytes forming the interface identifier passed to FindConnectionPoint, which
            // takes the GUID by reference, hence the local variable.
            System.Guid tmp = new System.Guid(new byte[] {
                        153,
                        163,
                        98,
                        209,
                        34,
                        197,
                        102,
                        67,
                        128,
                        227,
                        101,
                        83,
                        45,
                        85,
                        61,
                        54});
            // The out parameter receives the connection point for that interface; all later Advise
            // and Unadvise calls go through it.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            // Creating the list here ties its lifetime to the connection: both fields become
            // non-null together in Init and are set to null together by the remove methods.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call registers a separate sink, even for a handler already added, so adding one
        /// handler twice gives two helpers and two cookies, and two removes are needed to undo it.
        /// </summary>
        public void add_MapLButtonDown(_DPLActiveMapEvents_MapLButtonDownEventHandler handler) {
            // Locking on this serializes every add and remove, so the lazy Init, the Advise and
            // the list update happen as one step relative to other subscriptions.
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source, which calls into it for events from
                // then on; the cookie identifies this one registration and is what Unadvise takes
                // later.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // Keeping the cookie on the helper lets a remove method unregister it from the
                // list entry alone. If Advise throws, execution never reaches here and nothing is
                // added to the list.
                sinkHelper.m_dwCookie = cookie;
                // remove_MapLButtonDown finds this helper through this field; the other remove
                // methods test their own fields.
                sinkHelper.m_MapLButtonDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes at most one registration: the first helper in list order whose MapLButtonDown
        /// delegate equals the handler. A handler never added, or a call while the list is null,
        /// changes nothing.
        /// </summary>
        public void remove_MapLButtonDown(_DPLActiveMapEvents_MapLButtonDownEventHandler handler) {
            lock(this) {
                // A null list means no connection exists, which also covers a removal before any
                // add.
                if ((m_aEventSinkHelpers != null)) {
                    // The count is taken before removal and totals helpers of every event kind,
                    // not just this one.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Delegate Equals compares target and method, so a newly built delegate
                        // for the same method on the same object matches the stored one. The null
                        // test passes over helpers registered for other events.
                        if (((sinkHelper.m_MapLButtonDownDelegate != null) 
                                    && sinkHelper.m_MapLButtonDownDelegate.Equals(handler))) {
                            // The loop stops right after this removal, so the shifted indices and
                            // the stale count are never used.
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise with the stored cookie tells the COM source to stop calling
                            // this helper.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // True only when the removed helper was the last of any kind. For
                            // example, count 3 with a match at index 1 keeps the connection and
                            // leaves two helpers, while count 1 with a match at index 0 tears it
                            // down.
                            if ((count == 1)) {
                                // ReleaseComObject drops the wrapper's reference to the connection
                                // point; nulling both fields afterwards makes the next add call
                                // Init again.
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
        /// Same subscription steps as add_MapLButtonDown; the handler goes in the MapLObjectClick
        /// field, so only remove_MapLObjectClick will find this helper.
        /// </summary>
        public void add_MapLObjectClick(_DPLActiveMapEvents_MapLObjectClickEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MapLObjectClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Looks only at the MapLObjectClick field, so helpers added through other add methods are
        /// skipped even if they hold the same delegate object.
        /// </summary>
        public void remove_MapLObjectClick(_DPLActiveMapEvents_MapLObjectClickEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MapLObjectClickDelegate != null) 
                                    && sinkHelper.m_MapLObjectClickDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Teardown depends on the total count, so removing the last
                            // MapLObjectClick handler keeps the connection while helpers for other
                            // events remain.
                            if ((count == 1)) {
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
        /// Registers a new sink for MapRObjectClick; calling Init first if the connection was
        /// released or never made.
        /// </summary>
        public void add_MapRObjectClick(_DPLActiveMapEvents_MapRObjectClickEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MapRObjectClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Finds the first helper whose MapRObjectClick delegate equals the handler and unregisters
        /// only that one.
        /// </summary>
        public void remove_MapRObjectClick(_DPLActiveMapEvents_MapRObjectClickEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MapRObjectClickDelegate != null) 
                                    && sinkHelper.m_MapRObjectClickDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Only a list of exactly one helper leads to releasing the connection
                            // point.
                            if ((count == 1)) {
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
        /// Adds a sink carrying the MapObjectMouseOver handler, with its own cookie from Advise.
        /// </summary>
        public void add_MapObjectMouseOver(_DPLActiveMapEvents_MapObjectMouseOverEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MapObjectMouseOverDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removal for MapObjectMouseOver; does nothing when the list is null or no helper matches.
        /// </summary>
        public void remove_MapObjectMouseOver(_DPLActiveMapEvents_MapObjectMouseOverEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MapObjectMouseOverDelegate != null) 
                                    && sinkHelper.m_MapObjectMouseOverDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Releasing here also drops the list, so both fields return to their
                            // state before the first add.
                            if ((count == 1)) {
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
        /// Subscription for MapZoomChange; each call costs one Advise on the connection point.
        /// </summary>
        public void add_MapZoomChange(_DPLActiveMapEvents_MapZoomChangeEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MapZoomChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Unregisters the first matching MapZoomChange helper, in the order helpers were added.
        /// </summary>
        public void remove_MapZoomChange(_DPLActiveMapEvents_MapZoomChangeEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MapZoomChangeDelegate != null) 
                                    && sinkHelper.m_MapZoomChangeDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Compares against the count taken before removal, so 1 here means the
                            // list is now empty.
                            if ((count == 1)) {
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
        /// Adds a helper holding the MapObjectMouseOut handler and its cookie.
        /// </summary>
        public void add_MapObjectMouseOut(_DPLActiveMapEvents_MapObjectMouseOutEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MapObjectMouseOutDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removal for MapObjectMouseOut follows the same scan, Unadvise and last-helper teardown.
        /// </summary>
        public void remove_MapObjectMouseOut(_DPLActiveMapEvents_MapObjectMouseOutEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MapObjectMouseOutDelegate != null) 
                                    && sinkHelper.m_MapObjectMouseOutDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count == 1)) {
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
        /// Subscription for MapLButtonDblClick; the connection is looked up first if
        /// m_ConnectionPoint is null.
        /// </summary>
        public void add_MapLButtonDblClick(_DPLActiveMapEvents_MapLButtonDblClickEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MapLButtonDblClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one MapLButtonDblClick registration, leaving any duplicate registrations of the
        /// same handler in place.
        /// </summary>
        public void remove_MapLButtonDblClick(_DPLActiveMapEvents_MapLButtonDblClickEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_MapLButtonDblClickDelegate != null) 
                                    && sinkHelper.m_MapLButtonDblClickDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count == 1)) {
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
        /// Adds a helper holding the ContextMenuItemClicked handler.
        /// </summary>
        public void add_ContextMenuItemClicked(_DPLActiveMapEvents_ContextMenuItemClickedEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ContextMenuItemClickedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Matches on the ContextMenuItemClicked field and unregisters only the first match.
        /// </summary>
        public void remove_ContextMenuItemClicked(_DPLActiveMapEvents_ContextMenuItemClickedEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ContextMenuItemClickedDelegate != null) 
                                    && sinkHelper.m_ContextMenuItemClickedDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count == 1)) {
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
        /// Adds a helper holding the ContextMenuShow handler.
        /// </summary>
        public void add_ContextMenuShow(_DPLActiveMapEvents_ContextMenuShowEventHandler handler) {
            lock(this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = new PLActiveMapLib._DPLActiveMapEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ContextMenuShowDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removal for ContextMenuShow; if this helper was the only one left, the connection point
        /// is released as well.
        /// </summary>
        public void remove_ContextMenuShow(_DPLActiveMapEvents_ContextMenuShowEventHandler handler) {
            lock(this) {
                if ((m_aEventSinkHelpers != null)) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1)) {
                        PLActiveMapLib._DPLActiveMapEvents_SinkHelper sinkHelper = ((PLActiveMapLib._DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ContextMenuShowDelegate != null) 
                                    && sinkHelper.m_ContextMenuShowDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count == 1)) {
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
        /// The cast throws InvalidCastException at construction if the object does not implement
        /// IConnectionPointContainer; no COM call is made until the first add.
        /// </summary>
        public _DPLActiveMapEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Looks up a non-public instance method named Finalize by reflection and invokes it
        /// directly, then calls SuppressFinalize so the garbage collector does not call the
        /// finalizer again for this object.
        /// </summary>
        public void Dispose() {
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
