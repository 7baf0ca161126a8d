/*
 * Hosts a COM ActiveX map control in Windows Forms and exposes its methods and events as .NET
 * members. AxHost drives the lifecycle: AttachInterfaces casts the hosted object into the ocx
 * field, CreateSink connects an event multicaster to the control's event interface, and DetachSink
 * disconnects it. Every public wrapper method first checks ocx and throws
 * InvalidActiveXStateException while it is null. Otherwise it forwards its arguments unchanged and
 * returns the control's result. The internal RaiseOn methods invoke the matching public event when
 * it has handlers, and they are the only members here that raise those events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxPLActiveMapLib
{
    /// <summary>
    /// DesignTimeVisible lets the designer show the control, and DefaultEvent makes MapLButtonDown
    /// the event the designer wires on double-click. The Clsid attribute carries the same COM class
    /// identifier that the constructor passes to AxHost, so the two strings have to stay identical.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{1d89b417-26ae-4898-a2a6-33c4cf040d4a}")]
    [DefaultEvent("MapLButtonDown")]
    public class AxPLActiveMap : AxHost
    {
        /// <summary>
        /// Typed reference to the hosted COM object. It is null until AttachInterfaces succeeds,
        /// and every wrapper method checks it before calling through. Because AttachInterfaces
        /// swallows cast failures, an object that does not implement this interface leaves the
        /// field null.
        /// </summary>
        private PLActiveMapLib._DPLActiveMap ocx = null;
        /// <summary>
        /// Receiver handed to ConnectionPointCookie in CreateSink. It is constructed with a
        /// reference to this control.
        /// </summary>
        private AxPLActiveMapEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event source, which DetachSink disconnects through. It is
        /// never assigned if CreateSink failed before or during the cookie's construction.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Public events that mirror the control's event interface. Subscribers receive the sender
        /// and event-argument objects exactly as they are passed to the matching RaiseOn method,
        /// with no copying or translation in this class.
        /// </summary>
        public event _DPLActiveMapEvents_MapLButtonDownEventHandler MapLButtonDown;
        public event _DPLActiveMapEvents_MapLObjectClickEventHandler MapLObjectClick;
        public event _DPLActiveMapEvents_MapRObjectClickEventHandler MapRObjectClick;
        public event _DPLActiveMapEvents_MapObjectMouseOverEventHandler MapObjectMouseOver;
        public event _DPLActiveMapEvents_MapZoomChangeEventHandler MapZoomChange;
        public event _DPLActiveMapEvents_MapObjectMouseOutEventHandler MapObjectMouseOut;
        public event _DPLActiveMapEvents_MapLButtonDblClickEventHandler MapLButtonDblClick;
        public event _DPLActiveMapEvents_ContextMenuItemClickedEventHandler ContextMenuItemClicked;
        public event _DPLActiveMapEvents_ContextMenuShowEventHandler ContextMenuShow;

        /// <summary>
        /// AxHost creates the COM object later, not here, so ocx is still null when this
        /// constructor finishes. Any wrapper method called at that point throws
        /// InvalidActiveXStateException.
        /// </summary>
        public AxPLActiveMap()
            : base("1d89b417-26ae-4898-a2a6-33c4cf040d4a")
        {
            // Registers AboutBox as the about-box handler AxHost uses. Because AboutBox throws
            // while ocx is null, an about-box request before the COM object is attached raises
            // InvalidActiveXStateException.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Forwards the id to the control and returns its integer result unchanged. The wrapper
        /// neither validates the id nor interprets the result, so the caller must check the
        /// returned value.
        /// </summary>
        public virtual int MapZoomToLine(int id)
        {
            // Guard shared by every wrapper. ocx is null before AttachInterfaces runs or when it
            // failed, and without this check a call through the null reference would raise
            // NullReferenceException instead of the AxHost state error.
            if (ocx == null)
            {
                // The exception carries the method name and the MethodInvoke kind, so the caller
                // can tell which member was used on a control that was not yet created.
                throw new AxHost.InvalidActiveXStateException("MapZoomToLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapZoomToLine(id);

            return result;
        }

        /// <summary>
        /// Takes no arguments, so everything it works on is state held inside the COM control. This
        /// class stores nothing between calls.
        /// </summary>
        public virtual int ShowLineManager()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowLineManager", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ShowLineManager();

            return result;
        }

        /// <summary>
        /// The id goes through unchecked, and the integer comes back as the control returned it.
        /// </summary>
        public virtual int ShowLineDetail(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowLineDetail", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ShowLineDetail(id);

            return result;
        }

        /// <summary>
        /// The wrapper keeps nothing from this call. Any value later passed as id to LineAddPoint,
        /// LineSetName or the other Line methods must be kept by the caller.
        /// </summary>
        public virtual int LineCreateLine()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineCreateLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineCreateLine();

            return result;
        }

        /// <summary>
        /// All six arguments reach the control in the same order without conversion. time is a
        /// plain string, so its accepted format is whatever the control accepts, and redraw is
        /// forwarded as given.
        /// </summary>
        public virtual int LineAddPoint(int id, int coordType, double x, double y, string time, bool redraw)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineAddPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineAddPoint(id, coordType, x, y, time, redraw);

            return result;
        }

        /// <summary>
        /// Returns the control's string as is, with no parsing, trimming or null replacement in the
        /// wrapper.
        /// </summary>
        public virtual string ExportLinesText()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportLinesText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportLinesText();

            return result;
        }

        /// <summary>
        /// hwndList is a window handle narrowed to int. From a WinForms list box the caller would
        /// pass Handle.ToInt32(), which throws OverflowException in a 64-bit process when the
        /// handle value does not fit in 32 bits.
        /// </summary>
        public virtual void FillLineListBox(int hwndList)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FillLineListBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            // Returns nothing, so the wrapper gives no sign of whether the list was filled.
            ocx.FillLineListBox(hwndList);
        }

        /// <summary>
        /// Like the other Export methods, this returns the control's text unchanged and leaves any
        /// splitting to the caller.
        /// </summary>
        public virtual string ExportLineDrawStylesText()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportLineDrawStylesText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportLineDrawStylesText();

            return result;
        }

        /// <summary>
        /// Takes a combo box window handle as an int, in the same form as FillLineListBox.
        /// </summary>
        public virtual void FillLinesDrawStylesCombo(int hwndCombo)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FillLinesDrawStylesCombo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.FillLinesDrawStylesCombo(hwndCombo);
        }

        /// <summary>
        /// redraw is forwarded untouched. The wrapper never repaints on its own, so any repaint
        /// depends on the control.
        /// </summary>
        public virtual int LineDeleteLine(int id, bool redraw)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineDeleteLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineDeleteLine(id, redraw);

            return result;
        }

        /// <summary>
        /// Visibility comes back as an int rather than a bool. It is read fresh from the control on
        /// each call and is not cached here.
        /// </summary>
        public virtual int LineGetVisibility(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineGetVisibility", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineGetVisibility(id);

            return result;
        }

        /// <summary>
        /// String result passed through unchanged. The wrapper does not check whether the id
        /// exists.
        /// </summary>
        public virtual string LineGetName(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineGetName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.LineGetName(id);

            return result;
        }

        /// <summary>
        /// No arguments. The returned id comes directly from the control's current state.
        /// </summary>
        public virtual int MapGetParentId()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapGetParentId", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapGetParentId();

            return result;
        }

        /// <summary>
        /// The inputs go by value and the two ref doubles are passed straight through, so whatever
        /// the control writes lands in the caller's variables. C# requires those variables to be
        /// assigned before the call, even if the control only writes them.
        /// </summary>
        public virtual void CoordTransformS42ToWGS84(double s42x, double s42y, ref double wgsLat, ref double wgsLong)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformS42ToWGS84", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.CoordTransformS42ToWGS84(s42x, s42y, ref wgsLat, ref wgsLong);
        }

        /// <summary>
        /// radius is an int while x and y are doubles. All four values go to the control without
        /// scaling, and the string result comes back unchanged.
        /// </summary>
        public virtual string CityFindInRadius(double x, double y, int radius, int filter)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CityFindInRadius", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.CityFindInRadius(x, y, radius, filter);

            return result;
        }

        /// <summary>
        /// MapEnableSubmap and MapDisableSubmap take the same kind of id and are independent calls
        /// on the control. This wrapper keeps no record of which submaps are enabled.
        /// </summary>
        public virtual int MapEnableSubmap(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapEnableSubmap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapEnableSubmap(id);

            return result;
        }

        /// <summary>
        /// Counterpart of MapEnableSubmap. The id and the integer result pass through unchanged.
        /// </summary>
        public virtual int MapDisableSubmap(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapDisableSubmap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapDisableSubmap(id);

            return result;
        }

        /// <summary>
        /// name may be null, and it is handed to COM without a check. How a null string is
        /// marshalled and handled is left to interop and the control.
        /// </summary>
        public virtual int RoutingAddDestinationPoint(double x, double y, string name)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingAddDestinationPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingAddDestinationPoint(x, y, name);

            return result;
        }

        /// <summary>
        /// The wrapper does not check id for duplicates. The id reaches the control unchanged, the
        /// same as in ContextMenuRemoveItem.
        /// </summary>
        public virtual int ContextMenuAddItem(int id, int type, string name)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ContextMenuAddItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ContextMenuAddItem(id, type, name);

            return result;
        }

        /// <summary>
        /// Removes by the same id that ContextMenuAddItem took. Nothing is tracked here, so
        /// removing an unknown id is for the control to report.
        /// </summary>
        public virtual int ContextMenuRemoveItem(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ContextMenuRemoveItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ContextMenuRemoveItem(id);

            return result;
        }

        /// <summary>
        /// Takes an int flag rather than a bool and forwards it unmapped, so the control decides
        /// which values it accepts.
        /// </summary>
        public virtual void MapSetSubmapBorderVisibility(int visible)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapSetSubmapBorderVisibility", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapSetSubmapBorderVisibility(visible);
        }

        /// <summary>
        /// Both ints are forwarded as given. paramId selects what the control returns, and the
        /// wrapper adds no meaning of its own to it.
        /// </summary>
        public virtual int MapGetSubmapParam(int id, int paramId)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapGetSubmapParam", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapGetSubmapParam(id, paramId);

            return result;
        }

        /// <summary>
        /// Returns nothing. Unlike LineDeleteLine, it gives the caller no result to check.
        /// </summary>
        public virtual void LineDeleteAll(bool redraw)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineDeleteAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.LineDeleteAll(redraw);
        }

        /// <summary>
        /// fileName and imgType go to the control unchecked. The wrapper does not verify the path
        /// or create directories, and the integer result is returned as is.
        /// </summary>
        public virtual int MapSaveToFileAdvanced(string fileName, int imgType)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapSaveToFileAdvanced", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapSaveToFileAdvanced(fileName, imgType);

            return result;
        }

        /// <summary>
        /// show is an int flag passed straight through, with no mapping from bool.
        /// </summary>
        public virtual void ShowMapContextMenu(int show)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowMapContextMenu", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ShowMapContextMenu(show);
        }

        /// <summary>
        /// Unlike CoordTransformJSTKToS42, which fills two ref doubles, this returns the control's
        /// string. The wrapper does not parse that string.
        /// </summary>
        public virtual string CoordTransformJSTKToS42Text(double x, double y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformJSTKToS42Text", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.CoordTransformJSTKToS42Text(x, y);

            return result;
        }

        /// <summary>
        /// The string counterpart of CoordTransformWGS84ToS42. The latitude and longitude go in by
        /// value, and the text comes back unparsed.
        /// </summary>
        public virtual string CoordTransformWGS84ToS42Text(double wgsLat, double wgsLong)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformWGS84ToS42Text", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.CoordTransformWGS84ToS42Text(wgsLat, wgsLong);

            return result;
        }

        /// <summary>
        /// All three ints go through unchanged. drawAlwaysIcon is an int rather than a bool.
        /// </summary>
        public virtual void ObjectSetDrawParams(int minimumIconSizeX, int minimumIconSizeY, int drawAlwaysIcon)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectSetDrawParams", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ObjectSetDrawParams(minimumIconSizeX, minimumIconSizeY, drawAlwaysIcon);
        }

        /// <summary>
        /// Returns the int form. RoutingCrossroadGetTypeName queries the same id for a string, and
        /// each is a separate call to the control.
        /// </summary>
        public virtual int RoutingCrossroadGetType(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingCrossroadGetType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingCrossroadGetType(id);

            return result;
        }

        public virtual string RoutingCrossroadGetTypeName(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingCrossroadGetTypeName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.RoutingCrossroadGetTypeName(id);

            return result;
        }

        /// <summary>
        /// Read from the control on every call. Its value is the id that MapSetZoom and
        /// MapGetZoomScale take.
        /// </summary>
        public virtual int MapGetCurentZoomId()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapGetCurentZoomId", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapGetCurentZoomId();

            return result;
        }

        /// <summary>
        /// Screen coordinates go in as ints and the ref doubles receive the result.
        /// CoordTransformS42ToScreen takes the opposite types, with doubles in and ref ints out.
        /// </summary>
        public virtual void CoordTransformScreenToS42(int screenx, int screeny, ref double x, ref double y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformScreenToS42", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.CoordTransformScreenToS42(screenx, screeny, ref x, ref y);
        }

        /// <summary>
        /// The ref ints keep the caller's values if the control leaves them unwritten, so the
        /// caller should start them from something recognisable.
        /// </summary>
        public virtual void CoordTransformS42ToScreen(double x, double y, ref int screenx, ref int screeny)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformS42ToScreen", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.CoordTransformS42ToScreen(x, y, ref screenx, ref screeny);
        }

        /// <summary>
        /// The string result is returned unparsed. Splitting it into items is left to the caller.
        /// </summary>
        public virtual string RoutingGetRouteCrossings()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRouteCrossings", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.RoutingGetRouteCrossings();

            return result;
        }

        /// <summary>
        /// mapId is forwarded unchecked, and the integer result comes back as the control returned
        /// it.
        /// </summary>
        public virtual int MapDisableSubmapChildren(int mapId)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapDisableSubmapChildren", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapDisableSubmapChildren(mapId);

            return result;
        }

        /// <summary>
        /// Also reached through the delegate registered in the constructor. Because that delegate
        /// binds this virtual method, an override also changes what an about-box request does.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.AboutBox();
        }

        /// <summary>
        /// Both paths go to the control unchanged, and the wrapper does not check that the files
        /// exist. Any failure shows up in the returned int or as an exception from the COM call.
        /// </summary>
        public virtual int MapLoad(string mapFilePath, string objectFilePath)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapLoad", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapLoad(mapFilePath, objectFilePath);

            return result;
        }

        /// <summary>
        /// The dialog runs inside the COM control. This wrapper returns only after the control's
        /// call returns, and it passes the int back.
        /// </summary>
        public virtual int ShowCitySearchDialog()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowCitySearchDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ShowCitySearchDialog();

            return result;
        }

        public virtual int ShowObjectManagerDialog()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowObjectManagerDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ShowObjectManagerDialog();

            return result;
        }

        /// <summary>
        /// Returns nothing, so any choice made in the dialog can only be read back through other
        /// calls.
        /// </summary>
        public virtual void ShowObjectCategoryVisibilityDialog()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowObjectCategoryVisibilityDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ShowObjectCategoryVisibilityDialog();
        }

        public virtual int ShowUserObjectManagerDialog()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowUserObjectManagerDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ShowUserObjectManagerDialog();

            return result;
        }

        /// <summary>
        /// value is forwarded as an int. The wrapper keeps no copy and has no getter, so the
        /// setting cannot be read back through this class.
        /// </summary>
        public virtual int ObjectSetShowDetailsOnLClick(int value)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectSetShowDetailsOnLClick", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ObjectSetShowDetailsOnLClick(value);

            return result;
        }

        public virtual int ShowObjectDetailDialog(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowObjectDetailDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ShowObjectDetailDialog(id);

            return result;
        }

        /// <summary>
        /// Coordinates are doubles forwarded as given. No id is returned, so the caller cannot tell
        /// one action point from another.
        /// </summary>
        public virtual void ActionPointAdd(double x, double y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ActionPointAdd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ActionPointAdd(x, y);
        }

        /// <summary>
        /// Takes no id, so which action point is removed is decided by the control, not tracked
        /// here.
        /// </summary>
        public virtual void ActionPointRemove()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ActionPointRemove", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ActionPointRemove();
        }

        /// <summary>
        /// name, iconFile and color reach the control unchanged. color is a plain int, so no
        /// System.Drawing.Color conversion happens here.
        /// </summary>
        public virtual int CategoryAddUserCategory(string name, string iconFile, int color)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CategoryAddUserCategory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.CategoryAddUserCategory(name, iconFile, color);

            return result;
        }

        public virtual int CategoryDeleteUserCategory(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CategoryDeleteUserCategory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.CategoryDeleteUserCategory(id);

            return result;
        }

        /// <summary>
        /// Six arguments are forwarded in order. categoryId is not checked against categories added
        /// with CategoryAddUserCategory, so any mismatch is for the control to detect.
        /// </summary>
        public virtual int ObjectAddUserObject(string name, double x, double y, int categoryId, string description, bool redraw)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectAddUserObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ObjectAddUserObject(name, x, y, categoryId, description, redraw);

            return result;
        }

        public virtual int ObjectDeleteUserObject(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectDeleteUserObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ObjectDeleteUserObject(id);

            return result;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the caller gets no count or status back.
        /// </summary>
        public virtual void ObjectDeleteAllUserObjects()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectDeleteAllUserObjects", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ObjectDeleteAllUserObjects();
        }

        /// <summary>
        /// Returns nothing, like ObjectDeleteAllUserObjects. The two are separate calls, and this
        /// wrapper does not order them.
        /// </summary>
        public virtual void DeleteAllUserCategories()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DeleteAllUserCategories", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.DeleteAllUserCategories();
        }

        /// <summary>
        /// visibility is an int. CategoryGetVisibility reads the control's value for the same id
        /// back.
        /// </summary>
        public virtual int CategorySetVisibility(int id, int visibility)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CategorySetVisibility", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.CategorySetVisibility(id, visibility);

            return result;
        }

        /// <summary>
        /// Takes the category file first and the object file second, the same order SaveUserData
        /// uses.
        /// </summary>
        public virtual int LoadUserData(string categoryFile, string objectFile)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadUserData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LoadUserData(categoryFile, objectFile);

            return result;
        }

        /// <summary>
        /// Paths go through unchecked. The integer result is the only sign of success the wrapper
        /// passes back.
        /// </summary>
        public virtual int SaveUserData(string categoryFile, string objectFile)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveUserData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.SaveUserData(categoryFile, objectFile);

            return result;
        }

        /// <summary>
        /// resetContent is forwarded as a bool, so whether existing combo items are kept is up to
        /// the control.
        /// </summary>
        public virtual void FillCategoryCombo(int hwndCombo, int objectType, bool resetContent)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FillCategoryCombo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.FillCategoryCombo(hwndCombo, objectType, resetContent);
        }

        /// <summary>
        /// Returns nothing, whereas MapCenterToObject returns the control's int for its id.
        /// </summary>
        public virtual void MapCenterToCoordS42(double x, double y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapCenterToCoordS42", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapCenterToCoordS42(x, y);
        }

        public virtual int MapCenterToObject(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapCenterToObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapCenterToObject(id);

            return result;
        }

        /// <summary>
        /// Returns nothing. MapGetCurentZoomId reads the zoom the control ends up at.
        /// </summary>
        public virtual void MapZoomIn()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapZoomIn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapZoomIn();
        }

        public virtual void MapZoomOut()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapZoomOut", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapZoomOut();
        }

        /// <summary>
        /// The id is forwarded, and the int comes back unchanged, as in MapCenterToObject.
        /// </summary>
        public virtual int MapCenterToObjectMaxZoom(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapCenterToObjectMaxZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapCenterToObjectMaxZoom(id);

            return result;
        }

        /// <summary>
        /// Both doubles go through without conversion to screen units.
        /// </summary>
        public virtual void MapMoveScreen(double x, double y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapMoveScreen", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapMoveScreen(x, y);
        }

        /// <summary>
        /// zoomId goes through unchecked, and MapGetCurentZoomId reads the current id back.
        /// </summary>
        public virtual int MapSetZoom(int zoomId)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapSetZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapSetZoom(zoomId);

            return result;
        }

        /// <summary>
        /// Window handle as int, in the same form as the other Fill methods.
        /// </summary>
        public virtual void MapFillZoomCombo(int hwndCombo)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapFillZoomCombo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapFillZoomCombo(hwndCombo);
        }

        /// <summary>
        /// Takes only a file name. MapSaveToFileAdvanced adds an image type argument.
        /// </summary>
        public virtual int MapSaveToFile(string fileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapSaveToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapSaveToFile(fileName);

            return result;
        }

        /// <summary>
        /// The ref doubles receive what the control writes. If the control writes nothing, they
        /// keep the caller's values.
        /// </summary>
        public virtual void CoordTransformJSTKToWGS84(double x, double y, ref double wgsLat, ref double wgsLong)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformJSTKToWGS84", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.CoordTransformJSTKToWGS84(x, y, ref wgsLat, ref wgsLong);
        }

        /// <summary>
        /// The inputs are latitude then longitude, and the outputs are written into the two ref
        /// doubles.
        /// </summary>
        public virtual void CoordTransformWGS84ToS42(double wgsLat, double wgsLong, ref double s42x, ref double s42y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformWGS84ToS42", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.CoordTransformWGS84ToS42(wgsLat, wgsLong, ref s42x, ref s42y);
        }

        /// <summary>
        /// Same shape as CoordTransformJSTKToWGS84, with doubles in and two ref doubles out.
        /// </summary>
        public virtual void CoordTransformJSTKToS42(double x, double y, ref double s42x, ref double s42y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CoordTransformJSTKToS42", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.CoordTransformJSTKToS42(x, y, ref s42x, ref s42y);
        }

        /// <summary>
        /// Takes no argument and returns nothing, so the caller can neither choose nor learn the
        /// resulting state through this call.
        /// </summary>
        public virtual void ShowHideMinimap()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowHideMinimap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ShowHideMinimap();
        }

        /// <summary>
        /// Like ShowHideMinimap, it has no flag and no result.
        /// </summary>
        public virtual void ShowHideItineraryDialog()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowHideItineraryDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ShowHideItineraryDialog();
        }

        /// <summary>
        /// Takes an id, whereas RoutingAddDestinationPoint takes coordinates and a name. Both
        /// return the control's int unchanged.
        /// </summary>
        public virtual int RoutingAddDestination(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingAddDestination", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingAddDestination(id);

            return result;
        }

        /// <summary>
        /// criterium and wantToPay pass through unchanged, and the integer result is returned
        /// without interpretation.
        /// </summary>
        public virtual int RoutingSearchRoute(int criterium, bool wantToPay)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingSearchRoute", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingSearchRoute(criterium, wantToPay);

            return result;
        }

        /// <summary>
        /// Returns nothing. Any routing state it clears lives in the control, since this class
        /// stores none.
        /// </summary>
        public virtual void RoutingReset()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingReset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.RoutingReset();
        }

        /// <summary>
        /// Window handle as int, the same form as the other Fill methods.
        /// </summary>
        public virtual void RoutingFillCriteriumCombo(int hwndCombo)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingFillCriteriumCombo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.RoutingFillCriteriumCombo(hwndCombo);
        }

        /// <summary>
        /// howToShow is an int forwarded without mapping.
        /// </summary>
        public virtual void RoutingShowRouteInMap(int howToShow)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingShowRouteInMap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.RoutingShowRouteInMap(howToShow);
        }

        /// <summary>
        /// detailed is forwarded as a bool. Nothing is returned.
        /// </summary>
        public virtual void RoutingShowRouteHTMLItinerary(bool detailed)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingShowRouteHTMLItinerary", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.RoutingShowRouteHTMLItinerary(detailed);
        }

        /// <summary>
        /// Five arguments are forwarded in order. filter, categoryId and objectType are the same
        /// three that ExportObjectFilterText takes, which has no window handle.
        /// </summary>
        public virtual int FillObjectListBox(int hwndList, string filter, int categoryId, int objectType, bool resetContent)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FillObjectListBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.FillObjectListBox(hwndList, filter, categoryId, objectType, resetContent);

            return result;
        }

        /// <summary>
        /// Takes a handle, a filter and resetContent. ExportCityFilterText takes the same filter
        /// alone and returns text instead.
        /// </summary>
        public virtual int FillCityListBox(int hwndList, string filter, bool resetContent)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FillCityListBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.FillCityListBox(hwndList, filter, resetContent);

            return result;
        }

        /// <summary>
        /// Combines an int result with ref outputs. The ref doubles hold whatever the control
        /// wrote, and if it wrote nothing they keep the caller's values.
        /// </summary>
        public virtual int ObjectGetCoord(int id, ref double x, ref double y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectGetCoord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ObjectGetCoord(id, ref x, ref y);

            return result;
        }

        public virtual int ObjectGetCategoryId(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectGetCategoryId", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ObjectGetCategoryId(id);

            return result;
        }

        public virtual string ObjectGetName(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectGetName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ObjectGetName(id);

            return result;
        }

        public virtual string ObjectGetDescription(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectGetDescription", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ObjectGetDescription(id);

            return result;
        }

        /// <summary>
        /// Returns a double as the control produced it, with no unit conversion in the wrapper.
        /// </summary>
        public virtual double RoutingGetRouteLength()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRouteLength", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            double result = ocx.RoutingGetRouteLength();

            return result;
        }

        /// <summary>
        /// maxSpeed is an int forwarded unchanged, and the int result is returned as is.
        /// </summary>
        public virtual int RoutingGetRouteTime(int maxSpeed)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRouteTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingGetRouteTime(maxSpeed);

            return result;
        }

        /// <summary>
        /// String returned unparsed. Splitting it into ids is left to the caller.
        /// </summary>
        public virtual string RoutingGetRouteCrossroadsIds()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRouteCrossroadsIds", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.RoutingGetRouteCrossroadsIds();

            return result;
        }

        /// <summary>
        /// Same pattern as ObjectGetCoord: the int result plus two ref doubles written by the
        /// control.
        /// </summary>
        public virtual int RoutingCrossroadGetCoord(int id, ref double x, ref double y)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingCrossroadGetCoord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingCrossroadGetCoord(id, ref x, ref y);

            return result;
        }

        public virtual string RoutingCrossroadGetName(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingCrossroadGetName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.RoutingCrossroadGetName(id);

            return result;
        }

        /// <summary>
        /// Returned unparsed, like RoutingGetRouteCrossroadsIds.
        /// </summary>
        public virtual string RoutingGetRoutePartsIds()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRoutePartsIds", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.RoutingGetRoutePartsIds();

            return result;
        }

        /// <summary>
        /// Returns a string despite the name, passed through without conversion.
        /// </summary>
        public virtual string RoutingGetRoutePartNum(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRoutePartNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.RoutingGetRoutePartNum(id);

            return result;
        }

        public virtual double RoutingGetRoutePartLength(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRoutePartLength", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            double result = ocx.RoutingGetRoutePartLength(id);

            return result;
        }

        public virtual string RoutingGetRoutePartCategory(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetRoutePartCategory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.RoutingGetRoutePartCategory(id);

            return result;
        }

        /// <summary>
        /// The wrapper keeps no iteration position. Any state behind StartIteration, Iterate and
        /// the GetIteration methods lives in the control.
        /// </summary>
        public virtual int RoutingStartIteration()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingStartIteration", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingStartIteration();

            return result;
        }

        public virtual int RoutingGetIterationCrossroadId()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetIterationCrossroadId", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingGetIterationCrossroadId();

            return result;
        }

        public virtual int RoutingGetIterationPartId()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingGetIterationPartId", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.RoutingGetIterationPartId();

            return result;
        }

        public virtual string CategoryGetName(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CategoryGetName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.CategoryGetName(id);

            return result;
        }

        public virtual int CategoryGetVisibility(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CategoryGetVisibility", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.CategoryGetVisibility(id);

            return result;
        }

        /// <summary>
        /// The only wrapper that returns a bool. The value is passed back unchanged.
        /// </summary>
        public virtual bool RoutingIterate()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RoutingIterate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            bool result = ocx.RoutingIterate();

            return result;
        }

        /// <summary>
        /// Takes a combo handle and mapType. ExportAvailableMapsText takes the same mapType and
        /// returns text instead.
        /// </summary>
        public virtual int MapFillAvailableMapsCombo(int hwndCombo, int mapType)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapFillAvailableMapsCombo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapFillAvailableMapsCombo(hwndCombo, mapType);

            return result;
        }

        /// <summary>
        /// The id goes through unchecked, and the int result is returned as is.
        /// </summary>
        public virtual int MapSetMap(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapSetMap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapSetMap(id);

            return result;
        }

        /// <summary>
        /// The argument order is left, right, bottom, top, not left, top, right, bottom as in
        /// Rectangle.FromLTRB. MapGetRectS42 uses the same order for its ref outputs.
        /// </summary>
        public virtual int MapZoomToRectS42(double left, double right, double bottom, double top)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapZoomToRectS42", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapZoomToRectS42(left, right, bottom, top);

            return result;
        }

        /// <summary>
        /// Returns nothing. MapSetMinZoom is the matching call with the same shape.
        /// </summary>
        public virtual void MapSetMaxZoom()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapSetMaxZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapSetMaxZoom();
        }

        /// <summary>
        /// Returns nothing, like ShowObjectCategoryVisibilityDialog.
        /// </summary>
        public virtual void ShowVisibilityDialog()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowVisibilityDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.ShowVisibilityDialog();
        }

        public virtual int ShowMapSelectDialog()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowMapSelectDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.ShowMapSelectDialog();

            return result;
        }

        public virtual string MapGetMapName(int mapId)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapGetMapName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.MapGetMapName(mapId);

            return result;
        }

        /// <summary>
        /// The zoom scale comes back as a string, not a number, so any parsing is left to the
        /// caller.
        /// </summary>
        public virtual string MapGetZoomScale(int zoomId)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapGetZoomScale", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.MapGetZoomScale(zoomId);

            return result;
        }

        public virtual string ObjectGetCategoryName(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ObjectGetCategoryName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ObjectGetCategoryName(id);

            return result;
        }

        public virtual string ExportZoomsText()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportZoomsText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportZoomsText();

            return result;
        }

        public virtual string ExportAvailableMapsText(int mapType)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportAvailableMapsText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportAvailableMapsText(mapType);

            return result;
        }

        /// <summary>
        /// type is forwarded as an int, and the text comes back unchanged.
        /// </summary>
        public virtual string ExportCategoryText(int type)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportCategoryText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportCategoryText(type);

            return result;
        }

        public virtual string ExportRoutingCriteriumText()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportRoutingCriteriumText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportRoutingCriteriumText();

            return result;
        }

        public virtual string ExportObjectFilterText(string filter, int categoryId, int objectType)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportObjectFilterText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportObjectFilterText(filter, categoryId, objectType);

            return result;
        }

        public virtual string ExportCityFilterText(string filter)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExportCityFilterText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string result = ocx.ExportCityFilterText(filter);

            return result;
        }

        /// <summary>
        /// Fills four refs in the same left, right, bottom, top order that MapZoomToRectS42 takes,
        /// so the outputs can be passed straight back.
        /// </summary>
        public virtual void MapGetRectS42(ref double left, ref double right, ref double bottom, ref double top)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapGetRectS42", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapGetRectS42(ref left, ref right, ref bottom, ref top);
        }

        public virtual void MapSetMinZoom()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapSetMinZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MapSetMinZoom();
        }

        public virtual int MapZoomToRoute()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MapZoomToRoute", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.MapZoomToRoute();

            return result;
        }

        /// <summary>
        /// fileName and redraw go through unchecked. The int result is the only sign of how loading
        /// went.
        /// </summary>
        public virtual int LineAddFromCsvFile(string fileName, bool redraw)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineAddFromCsvFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineAddFromCsvFile(fileName, redraw);

            return result;
        }

        /// <summary>
        /// Same shape as LineAddFromCsvFile. Only the called control method differs.
        /// </summary>
        public virtual int LineAddFromGpsLogFile(string fileName, bool redraw)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineAddFromGpsLogFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineAddFromGpsLogFile(fileName, redraw);

            return result;
        }

        /// <summary>
        /// color is a plain int passed without conversion, and drawStyle and width are ints as
        /// well.
        /// </summary>
        public virtual int LineSetDrawingParams(int id, int drawStyle, int width, int color, bool redraw)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineSetDrawingParams", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineSetDrawingParams(id, drawStyle, width, color, redraw);

            return result;
        }

        public virtual int LineSetName(int id, string name)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineSetName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineSetName(id, name);

            return result;
        }

        /// <summary>
        /// visible is an int, not a bool. LineGetVisibility reads it back as an int.
        /// </summary>
        public virtual int LineSetVisibility(int id, int visible)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineSetVisibility", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            int result = ocx.LineSetVisibility(id, visible);

            return result;
        }

        /// <summary>
        /// Returns the control's double unchanged, with no unit conversion.
        /// </summary>
        public virtual double LineGetLength(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LineGetLength", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            double result = ocx.LineGetLength(id);

            return result;
        }

        /// <summary>
        /// AxHost calls this to connect events. ocx is used as the event source, so this relies on
        /// AttachInterfaces having assigned ocx first.
        /// </summary>
        protected override void CreateSink()
        {
            // Any failure here, including a null ocx, is swallowed. Method calls keep working, but
            // no event connection exists and cookie is not assigned.
            try
            {
                eventMulticaster = new AxPLActiveMapEventMulticaster(this);
                // The typeof names the COM event interface. ConnectionPointCookie looks up the
                // matching connection point on ocx and subscribes the multicaster to it.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(PLActiveMapLib._DPLActiveMapEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this to break the event connection. If CreateSink failed, cookie is null,
        /// and the resulting NullReferenceException is swallowed along with any disconnect error.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the ActiveX object exists. GetOcx returns it as object, and the
        /// cast picks the interface that every wrapper calls through.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // A failed cast or any other error is swallowed. If ocx was null it stays null, so
            // later wrapper calls throw InvalidActiveXStateException instead of failing here.
            try
            {
                ocx = (PLActiveMapLib._DPLActiveMap)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Invokes subscribers only when at least one is attached. The sender and event object are
        /// passed on without change, and an exception thrown by a handler propagates to whoever
        /// called this method.
        /// </summary>
        internal void RaiseOnMapLButtonDown(object sender, _DPLActiveMapEvents_MapLButtonDownEvent e)
        {
            if (MapLButtonDown != null)
                MapLButtonDown(sender, e);
        }
        /// <summary>
        /// Same pattern as RaiseOnMapLButtonDown, for the left-click object event.
        /// </summary>
        internal void RaiseOnMapLObjectClick(object sender, _DPLActiveMapEvents_MapLObjectClickEvent e)
        {
            if (MapLObjectClick != null)
                MapLObjectClick(sender, e);
        }
        /// <summary>
        /// Same null check and pass-through, for the right-click object event.
        /// </summary>
        internal void RaiseOnMapRObjectClick(object sender, _DPLActiveMapEvents_MapRObjectClickEvent e)
        {
            if (MapRObjectClick != null)
                MapRObjectClick(sender, e);
        }
        /// <summary>
        /// Raises MapObjectMouseOver with the sender and argument object unchanged.
        /// </summary>
        internal void RaiseOnMapObjectMouseOver(object sender, _DPLActiveMapEvents_MapObjectMouseOverEvent e)
        {
            if (MapObjectMouseOver != null)
                MapObjectMouseOver(sender, e);
        }
        /// <summary>
        /// Raises MapZoomChange when it has handlers. With no subscribers the call does nothing.
        /// </summary>
        internal void RaiseOnMapZoomChange(object sender, _DPLActiveMapEvents_MapZoomChangeEvent e)
        {
            if (MapZoomChange != null)
                MapZoomChange(sender, e);
        }
        /// <summary>
        /// Raises MapObjectMouseOut with the sender and argument object unchanged.
        /// </summary>
        internal void RaiseOnMapObjectMouseOut(object sender, _DPLActiveMapEvents_MapObjectMouseOutEvent e)
        {
            if (MapObjectMouseOut != null)
                MapObjectMouseOut(sender, e);
        }
        /// <summary>
        /// Raises MapLButtonDblClick when it has handlers.
        /// </summary>
        internal void RaiseOnMapLButtonDblClick(object sender, _DPLActiveMapEvents_MapLButtonDblClickEvent e)
        {
            if (MapLButtonDblClick != null)
                MapLButtonDblClick(sender, e);
        }
        /// <summary>
        /// Raises ContextMenuItemClicked with the argument object as received.
        /// </summary>
        internal void RaiseOnContextMenuItemClicked(object sender, _DPLActiveMapEvents_ContextMenuItemClickedEvent e)
        {
            if (ContextMenuItemClicked != null)
                ContextMenuItemClicked(sender, e);
        }
        /// <summary>
        /// Raises ContextMenuShow when it has handlers. With none it returns without effect.
        /// </summary>
        internal void RaiseOnContextMenuShow(object sender, _DPLActiveMapEvents_ContextMenuShowEvent e)
        {
            if (ContextMenuShow != null)
                ContextMenuShow(sender, e);
        }
    }
}
