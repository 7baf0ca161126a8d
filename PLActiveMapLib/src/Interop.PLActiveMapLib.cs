#pragma warning disable 1591

namespace PLActiveMapLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary xmlns="">
    ///Class implementing PLActiveMap Application object
    ///<para>Class provides communication between application and active map control.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1D89B417-26AE-4898-A2A6-33C4CF040D4A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("PLActiveMapLib._DPLActiveMapEvents\0\0")]
    public class PLActiveMapClass : _DPLActiveMap, PLActiveMap, _DPLActiveMapEvents_Event
    {
        /// <summary>
        /// Dispatch id -552 is the reserved id that ActiveX containers call to show a control's
        /// About box, so a host's own About command reaches this member without knowing its name.
        /// Every member below follows the same pattern: extern with no body, virtual so a subclass
        /// can override it, and routed by the runtime to the control by its dispatch id rather than
        /// by its name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Both paths cross as BSTRs, and a null managed string arrives as a null BSTR, so how a
        /// missing path is handled is decided by the control. The int result is handed back
        /// untouched and nothing here gives its values a meaning, so a caller must not assume that
        /// zero means success.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int MapLoad([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string mapFilePath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string objectFilePath);

        /// <summary>
        /// Takes no arguments, so the int the control returns is the only value handed back; any
        /// other outcome of the dialog stays inside the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ShowCitySearchDialog();

        /// <summary>
        /// Same shape as ShowCitySearchDialog: no input and an int result whose meaning is left to
        /// the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int ShowObjectManagerDialog();

        /// <summary>
        /// Unlike most of its sibling dialog members this one returns void, so a caller has no
        /// result to check after it closes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void ShowObjectCategoryVisibilityDialog();

        /// <summary>
        /// Returns an int like ShowObjectManagerDialog; the two are separate dispatch members, so
        /// changing one never affects the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int ShowUserObjectManagerDialog();

        /// <summary>
        /// The setting crosses as an int rather than a bool, so the control, not this class,
        /// decides which int values count as on and off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int ObjectSetShowDetailsOnLClick(int value);

        /// <summary>
        /// Takes the same kind of object id as ObjectGetName, ObjectGetCoord and the other Object
        /// members; no id is checked on the managed side before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int ShowObjectDetailDialog(int id);

        /// <summary>
        /// Coordinates cross as doubles with no coordinate system named in the signature, unlike
        /// the members that end in S42.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void ActionPointAdd(double x, double y);

        /// <summary>
        /// Takes no arguments, so it acts on whatever the control holds rather than on a point the
        /// caller picks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void ActionPointRemove();

        /// <summary>
        /// Name and icon path cross as BSTRs; the color is a plain int whose channel packing is
        /// defined by the control. The int result is passed back as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int CategoryAddUserCategory([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iconFile, int color);

        /// <summary>
        /// Takes a category id and passes it straight through; whatever happens to objects that
        /// still refer to that category is decided inside the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int CategoryDeleteUserCategory(int id);

        /// <summary>
        /// Takes a categoryId of the same kind CategoryAddUserCategory and
        /// CategoryDeleteUserCategory use. The bool redraw crosses as a VARIANT_BOOL, the default
        /// for bool in COM calls, and the two strings cross as BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int ObjectAddUserObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, double x, double y, int categoryId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description, bool redraw);

        /// <summary>
        /// Per-id counterpart of ObjectDeleteUserObjects below; the id is passed through unchecked
        /// and the int result is returned unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int ObjectDeleteUserObject(int id);

        /// <summary>
        /// Takes no id and returns nothing, so a caller cannot learn from this call how many
        /// objects were affected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void ObjectDeleteAllUserObjects();

        /// <summary>
        /// Category-side counterpart of ObjectDeleteAllUserObjects; it also takes nothing and
        /// returns void, so any order between the two calls has to be chosen by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void DeleteAllUserCategories();

        /// <summary>
        /// Visibility is an int, not a bool, and CategoryGetVisibility returns the same kind of
        /// int, so a value read there can be passed back here unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern int CategorySetVisibility(int id, int visibility);

        /// <summary>
        /// Takes the category file first and the object file second, the same order as
        /// SaveUserData, so a pair of paths written by one can be handed to the other in the same
        /// positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern int LoadUserData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string categoryFile, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string objectFile);

        /// <summary>
        /// Mirrors LoadUserData's argument order; both paths cross as BSTRs and the int result is
        /// passed back without interpretation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int SaveUserData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string categoryFile, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string objectFile);

        /// <summary>
        /// The combo box is named by its window handle as an int, as the stdole OLE_HANDLE alias
        /// marks; from Windows Forms an IntPtr handle must be narrowed to int, for example with
        /// ToInt32. objectType and resetContent are passed straight through.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void FillCategoryCombo([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndCombo, int objectType, bool resetContent);

        /// <summary>
        /// Takes coordinates in the system the S42 suffix names, the same pair
        /// CoordTransformWGS84ToS42 and CoordTransformJSTKToS42 write out, so a WGS84 position has
        /// to go through one of those first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void MapCenterToCoordS42(double x, double y);

        /// <summary>
        /// Centers by object id instead of by coordinate; MapCenterToObjectMaxZoom takes the same
        /// id and differs only in its dispatch member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern int MapCenterToObject(int id);

        /// <summary>
        /// Steps the zoom with no argument; MapSetZoom chooses a zoom directly by id, and
        /// MapGetCurentZoomId reads the current one back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void MapZoomIn();

        /// <summary>
        /// Counterpart of MapZoomIn, also with no argument and no result to check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void MapZoomOut();

        /// <summary>
        /// Same id argument and int result as MapCenterToObject, so the two can be swapped without
        /// changing the caller's types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int MapCenterToObjectMaxZoom(int id);

        /// <summary>
        /// Both offsets are doubles and the signature names no unit or system, so their meaning is
        /// set entirely by the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern void MapMoveScreen(double x, double y);

        /// <summary>
        /// zoomId is the same kind of id MapGetZoomScale takes and MapGetCurentZoomId returns, so a
        /// value read from either can be passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern int MapSetZoom(int zoomId);

        /// <summary>
        /// Fills a Win32 combo given by its handle as an int, like FillCategoryCombo;
        /// ExportZoomsText returns the zoom list as a string instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void MapFillZoomCombo([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndCombo);

        /// <summary>
        /// Takes only a file name; MapSaveToFileAdvanced adds an int imgType for callers that need
        /// to choose the image format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern int MapSaveToFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Results come back through the two ref parameters, which C# requires to be assigned
        /// before the call; the values the control writes into them are the result. For example:
        /// double lat = 0, lon = 0; CoordTransformJSTKToWGS84(x, y, ref lat, ref lon); then read
        /// lat and lon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern void CoordTransformJSTKToWGS84(double x, double y, ref double wgsLat, ref double wgsLong);

        /// <summary>
        /// Latitude comes before longitude here, and the S42 pair comes back as x then y. All four
        /// are doubles, so the compiler cannot catch a swapped pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void CoordTransformWGS84ToS42(double wgsLat, double wgsLong, ref double s42x, ref double s42y);

        /// <summary>
        /// Same ref-out pattern as the other transforms; CoordTransformJSTKToS42Text returns the
        /// same kind of result as a single string instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern void CoordTransformJSTKToS42(double x, double y, ref double s42x, ref double s42y);

        /// <summary>
        /// Takes no argument that says which state to enter, so the state after each call is
        /// decided by the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern void ShowHideMinimap();

        /// <summary>
        /// Like ShowHideMinimap, it takes nothing, so a caller that needs a known state must track
        /// it itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern void ShowHideItineraryDialog();

        /// <summary>
        /// Adds a route destination by object id; RoutingAddDestinationPoint takes a coordinate and
        /// a name instead. No list of destinations is kept on the managed side, so the set a route
        /// is searched over exists only in the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern int RoutingAddDestination(int id);

        /// <summary>
        /// criterium is an int whose allowed values come from the control, the set
        /// RoutingFillCriteriumCombo and ExportRoutingCriteriumText present; wantToPay crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern int RoutingSearchRoute(int criterium, bool wantToPay);

        /// <summary>
        /// Takes nothing and returns nothing, so it clears whatever routing state the control holds
        /// with no way to confirm the result here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern void RoutingReset();

        /// <summary>
        /// Fills a Win32 combo by handle with the routing criteria; the index a user picks there is
        /// not converted here, so mapping it to a criterium value is up to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern void RoutingFillCriteriumCombo([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndCombo);

        /// <summary>
        /// howToShow is a plain int whose allowed values are defined by the control; nothing here
        /// restricts it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void RoutingShowRouteInMap(int howToShow);

        /// <summary>
        /// The bool detailed crosses as a VARIANT_BOOL; the call returns void, so the itinerary is
        /// shown by the control rather than returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void RoutingShowRouteHTMLItinerary(bool detailed);

        /// <summary>
        /// The filter, categoryId and objectType arguments match ExportObjectFilterText's, so the
        /// same query can be shown in a Win32 list box by handle or returned as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern int FillObjectListBox([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filter, int categoryId, int objectType, bool resetContent);

        /// <summary>
        /// City counterpart of FillObjectListBox; its filter string matches the one
        /// ExportCityFilterText takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern int FillCityListBox([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filter, bool resetContent);

        /// <summary>
        /// Both the int result and the two ref coordinates come from the control; nothing here says
        /// which int values mean the coordinates were written, so a caller relying on x and y
        /// should check that first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern int ObjectGetCoord(int id, ref double x, ref double y);

        /// <summary>
        /// Returns the category id as an int; ObjectGetCategoryName returns the same object's
        /// category as a name string instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern int ObjectGetCategoryId(int id);

        /// <summary>
        /// The return is marshalled from a BSTR: the interop layer copies it into a managed string
        /// and frees the BSTR, so the caller is left holding nothing unmanaged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ObjectGetName(int id);

        /// <summary>
        /// Same BSTR return handling as ObjectGetName, keyed by the same object id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ObjectGetDescription(int id);

        /// <summary>
        /// Takes no arguments, so it reports on the route currently held by the control; the unit
        /// of the double is not stated here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern double RoutingGetRouteLength();

        /// <summary>
        /// The int maxSpeed is an input, so the same route can yield different times for different
        /// values passed; the unit of the result is not stated here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern int RoutingGetRouteTime(int maxSpeed);

        /// <summary>
        /// Returns the crossroad ids packed into one string rather than an array; the string's
        /// format is set by the control, and each parsed id is what RoutingCrossroadGetCoord,
        /// RoutingCrossroadGetName and RoutingCrossroadGetType take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RoutingGetRouteCrossroadsIds();

        /// <summary>
        /// Same ref-out pattern as ObjectGetCoord, keyed by a crossroad id instead of an object id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern int RoutingCrossroadGetCoord(int id, ref double x, ref double y);

        /// <summary>
        /// Returns the crossroad's name through the usual BSTR-to-string marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RoutingCrossroadGetName(int id);

        /// <summary>
        /// Packs route part ids into a single string in the same way RoutingGetRouteCrossroadsIds
        /// packs crossroads; each parsed id feeds the RoutingGetRoutePart members below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RoutingGetRoutePartsIds();

        /// <summary>
        /// Despite the Num in its name it returns a string, so a caller that needs a number has to
        /// parse it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RoutingGetRoutePartNum(int id);

        /// <summary>
        /// Returns the part's length as a double keyed by a part id; summing these is a separate
        /// computation from RoutingGetRouteLength and nothing here ties the two together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern double RoutingGetRoutePartLength(int id);

        /// <summary>
        /// Returns the part's category as text, not as an id, so it cannot be passed to
        /// CategoryGetName or CategoryGetVisibility.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RoutingGetRoutePartCategory(int id);

        /// <summary>
        /// Starts a step-by-step walk whose position lives inside the control:
        /// RoutingGetIterationCrossroadId and RoutingGetIterationPartId take no arguments and read
        /// the current step, and RoutingIterate moves it. The int result is returned without
        /// interpretation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern int RoutingStartIteration();

        /// <summary>
        /// Reads the crossroad id at the walk's current step, which is why it needs no argument; it
        /// depends on RoutingStartIteration having been called first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern int RoutingGetIterationCrossroadId();

        /// <summary>
        /// Reads the part id at the same current step as RoutingGetIterationCrossroadId, so calling
        /// both before RoutingIterate gives a matched pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern int RoutingGetIterationPartId();

        /// <summary>
        /// Takes a category id and returns its name through BSTR marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CategoryGetName(int id);

        /// <summary>
        /// Returns the same int form that CategorySetVisibility takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern int CategoryGetVisibility(int id);

        /// <summary>
        /// The bool result crosses as a VARIANT_BOOL and is converted to a managed bool, giving a
        /// loop condition to test after each step of the walk begun by RoutingStartIteration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern bool RoutingIterate();

        /// <summary>
        /// mapType filters which maps are listed, the same argument ExportAvailableMapsText takes;
        /// the combo is named by its handle as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern int MapFillAvailableMapsCombo([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndCombo, int mapType);

        /// <summary>
        /// Takes a map id of the same kind MapGetMapName and MapGetSubmapParam take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern int MapSetMap(int id);

        /// <summary>
        /// The bounds go in the order left, right, bottom, top, not the common left, top, right,
        /// bottom. For a box from x 100 to 200 and y 50 to 80 the call is MapZoomToRectS42(100,
        /// 200, 50, 80).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern int MapZoomToRectS42(double left, double right, double bottom, double top);

        /// <summary>
        /// Takes no argument and returns nothing; MapSetMinZoom is the opposite end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        public virtual extern void MapSetMaxZoom();

        /// <summary>
        /// Returns void, so a caller gets no result after the dialog closes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern void ShowVisibilityDialog();

        /// <summary>
        /// Returns an int from the map selection dialog; nothing here says which values mean a map
        /// was chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern int ShowMapSelectDialog();

        /// <summary>
        /// Takes a map id and returns its name through BSTR marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string MapGetMapName(int mapId);

        /// <summary>
        /// The scale comes back as text, not as a number, so comparing scales needs parsing by the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string MapGetZoomScale(int zoomId);

        /// <summary>
        /// String form of ObjectGetCategoryId for the same object id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ObjectGetCategoryName(int id);

        /// <summary>
        /// Returns the zoom list as one string instead of filling a window; its layout is set by
        /// the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportZoomsText();

        /// <summary>
        /// Takes the same mapType as MapFillAvailableMapsCombo and returns the list as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportAvailableMapsText(int mapType);

        /// <summary>
        /// The int type selects which categories are exported; its allowed values are defined by
        /// the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportCategoryText(int type);

        /// <summary>
        /// Text form of the list RoutingFillCriteriumCombo puts into a combo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportRoutingCriteriumText();

        /// <summary>
        /// Takes the same three filter arguments as FillObjectListBox but returns the result as a
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportObjectFilterText([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filter, int categoryId, int objectType);

        /// <summary>
        /// Takes the same filter as FillCityListBox and returns the matches as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportCityFilterText([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filter);

        /// <summary>
        /// Writes the bounds in the same left, right, bottom, top order MapZoomToRectS42 takes, so
        /// four values read here can be passed straight back to restore the view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        public virtual extern void MapGetRectS42(ref double left, ref double right, ref double bottom, ref double top);

        /// <summary>
        /// Opposite end from MapSetMaxZoom; also takes nothing and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern void MapSetMinZoom();

        /// <summary>
        /// Takes no arguments, so it zooms to the route currently held by the control; the int
        /// result is returned as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern int MapZoomToRoute();

        /// <summary>
        /// Takes a file path as a BSTR and a redraw flag as a VARIANT_BOOL; the int result is
        /// passed back uninterpreted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern int LineAddFromCsvFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, bool redraw);

        /// <summary>
        /// Same signature as LineAddFromCsvFile but a separate dispatch member, so the file formats
        /// are told apart by which method is called, not by an argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern int LineAddFromGpsLogFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, bool redraw);

        /// <summary>
        /// drawStyle is an int of the kind FillLinesDrawStylesCombo and ExportLineDrawStylesText
        /// list; color is a plain int like the one CategoryAddUserCategory takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern int LineSetDrawingParams(int id, int drawStyle, int width, int color, bool redraw);

        /// <summary>
        /// Sets a line's name by line id; LineGetName reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        public virtual extern int LineSetName(int id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

        /// <summary>
        /// Visibility is an int, the same form LineGetVisibility returns, so a value read there can
        /// be written back here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        public virtual extern int LineSetVisibility(int id, int visible);

        /// <summary>
        /// Returns the length of one line as a double; the unit is not stated here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        public virtual extern double LineGetLength(int id);

        /// <summary>
        /// Zooms to a line by its id; the int result is returned without interpretation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern int MapZoomToLine(int id);

        /// <summary>
        /// Opens the line dialog with no arguments and returns an int from the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        public virtual extern int ShowLineManager();

        /// <summary>
        /// Opens the detail dialog for one line id and returns an int from the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        public virtual extern int ShowLineDetail(int id);

        /// <summary>
        /// Takes nothing; the int it returns is the only handle a caller gets to the new line, and
        /// LineAddPoint then takes an id plus one point per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        public virtual extern int LineCreateLine();

        /// <summary>
        /// coordType tells the control which coordinate system x and y are in; time crosses as a
        /// BSTR whose format is set by the control, and redraw crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        public virtual extern int LineAddPoint(int id, int coordType, double x, double y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string time, bool redraw);

        /// <summary>
        /// Returns the lines as one string whose layout is set by the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportLinesText();

        /// <summary>
        /// Fills a Win32 list box by handle and returns void, so unlike FillObjectListBox there is
        /// no int result to check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        public virtual extern void FillLineListBox([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndList);

        /// <summary>
        /// Text form of the style list FillLinesDrawStylesCombo puts into a combo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ExportLineDrawStylesText();

        /// <summary>
        /// Fills a combo by handle with the draw styles LineSetDrawingParams accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        public virtual extern void FillLinesDrawStylesCombo([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hwndCombo);

        /// <summary>
        /// Deletes one line by id; LineDeleteAll removes every line in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern int LineDeleteLine(int id, bool redraw);

        /// <summary>
        /// Returns the int form LineSetVisibility takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        public virtual extern int LineGetVisibility(int id);

        /// <summary>
        /// Returns the name set through LineSetName, marshalled from a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LineGetName(int id);

        /// <summary>
        /// Takes no argument, so it reports on whatever map the control currently has loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern int MapGetParentId();

        /// <summary>
        /// Inverse direction of CoordTransformWGS84ToS42: S42 x and y go in, latitude then
        /// longitude come out through the ref parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void CoordTransformS42ToWGS84(double s42x, double s42y, ref double wgsLat, ref double wgsLong);

        /// <summary>
        /// radius is an int although the centre coordinates are doubles, so a fractional radius has
        /// to be rounded by the caller; the matches come back as one string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CityFindInRadius(double x, double y, int radius, int filter);

        /// <summary>
        /// Enables one submap by id; MapDisableSubmap takes the same id back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern int MapEnableSubmap(int id);

        /// <summary>
        /// Disables one submap; MapDisableSubmapChildren takes a map id and acts on its children
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern int MapDisableSubmap(int id);

        /// <summary>
        /// Adds a destination by coordinate and name rather than by object id, so a point that is
        /// not a map object can still be routed to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern int RoutingAddDestinationPoint(double x, double y, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

        /// <summary>
        /// The caller picks the id here, unlike the Add members that return one, and
        /// ContextMenuRemoveItem later takes the same id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern int ContextMenuAddItem(int id, int type, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

        /// <summary>
        /// Removes a context menu item by the id given to ContextMenuAddItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern int ContextMenuRemoveItem(int id);

        /// <summary>
        /// Visibility is an int, as with the category and line visibility members; the call returns
        /// void.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern void MapSetSubmapBorderVisibility(int visible);

        /// <summary>
        /// paramId selects which value to read, and its allowed values are defined by the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern int MapGetSubmapParam(int id, int paramId);

        /// <summary>
        /// Deletes every line in one call; the VARIANT_BOOL redraw flag is passed through.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void LineDeleteAll(bool redraw);

        /// <summary>
        /// Adds an int imgType to MapSaveToFile; the allowed values of imgType are defined by the
        /// control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern int MapSaveToFileAdvanced([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, int imgType);

        /// <summary>
        /// The int show is passed through; its allowed values are defined by the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern void ShowMapContextMenu(int show);

        /// <summary>
        /// Text form of CoordTransformJSTKToS42: the result comes back as one string instead of
        /// through ref parameters, so it needs no pre-assigned variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CoordTransformJSTKToS42Text(double x, double y);

        /// <summary>
        /// Text form of CoordTransformWGS84ToS42, taking latitude before longitude in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CoordTransformWGS84ToS42Text(double wgsLat, double wgsLong);

        /// <summary>
        /// Sets the minimum icon size as two ints and drawAlwaysIcon as an int, not a bool; all
        /// three go to the control unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern void ObjectSetDrawParams(int minimumIconSizeX, int minimumIconSizeY, int drawAlwaysIcon);

        /// <summary>
        /// Returns a crossroad's type as an int; RoutingCrossroadGetTypeName returns it as a name
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern int RoutingCrossroadGetType(int id);

        /// <summary>
        /// String form of RoutingCrossroadGetType for the same crossroad id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RoutingCrossroadGetTypeName(int id);

        /// <summary>
        /// Returns the current zoom id, the same kind MapSetZoom and MapGetZoomScale take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern int MapGetCurentZoomId();

        /// <summary>
        /// Screen coordinates go in as whole-pixel ints and the S42 pair comes back through ref
        /// doubles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern void CoordTransformScreenToS42(int screenx, int screeny, ref double x, ref double y);

        /// <summary>
        /// The screen side is int, so a fractional pixel is lost: converting a point to screen and
        /// back through CoordTransformScreenToS42 can land on a slightly different S42 value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        public virtual extern void CoordTransformS42ToScreen(double x, double y, ref int screenx, ref int screeny);

        /// <summary>
        /// Returns the route's crossings as one string whose format is set by the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RoutingGetRouteCrossings();

        /// <summary>
        /// Takes a map id and acts on that map's child submaps, unlike MapDisableSubmap, which
        /// disables one submap by its own id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern int MapDisableSubmapChildren(int mapId);
    }
}
#pragma warning restore 1591
