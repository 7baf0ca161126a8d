/*
 * Declares the dispatch-only COM event interface that the map component raises events through,
 * plus one delegate per event with the same parameters. Together they let managed code handle map
 * clicks, mouse-over and mouse-out, zoom changes and context-menu activity.
 */
namespace PLActiveMapLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because the interface is dispatch-only, incoming calls arrive through IDispatch::Invoke and
    /// are matched by DispId rather than by method order. Changing a DispId or a parameter type
    /// breaks delivery of that event.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D162A399-C522-4366-80E3-65532D553D36")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _DPLActiveMapEvents {
        
        [DispId(1)]
        void MapLButtonDown(double x, double y, int shiftPressed);
        
        [DispId(2)]
        void MapLObjectClick(int id, int nFlags);
        
        [DispId(3)]
        void MapRObjectClick(int id);
        
        [DispId(4)]
        void MapObjectMouseOver(int id);
        
        [DispId(5)]
        void MapZoomChange(int mapId, int zoomId);
        
        [DispId(6)]
        void MapObjectMouseOut(int id);
        
        [DispId(7)]
        void MapLButtonDblClick(double x, double y, int shiftPressed);
        
        [DispId(8)]
        void ContextMenuItemClicked(double x, double y, int id);
        
        /// <summary>
        /// Carries a double coordinate pair alongside an int pair named for the screen.
        /// </summary>
        [DispId(9)]
        void ContextMenuShow(double x, double y, int screenx, int screeny);
    }

    /// <summary>
    /// Each delegate mirrors its interface method's parameter list exactly. ComVisible(false) keeps
    /// the delegates out of any type library exported from this assembly, so only .NET subscribers
    /// use them.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_MapLButtonDownEventHandler(double x, double y, int shiftPressed);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_MapLObjectClickEventHandler(int id, int nFlags);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_MapRObjectClickEventHandler(int id);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_MapObjectMouseOverEventHandler(int id);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_MapZoomChangeEventHandler(int mapId, int zoomId);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_MapObjectMouseOutEventHandler(int id);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_MapLButtonDblClickEventHandler(double x, double y, int shiftPressed);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_ContextMenuItemClickedEventHandler(double x, double y, int id);

    [ComVisibleAttribute(false)]
    public delegate void _DPLActiveMapEvents_ContextMenuShowEventHandler(double x, double y, int screenx, int screeny);
}
