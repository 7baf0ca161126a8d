/*
 * Relays events from the map component to .NET handlers. The COM component calls the multicaster
 * through the _DPLActiveMapEvents interface. Each callback copies its arguments into a new
 * instance of the matching event class and hands that object to the matching RaiseOn method of the
 * parent control. The nine event classes only hold those arguments, and the nine delegates give
 * handlers a signature of sender plus one holder. The only shared state is the multicaster's
 * reference to its parent, set once in the constructor.
 */
namespace AxPLActiveMapLib
{
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The id is passed through exactly as the map component supplied it; this class neither checks
    /// nor changes it.
    /// </summary>
    public class _DPLActiveMapEvents_MapRObjectClickEvent
    {
        /// <summary>
        /// The field is public and not readonly, so any code holding the event object, a handler
        /// included, can overwrite the id after construction.
        /// </summary>
        public int id;
        
        public _DPLActiveMapEvents_MapRObjectClickEvent(int id)
        {
            this.id = id;
        }
    }

    /// <summary>
    /// This has the same single-id shape as _DPLActiveMapEvents_MapRObjectClickEvent. The
    /// mouse-over and mouse-out classes differ only in their type, and the type is what lets a
    /// handler signature accept one event and not the other.
    /// </summary>
    public class _DPLActiveMapEvents_MapObjectMouseOverEvent
    {
        public int id;
        
        public _DPLActiveMapEvents_MapObjectMouseOverEvent(int id)
        {
            this.id = id;
        }
    }

    public class _DPLActiveMapEvents_MapObjectMouseOutEvent
    {
        public int id;
        
        public _DPLActiveMapEvents_MapObjectMouseOutEvent(int id)
        {
            this.id = id;
        }
    }

    public class _DPLActiveMapEvents_MapLButtonDownEvent
    {
        /// <summary>
        /// The position arrives as doubles and the constructor stores it unrounded.
        /// </summary>
        public double x;
        public double y;
        /// <summary>
        /// This is an int, not a bool, and it is stored as given, so reading its value is left to
        /// the handler.
        /// </summary>
        public int shiftPressed;
        
        public _DPLActiveMapEvents_MapLButtonDownEvent(double x, double y, int shiftPressed)
        {
            this.x = x;
            this.y = y;
            this.shiftPressed = shiftPressed;
        }
    }

    public class _DPLActiveMapEvents_MapLObjectClickEvent
    {
        public int id;
        /// <summary>
        /// The raw int from the component is kept as it is; no bits are decoded here.
        /// </summary>
        public int nFlags;
        
        public _DPLActiveMapEvents_MapLObjectClickEvent(int id, int nFlags)
        {
            this.id = id;
            this.nFlags = nFlags;
        }
    }

    public class _DPLActiveMapEvents_MapZoomChangeEvent
    {
        /// <summary>
        /// The two ids are stored in the order mapId, zoomId, and neither is checked.
        /// </summary>
        public int mapId;
        public int zoomId;
        
        public _DPLActiveMapEvents_MapZoomChangeEvent(int mapId, int zoomId)
        {
            this.mapId = mapId;
            this.zoomId = zoomId;
        }
    }

    /// <summary>
    /// The fields match _DPLActiveMapEvents_MapLButtonDownEvent exactly. The separate class lets a
    /// handler be bound to double-clicks only.
    /// </summary>
    public class _DPLActiveMapEvents_MapLButtonDblClickEvent
    {
        public double x;
        public double y;
        public int shiftPressed;
        
        public _DPLActiveMapEvents_MapLButtonDblClickEvent(double x, double y, int shiftPressed)
        {
            this.x = x;
            this.y = y;
            this.shiftPressed = shiftPressed;
        }
    }

    public class _DPLActiveMapEvents_ContextMenuItemClickedEvent
    {
        public double x;
        public double y;
        /// <summary>
        /// The id follows the x, y position, in the order the callback receives them.
        /// </summary>
        public int id;
        
        public _DPLActiveMapEvents_ContextMenuItemClickedEvent(double x, double y, int id)
        {
            this.x = x;
            this.y = y;
            this.id = id;
        }
    }

    public class _DPLActiveMapEvents_ContextMenuShowEvent
    {
        public double x;
        public double y;
        /// <summary>
        /// The screen pair is int while x and y are double, and the constructor converts neither
        /// pair into the other.
        /// </summary>
        public int screenx;
        public int screeny;
        
        public _DPLActiveMapEvents_ContextMenuShowEvent(double x, double y, int screenx, int screeny)
        {
            this.x = x;
            this.y = y;
            this.screenx = screenx;
            this.screeny = screeny;
        }
    }

    /// <summary>
    /// The sender is typed as object. The multicaster passes the parent control there, so a handler
    /// must cast the sender to use it as the control.
    /// </summary>
    public delegate void _DPLActiveMapEvents_MapLButtonDownEventHandler(object sender, _DPLActiveMapEvents_MapLButtonDownEvent e);

    public delegate void _DPLActiveMapEvents_MapLObjectClickEventHandler(object sender, _DPLActiveMapEvents_MapLObjectClickEvent e);

    public delegate void _DPLActiveMapEvents_MapRObjectClickEventHandler(object sender, _DPLActiveMapEvents_MapRObjectClickEvent e);

    public delegate void _DPLActiveMapEvents_MapObjectMouseOverEventHandler(object sender, _DPLActiveMapEvents_MapObjectMouseOverEvent e);

    public delegate void _DPLActiveMapEvents_MapZoomChangeEventHandler(object sender, _DPLActiveMapEvents_MapZoomChangeEvent e);

    public delegate void _DPLActiveMapEvents_MapObjectMouseOutEventHandler(object sender, _DPLActiveMapEvents_MapObjectMouseOutEvent e);

    public delegate void _DPLActiveMapEvents_MapLButtonDblClickEventHandler(object sender, _DPLActiveMapEvents_MapLButtonDblClickEvent e);

    public delegate void _DPLActiveMapEvents_ContextMenuItemClickedEventHandler(object sender, _DPLActiveMapEvents_ContextMenuItemClickedEvent e);

    public delegate void _DPLActiveMapEvents_ContextMenuShowEventHandler(object sender, _DPLActiveMapEvents_ContextMenuShowEvent e);
    
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM clients see this
    /// object only through the _DPLActiveMapEvents interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxPLActiveMapEventMulticaster : PLActiveMapLib._DPLActiveMapEvents
    {
        /// <summary>
        /// This is set only by the constructor and never reassigned in this class. All nine
        /// callbacks reach their handlers only through it.
        /// </summary>
        private AxPLActiveMap parent;
        
        /// <summary>
        /// The parent must not be null, because every callback below dereferences it and would
        /// throw NullReferenceException.
        /// </summary>
        public AxPLActiveMapEventMulticaster(AxPLActiveMap parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// The callbacks are virtual, so a subclass can override one to act on an event before
        /// forwarding it to the parent, or in place of forwarding it.
        /// </summary>
        public virtual void MapLButtonDown(double x, double y, int shiftPressed)
        {
            // A fresh event object is built on each call, so nothing from one click carries over
            // to the next.
            _DPLActiveMapEvents_MapLButtonDownEvent e = new _DPLActiveMapEvents_MapLButtonDownEvent(x, y, shiftPressed);
            // Each callback packs its arguments into an event object and passes the parent, not
            // this multicaster, as the sender, so handlers see the hosting control.
            parent.RaiseOnMapLButtonDown(parent, e);
        }
        
        public virtual void MapLObjectClick(int id, int nFlags)
        {
            _DPLActiveMapEvents_MapLObjectClickEvent e = new _DPLActiveMapEvents_MapLObjectClickEvent(id, nFlags);
            parent.RaiseOnMapLObjectClick(parent, e);
        }
        
        public virtual void MapRObjectClick(int id)
        {
            _DPLActiveMapEvents_MapRObjectClickEvent e = new _DPLActiveMapEvents_MapRObjectClickEvent(id);
            parent.RaiseOnMapRObjectClick(parent, e);
        }
        
        public virtual void MapObjectMouseOver(int id)
        {
            _DPLActiveMapEvents_MapObjectMouseOverEvent e = new _DPLActiveMapEvents_MapObjectMouseOverEvent(id);
            parent.RaiseOnMapObjectMouseOver(parent, e);
        }
        
        public virtual void MapZoomChange(int mapId, int zoomId)
        {
            // The arguments keep the order mapId, zoomId. Both are int, so swapping them would
            // compile without error and give handlers the wrong ids.
            _DPLActiveMapEvents_MapZoomChangeEvent e = new _DPLActiveMapEvents_MapZoomChangeEvent(mapId, zoomId);
            parent.RaiseOnMapZoomChange(parent, e);
        }
        
        public virtual void MapObjectMouseOut(int id)
        {
            _DPLActiveMapEvents_MapObjectMouseOutEvent e = new _DPLActiveMapEvents_MapObjectMouseOutEvent(id);
            parent.RaiseOnMapObjectMouseOut(parent, e);
        }
        
        public virtual void MapLButtonDblClick(double x, double y, int shiftPressed)
        {
            _DPLActiveMapEvents_MapLButtonDblClickEvent e = new _DPLActiveMapEvents_MapLButtonDblClickEvent(x, y, shiftPressed);
            parent.RaiseOnMapLButtonDblClick(parent, e);
        }
        
        public virtual void ContextMenuItemClicked(double x, double y, int id)
        {
            // The order is x, y, id, matching the event constructor's parameters.
            _DPLActiveMapEvents_ContextMenuItemClickedEvent e = new _DPLActiveMapEvents_ContextMenuItemClickedEvent(x, y, id);
            parent.RaiseOnContextMenuItemClicked(parent, e);
        }
        
        /// <summary>
        /// Both the map coordinates (x, y) and the integer screen coordinates are forwarded.
        /// </summary>
        public virtual void ContextMenuShow(double x, double y, int screenx, int screeny)
        {
            // The order is x, y, screenx, screeny. Swapping the two screen values would compile
            // silently, because they share the int type.
            _DPLActiveMapEvents_ContextMenuShowEvent e = new _DPLActiveMapEvents_ContextMenuShowEvent(x, y, screenx, screeny);
            parent.RaiseOnContextMenuShow(parent, e);
        }
    }
}
