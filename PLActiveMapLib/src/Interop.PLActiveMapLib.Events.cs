/*
 * Bridges the map control's COM events to .NET delegates. PLActiveMap joins the control's dispatch
 * interface with its event interface, and the ComEventInterface attribute names the provider class
 * that runs the events. Each attached handler gets its own _DPLActiveMapEvents_SinkHelper: the
 * control calls the sink's interface method, and the sink passes the arguments unchanged to its
 * delegate field. The provider keeps the connection point and the list of sinks, and its finalizer
 * uses each sink's cookie to unadvise it before releasing the connection point.
 */
namespace PLActiveMapLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Coclass interface of the map control: the dispatch interface and its events under one name.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("3D86B210-BD99-4578-9766-0A19ECAFC30D")]
    [CoClassAttribute(typeof(PLActiveMapClass))]
    public interface PLActiveMap : _DPLActiveMap, _DPLActiveMapEvents_Event {
    }

    /// <summary>
    /// Event side of the coclass; the events are attached through _DPLActiveMapEvents_EventProvider.
    /// </summary>
    [ComVisibleAttribute(false)]
    [ComEventInterfaceAttribute(typeof(_DPLActiveMapEvents), typeof(_DPLActiveMapEvents_EventProvider))]
    public interface _DPLActiveMapEvents_Event {
    }

    /// <summary>
    /// One sink per attached handler: the control calls the interface method and the sink hands it
    /// on to the one delegate field that is set.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _DPLActiveMapEvents_SinkHelper : _DPLActiveMapEvents {
        
        /// <summary>
        /// Cookie of this sink's connection. The finalizer passes it to Unadvise, so it must hold
        /// the value that identifies this sink at the connection point.
        /// </summary>
        public int m_dwCookie;
        public _DPLActiveMapEvents_MapLButtonDownEventHandler m_MapLButtonDownDelegate;
        public _DPLActiveMapEvents_MapLObjectClickEventHandler m_MapLObjectClickDelegate;
        public _DPLActiveMapEvents_MapRObjectClickEventHandler m_MapRObjectClickDelegate;
        public _DPLActiveMapEvents_MapObjectMouseOverEventHandler m_MapObjectMouseOverDelegate;
        public _DPLActiveMapEvents_MapZoomChangeEventHandler m_MapZoomChangeDelegate;
        public _DPLActiveMapEvents_MapObjectMouseOutEventHandler m_MapObjectMouseOutDelegate;
        public _DPLActiveMapEvents_MapLButtonDblClickEventHandler m_MapLButtonDblClickDelegate;
        public _DPLActiveMapEvents_ContextMenuItemClickedEventHandler m_ContextMenuItemClickedDelegate;
        public _DPLActiveMapEvents_ContextMenuShowEventHandler m_ContextMenuShowDelegate;
        
        /// <summary>
        /// Internal, so sinks are created only inside this assembly.
        /// </summary>
        internal _DPLActiveMapEvents_SinkHelper() {
            m_dwCookie = 0;
        }
        
        /// <summary>
        /// Each event method does nothing when its delegate is null, so an event reaching a sink
        /// made for another event is dropped instead of raising NullReferenceException.
        /// </summary>
        public void MapLButtonDown(double x, double y, int shiftPressed) {
            if ((m_MapLButtonDownDelegate != null)) {
                m_MapLButtonDownDelegate(x, y, shiftPressed);
            }
        }
        
        public void MapLObjectClick(int id, int nFlags) {
            if ((m_MapLObjectClickDelegate != null)) {
                m_MapLObjectClickDelegate(id, nFlags);
            }
        }
        
        public void MapRObjectClick(int id) {
            if ((m_MapRObjectClickDelegate != null)) {
                m_MapRObjectClickDelegate(id);
            }
        }
        
        public void MapObjectMouseOver(int id) {
            if ((m_MapObjectMouseOverDelegate != null)) {
                m_MapObjectMouseOverDelegate(id);
            }
        }
        
        public void MapZoomChange(int mapId, int zoomId) {
            if ((m_MapZoomChangeDelegate != null)) {
                m_MapZoomChangeDelegate(mapId, zoomId);
            }
        }
        
        public void MapObjectMouseOut(int id) {
            if ((m_MapObjectMouseOutDelegate != null)) {
                m_MapObjectMouseOutDelegate(id);
            }
        }
        
        public void MapLButtonDblClick(double x, double y, int shiftPressed) {
            if ((m_MapLButtonDblClickDelegate != null)) {
                m_MapLButtonDblClickDelegate(x, y, shiftPressed);
            }
        }
        
        public void ContextMenuItemClicked(double x, double y, int id) {
            if ((m_ContextMenuItemClickedDelegate != null)) {
                m_ContextMenuItemClickedDelegate(x, y, id);
            }
        }
        
        public void ContextMenuShow(double x, double y, int screenx, int screeny) {
            if ((m_ContextMenuShowDelegate != null)) {
                m_ContextMenuShowDelegate(x, y, screenx, screeny);
            }
        }
    }

    internal sealed partial class _DPLActiveMapEvents_EventProvider {
        
        /// <summary>
        /// Unadvises every sink still attached and releases the connection point.
        /// </summary>
        ~_DPLActiveMapEvents_EventProvider() {
            // Locking on the provider keeps this teardown from running at the same time as any
            // other block that locks the same object.
            lock(this) {
                // Once torn down this field is null, so the body runs at most once per provider.
                // With no connection point there is nothing to unadvise.
                if ((m_ConnectionPoint != null)) {
                    // Any exception is swallowed, because one escaping a finalizer would end the
                    // process.
                    try {
                        for (int index = 0; (index < m_aEventSinkHelpers.Count); index = (index + 1)) {
                            // The list is untyped, so each entry is cast back to the sink type to
                            // read its cookie.
                            m_ConnectionPoint.Unadvise(((_DPLActiveMapEvents_SinkHelper)(m_aEventSinkHelpers[index])).m_dwCookie);
                        }
                        // Drops the runtime wrapper's reference to the connection point instead of
                        // waiting for the wrapper itself to be collected.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                    catch (System.Exception) {
                    }
                    // Cleared whether or not the calls above succeeded, so the provider holds
                    // neither object afterwards.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
