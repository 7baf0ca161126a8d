#pragma warning disable 1591

namespace PLActiveMapLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// _DPLActiveMap Interface
    /// </summary>
    [ComImport]
    [Guid("3D86B210-BD99-4578-9766-0A19ECAFC30D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DPLActiveMap
    {
        
        /// <summary>
        /// Uses -552, the standard OLE DISPID_ABOUTBOX value that containers invoke for an about
        /// box, so it must keep that number rather than join the positive sequence used by the
        /// other members.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        
        /// <summary>
        /// Both paths are marshaled as BSTRs for the duration of the call only. The int result is
        /// handed back exactly as the object returns it, and this declaration assigns no meaning to
        /// its values.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapLoad([MarshalAs(UnmanagedType.BStr)] string mapFilePath, [MarshalAs(UnmanagedType.BStr)] string objectFilePath);
        
        /// <summary>
        /// Takes no arguments and returns the object's int unchanged, so any success or choice code
        /// must be interpreted by the caller.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowCitySearchDialog();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowObjectManagerDialog();
        
        /// <summary>
        /// Declared void, so the caller gets no status back from this dispatch call and cannot tell
        /// from the return whether anything happened.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowObjectCategoryVisibilityDialog();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowUserObjectManagerDialog();
        
        /// <summary>
        /// The flag is an int rather than a bool, so any value, not only 0 and 1, reaches the
        /// object unchanged.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ObjectSetShowDetailsOnLClick(int value);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowObjectDetailDialog(int id);
        
        /// <summary>
        /// Both coordinates are passed by value as doubles, and nothing is returned.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ActionPointAdd(double x, double y);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ActionPointRemove();
        
        /// <summary>
        /// Name and icon file cross as BSTRs, while color is a plain int, so how color channels are
        /// packed into it is up to the object.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int CategoryAddUserCategory([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string iconFile, int color);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int CategoryDeleteUserCategory(int id);
        
        /// <summary>
        /// Six positional arguments: dispatch passes them by position, so their order here must
        /// match the type library. The trailing bool is sent as VARIANT_BOOL, where true is -1.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ObjectAddUserObject([MarshalAs(UnmanagedType.BStr)] string name, double x, double y, int categoryId, [MarshalAs(UnmanagedType.BStr)] string description, bool redraw);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ObjectDeleteUserObject(int id);
        
        /// <summary>
        /// Void and argument-free, so a caller cannot confirm from this call how many objects were
        /// affected.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ObjectDeleteAllUserObjects();
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DeleteAllUserCategories();
        
        /// <summary>
        /// Visibility is an int, not a bool, so values other than 0 and 1 pass through unchanged.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int CategorySetVisibility(int id, int visibility);
        
        /// <summary>
        /// Takes the same two BSTR paths, in the same order, as SaveUserData.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LoadUserData([MarshalAs(UnmanagedType.BStr)] string categoryFile, [MarshalAs(UnmanagedType.BStr)] string objectFile);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int SaveUserData([MarshalAs(UnmanagedType.BStr)] string categoryFile, [MarshalAs(UnmanagedType.BStr)] string objectFile);
        
        /// <summary>
        /// The combo is identified by a window handle carried as a 32-bit OLE_HANDLE int; a managed
        /// caller has to convert its IntPtr handle to int before passing it.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FillCategoryCombo([ComAliasName("stdole.OLE_HANDLE")] int hwndCombo, int objectType, bool resetContent);
        
        /// <summary>
        /// Dispatch selects the member by DispId number, not by its place in this interface, so the
        /// numbers need not be consecutive, but changing one would send calls to a different member
        /// or to none.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapCenterToCoordS42(double x, double y);
        
        /// <summary>
        /// Takes an int id whose numbering scheme belongs to the object, not to this interface.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapCenterToObject(int id);
        
        /// <summary>
        /// Void, with no arguments: any zoom state that changes lives inside the object.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapZoomIn();
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapZoomOut();
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapCenterToObjectMaxZoom(int id);
        
        /// <summary>
        /// Both offsets are passed as doubles by value; nothing comes back to confirm the move.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapMoveScreen(double x, double y);
        
        /// <summary>
        /// Returns the object's int result for the given zoomId unchanged.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapSetZoom(int zoomId);
        
        /// <summary>
        /// Takes the same OLE_HANDLE int convention as the other Fill methods.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapFillZoomCombo([ComAliasName("stdole.OLE_HANDLE")] int hwndCombo);
        
        /// <summary>
        /// The file name is a BSTR; the int result is returned unchanged to the caller.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapSaveToFile([MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// wgsLat and wgsLong are passed by reference. The object writes into them and the
        /// marshaler copies those values back into the caller's variables after the call, and C#
        /// requires the caller to assign them before passing them.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordTransformJSTKToWGS84(double x, double y, ref double wgsLat, ref double wgsLong);
        
        /// <summary>
        /// Latitude is the first argument. Because dispatch passes arguments by position, a swapped
        /// latitude and longitude pair reaches the object without any error.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordTransformWGS84ToS42(double wgsLat, double wgsLong, ref double s42x, ref double s42y);
        
        /// <summary>
        /// Follows the same pattern as the other transforms: two inputs by value, then two outputs
        /// written back by reference.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordTransformJSTKToS42(double x, double y, ref double s42x, ref double s42y);
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowHideMinimap();
        
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowHideItineraryDialog();
        
        /// <summary>
        /// Takes an int id and returns an int, both passed through without interpretation here.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingAddDestination(int id);
        
        /// <summary>
        /// The criterium is an int and wantToPay a VARIANT_BOOL; any valid criterium values are
        /// defined by the object.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingSearchRoute(int criterium, bool wantToPay);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so whatever it resets is state held inside the
        /// object between calls.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RoutingReset();
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RoutingFillCriteriumCombo([ComAliasName("stdole.OLE_HANDLE")] int hwndCombo);
        
        /// <summary>
        /// howToShow is an int selector passed through unchanged.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RoutingShowRouteInMap(int howToShow);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RoutingShowRouteHTMLItinerary(bool detailed);
        
        /// <summary>
        /// Takes five positional arguments: a window handle, a BSTR filter, two int selectors and a
        /// VARIANT_BOOL. The int result is returned unchanged.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int FillObjectListBox([ComAliasName("stdole.OLE_HANDLE")] int hwndList, [MarshalAs(UnmanagedType.BStr)] string filter, int categoryId, int objectType, bool resetContent);
        
        /// <summary>
        /// Follows the same handle, BSTR filter and VARIANT_BOOL pattern as FillObjectListBox, but
        /// without the category and type selectors.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int FillCityListBox([ComAliasName("stdole.OLE_HANDLE")] int hwndList, [MarshalAs(UnmanagedType.BStr)] string filter, bool resetContent);
        
        /// <summary>
        /// Returns an int and also writes two by-reference doubles, so one dispatch call yields
        /// both a return value and coordinates.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ObjectGetCoord(int id, ref double x, ref double y);
        
        /// <summary>
        /// The result is a bare int; this declaration gives it no meaning beyond what the object
        /// returns.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ObjectGetCategoryId(int id);
        
        /// <summary>
        /// The returned BSTR is copied into a managed string and the native string is freed by the
        /// marshaler. A null BSTR arrives as null, so callers should allow for it.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ObjectGetName(int id);
        
        /// <summary>
        /// Follows the same BSTR return handling as ObjectGetName.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ObjectGetDescription(int id);
        
        /// <summary>
        /// Returns a double directly, with no separate status value.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double RoutingGetRouteLength();
        
        /// <summary>
        /// maxSpeed is an int, so any fractional speed must be rounded by the caller before the
        /// call.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingGetRouteTime(int maxSpeed);
        
        /// <summary>
        /// The ids come back as one string rather than an array, so splitting and parsing them is
        /// left to the caller.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RoutingGetRouteCrossroadsIds();
        
        /// <summary>
        /// Uses the same int-plus-two-ref-doubles shape as ObjectGetCoord.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingCrossroadGetCoord(int id, ref double x, ref double y);
        
        [DispId(52)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RoutingCrossroadGetName(int id);
        
        /// <summary>
        /// Like RoutingGetRouteCrossroadsIds, returns ids packed in a single string for the caller
        /// to parse.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RoutingGetRoutePartsIds();
        
        /// <summary>
        /// Returns a string rather than a number despite the member name, so the caller receives
        /// text.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RoutingGetRoutePartNum(int id);
        
        /// <summary>
        /// Returns a double directly for the given part id.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double RoutingGetRoutePartLength(int id);
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RoutingGetRoutePartCategory(int id);
        
        /// <summary>
        /// This member, RoutingIterate and the two RoutingGetIteration getters take no position
        /// argument, so any position they share must be kept inside the object between calls.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingStartIteration();
        
        /// <summary>
        /// Takes no arguments; the id it returns depends on state held by the object.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingGetIterationCrossroadId();
        
        /// <summary>
        /// Like RoutingGetIterationCrossroadId, reads from the object's internal position rather
        /// than from an argument.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingGetIterationPartId();
        
        /// <summary>
        /// Follows the BSTR return handling used by the other getters.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CategoryGetName(int id);
        
        /// <summary>
        /// Returns an int that pairs with the int visibility argument of CategorySetVisibility.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int CategoryGetVisibility(int id);
        
        /// <summary>
        /// The VARIANT_BOOL result is converted to a C# bool, with any nonzero value becoming true.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool RoutingIterate();
        
        /// <summary>
        /// Combines a handle argument with an int mapType selector; the int result is returned
        /// unchanged.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapFillAvailableMapsCombo([ComAliasName("stdole.OLE_HANDLE")] int hwndCombo, int mapType);
        
        [DispId(64)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapSetMap(int id);
        
        /// <summary>
        /// The order is left, right, bottom, top, not the left, top, right, bottom order of a Win32
        /// RECT. MapGetRectS42 uses the same order for its outputs.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapZoomToRectS42(double left, double right, double bottom, double top);
        
        [DispId(66)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapSetMaxZoom();
        
        [DispId(67)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowVisibilityDialog();
        
        /// <summary>
        /// Returns an int from a parameterless call.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowMapSelectDialog();
        
        /// <summary>
        /// Returns a BSTR for the given int mapId.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MapGetMapName(int mapId);
        
        /// <summary>
        /// Returns text rather than a number, so the caller receives the scale as a string.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MapGetZoomScale(int zoomId);
        
        [DispId(71)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ObjectGetCategoryName(int id);
        
        /// <summary>
        /// The Export members return their data as one BSTR string, which the caller has to parse.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportZoomsText();
        
        [DispId(73)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportAvailableMapsText(int mapType);
        
        /// <summary>
        /// The int type argument is passed through unchanged.
        /// </summary>
        [DispId(74)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportCategoryText(int type);
        
        [DispId(75)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportRoutingCriteriumText();
        
        /// <summary>
        /// Takes the same filter, categoryId and objectType arguments as FillObjectListBox, minus
        /// the handle and reset flag, and returns a string instead of filling a window.
        /// </summary>
        [DispId(76)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportObjectFilterText([MarshalAs(UnmanagedType.BStr)] string filter, int categoryId, int objectType);
        
        [DispId(77)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportCityFilterText([MarshalAs(UnmanagedType.BStr)] string filter);
        
        /// <summary>
        /// All four bounds are passed by reference and written back by the object, in the same
        /// left, right, bottom, top order as MapZoomToRectS42.
        /// </summary>
        [DispId(78)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapGetRectS42(ref double left, ref double right, ref double bottom, ref double top);
        
        [DispId(79)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapSetMinZoom();
        
        [DispId(80)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapZoomToRoute();
        
        /// <summary>
        /// The file name is a BSTR and redraw a VARIANT_BOOL; the int result is returned unchanged.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineAddFromCsvFile([MarshalAs(UnmanagedType.BStr)] string fileName, bool redraw);
        
        [DispId(82)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineAddFromGpsLogFile([MarshalAs(UnmanagedType.BStr)] string fileName, bool redraw);
        
        /// <summary>
        /// Takes five positional arguments; drawStyle, width and color are plain ints whose ranges
        /// are defined by the object.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineSetDrawingParams(int id, int drawStyle, int width, int color, bool redraw);
        
        [DispId(84)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineSetName(int id, [MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// visible is an int, so values other than 0 and 1 reach the object as they are.
        /// </summary>
        [DispId(85)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineSetVisibility(int id, int visible);
        
        /// <summary>
        /// Returns a double directly for the given line id.
        /// </summary>
        [DispId(86)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double LineGetLength(int id);
        
        [DispId(87)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapZoomToLine(int id);
        
        [DispId(88)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowLineManager();
        
        [DispId(89)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowLineDetail(int id);
        
        /// <summary>
        /// Takes no arguments and returns an int.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineCreateLine();
        
        /// <summary>
        /// time is a BSTR, so any time format is interpreted by the object; coordType is an int
        /// selector passed through unchanged.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineAddPoint(int id, int coordType, double x, double y, [MarshalAs(UnmanagedType.BStr)] string time, bool redraw);
        
        [DispId(92)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportLinesText();
        
        /// <summary>
        /// Void, so the caller gets no count or status back.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FillLineListBox([ComAliasName("stdole.OLE_HANDLE")] int hwndList);
        
        [DispId(94)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportLineDrawStylesText();
        
        [DispId(95)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FillLinesDrawStylesCombo([ComAliasName("stdole.OLE_HANDLE")] int hwndCombo);
        
        /// <summary>
        /// The redraw flag travels as VARIANT_BOOL next to the int id.
        /// </summary>
        [DispId(96)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineDeleteLine(int id, bool redraw);
        
        [DispId(97)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LineGetVisibility(int id);
        
        [DispId(98)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LineGetName(int id);
        
        /// <summary>
        /// Takes no arguments; the int it returns comes from state held by the object.
        /// </summary>
        [DispId(99)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapGetParentId();
        
        /// <summary>
        /// Mirrors CoordTransformWGS84ToS42 with the roles swapped: S42 inputs by value, WGS84
        /// outputs written back by reference.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordTransformS42ToWGS84(double s42x, double s42y, ref double wgsLat, ref double wgsLong);
        
        /// <summary>
        /// The centre is passed as doubles but radius and filter as ints; the result comes back as
        /// a single string.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CityFindInRadius(double x, double y, int radius, int filter);
        
        /// <summary>
        /// Takes an int id and returns an int, in the same form as MapDisableSubmap.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapEnableSubmap(int id);
        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapDisableSubmap(int id);
        
        [DispId(104)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingAddDestinationPoint(double x, double y, [MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// Takes id, type and a BSTR name; the int result is returned unchanged.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ContextMenuAddItem(int id, int type, [MarshalAs(UnmanagedType.BStr)] string name);
        
        [DispId(106)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ContextMenuRemoveItem(int id);
        
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MapSetSubmapBorderVisibility(int visible);
        
        /// <summary>
        /// Both id and paramId are ints, and the result is an int, so every value returned through
        /// this call must fit in 32 bits.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapGetSubmapParam(int id, int paramId);
        
        [DispId(109)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LineDeleteAll(bool redraw);
        
        /// <summary>
        /// Matches MapSaveToFile plus an int imgType selector that is passed through unchanged.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapSaveToFileAdvanced([MarshalAs(UnmanagedType.BStr)] string fileName, int imgType);
        
        /// <summary>
        /// show is an int, not a bool, so any value reaches the object as it is.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowMapContextMenu(int show);
        
        /// <summary>
        /// Returns a BSTR instead of writing two ref doubles, so the caller receives a string to
        /// show or parse rather than numbers.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CoordTransformJSTKToS42Text(double x, double y);
        
        [DispId(113)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CoordTransformWGS84ToS42Text(double wgsLat, double wgsLong);
        
        /// <summary>
        /// All three arguments are ints; drawAlwaysIcon is not a bool, so values other than 0 and 1
        /// pass through unchanged.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ObjectSetDrawParams(int minimumIconSizeX, int minimumIconSizeY, int drawAlwaysIcon);
        
        [DispId(115)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RoutingCrossroadGetType(int id);
        
        /// <summary>
        /// Pairs with RoutingCrossroadGetType: the same id is used, and a string is returned
        /// instead of an int.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RoutingCrossroadGetTypeName(int id);
        
        /// <summary>
        /// Returns an int from a parameterless call, with no status value.
        /// </summary>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapGetCurentZoomId();
        
        /// <summary>
        /// Screen inputs are ints and the outputs are by-reference doubles written back after the
        /// call.
        /// </summary>
        [DispId(118)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordTransformScreenToS42(int screenx, int screeny, ref double x, ref double y);
        
        /// <summary>
        /// The reverse transform: double inputs by value and int screen outputs by reference, so
        /// fractional positions cannot be returned through these outputs.
        /// </summary>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordTransformS42ToScreen(double x, double y, ref int screenx, ref int screeny);
        
        /// <summary>
        /// Returns a single string that the caller has to parse.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RoutingGetRouteCrossings();
        
        /// <summary>
        /// Takes a mapId and returns an int, both passed through unchanged.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int MapDisableSubmapChildren(int mapId);
    }
}
