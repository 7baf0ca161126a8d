/*
 * Hosts an ActiveX map control in a docked content window and turns navigation commands raised by
 * MainForm into calls on that control. The constructor subscribes to the static
 * MainForm.MapNavigationChanged event, and Mapy_Closing removes that subscription. Route, zoom and
 * object results go back to listeners through the MapChanged event as MapEventAndPropArgs. User
 * categories and user objects are kept in two pipe-delimited files in the application folder; they
 * are written after each change and read back on request. Left clicks record map coordinates that
 * a later "new user object" command uses as the object's position.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Data.SqlClient;

namespace SOLNOVO
{
	public class Mapy : WF2005.Content
	{
		private System.ComponentModel.IContainer components;
    /// <summary>
    /// X of the last left click without Shift, set in PMapa_MapLButtonDown; while it is 0 the
    /// NovyVlastniObjekt command refuses to create an object.
    /// </summary>
    private double XMouse;
    private double YMouse;
    /// <summary>
    /// Category that PMUserObjectText filters on, so a caller sets it before reading that property.
    /// </summary>
    private int categoryID;
    // Native Map Component declarations
    public event MapsChangedEventHandler MapChanged;
    private AxPLActiveMapLib.AxPLActiveMap PMapa ;
			
    /// <summary>
    /// Taken from Execution.Path; the file paths built in this class assume it ends with a
    /// backslash.
    /// </summary>
    private string filePath;
    /// <summary>
    /// Demo flag read once in the constructor; when true, Mapy_Load leaves only submaps 1 and 2
    /// enabled.
    /// </summary>
    private bool evalVersion;
    /// <summary>
    /// Argument object that is reused: each raise of MapChanged in the navigation handler and in
    /// PridatObjektDoAutotrasy replaces it with a new instance.
    /// </summary>
    MapEventAndPropArgs ev;


    #region Public Properties

    public string PMZoomsText
    {
      get { return PMapa.ExportZoomsText(); }
    }

    public string PMUserCategoryText
    {
      get { return PMapa.ExportCategoryText( /*Category.UserOnly */ 3); }
    }

    public int CategoryID
    {
      set { this.categoryID = value; }
      get{ return categoryID; }
    }

    public string PMUserObjectText
    {
      // The text depends on CategoryID, so it reflects whatever value was last assigned to that
      // property.
      get { return PMapa.ExportObjectFilterText("", CategoryID, 3); }
    }

    public string PMRoutingCriteriumText
    {
      get { return PMapa.ExportRoutingCriteriumText(); }
    }
		
    #endregion
		
    #region Constructor

    /// <summary>
    /// The static event keeps a reference to this instance until Mapy_Closing unsubscribes, so
    /// every subscription made here needs that matching removal.
    /// </summary>
    public Mapy()
    {
      this.filePath = Execution.Path;
      this.evalVersion = MainForm._limity.Demo;
      MainForm.MapNavigationChanged +=new MainForm.MapNavigationEventHandler(Mapy_MapNavigationChanged);

      InitializeComponent();

    }

    #endregion
		
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
			
      base.Dispose( disposing );
    }
		
    #region Windows Form Designer generated code
		
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mapy));
      this.PMapa = new AxPLActiveMapLib.AxPLActiveMap();
      ((System.ComponentModel.ISupportInitialize)(this.PMapa)).BeginInit();
      this.SuspendLayout();
      // 
      // PMapa
      // 
      this.PMapa.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PMapa.Enabled = true;
      this.PMapa.Location = new System.Drawing.Point(0, 0);
      this.PMapa.Name = "PMapa";
      this.PMapa.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PMapa.OcxState")));
      this.PMapa.Size = new System.Drawing.Size(728, 413);
      this.PMapa.TabIndex = 0;
      this.PMapa.MapLButtonDown += new AxPLActiveMapLib._DPLActiveMapEvents_MapLButtonDownEventHandler(this.PMapa_MapLButtonDown);
      this.PMapa.MapLObjectClick += new AxPLActiveMapLib._DPLActiveMapEvents_MapLObjectClickEventHandler(this.PMapa_MapLObjectClick);
      this.PMapa.MapRObjectClick += new AxPLActiveMapLib._DPLActiveMapEvents_MapRObjectClickEventHandler(this.PMapa_MapRObjectClick);
      this.PMapa.MapZoomChange += new AxPLActiveMapLib._DPLActiveMapEvents_MapZoomChangeEventHandler(this.PMapa_MapZoomChange);
      // 
      // Mapy
      // 
      this.AllowedStates = WF2005.ContentStates.Docked;
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(728, 413);
      this.Controls.Add(this.PMapa);
      this.Name = "Mapy";
      this.Text = "Mapy";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.Mapy_Closing);
      this.Load += new System.EventHandler(this.Mapy_Load);
      ((System.ComponentModel.ISupportInitialize)(this.PMapa)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
		
    #region Events

    /// <summary>
    /// Maps each NavigationType to calls on the map control; types without a case are ignored.
    /// Several cases fill souradniceX/Y through ObjectGetCoord and then place the action point
    /// marker on the chosen object.
    /// </summary>
    private void Mapy_MapNavigationChanged( object sender, MapNavigationEventArgs e )
    {
      double souradniceX = 0, souradniceY = 0;

      switch (e.Type)
      {
        #region Mapová navigace
        case NavigationType.ZoomIn:
          this.PMapa.MapZoomIn();
          break;
        case NavigationType.ZoomOut:
          this.PMapa.MapZoomOut();
          break;
        case NavigationType.MapSetZoom:
          this.PMapa.MapSetZoom(e.Number);
          break;
        case NavigationType.Minimapka:
          this.PMapa.ShowHideMinimap();
          break;
        case NavigationType.VolbaMapy:
          this.PMapa.ShowMapSelectDialog();
          break;
        case NavigationType.MestaUlice:
          int _ID = 0;

          _ID = this.PMapa.ShowCitySearchDialog();
          // The dialog result is treated as an object ID, with 0 meaning nothing was chosen.
          if (_ID != 0)
          {
            // NaStred keeps plain centering; any other display mode centers at maximum zoom.
            if (e.Zobrazeni == Zobrazit.NaStred)
            {
              this.PMapa.MapCenterToObject(_ID);
            }
            else
            {
              this.PMapa.MapCenterToObjectMaxZoom(_ID);
            }
            if (e.Pridat)
            {
              this.PMapa.RoutingAddDestination(_ID);

              // After adding the destination, this raises the add event and then rebuilds
              // listeners' route list from the control's current crossings.
              this.PridatObjektDoAutotrasy(_ID);
            }
            this.PMapa.ObjectGetCoord(_ID, ref souradniceX, ref souradniceY);
            this.PMapa.ActionPointAdd(souradniceX, souradniceY);
          }
          break;
        case NavigationType.UzivatelskeObjekty:
          int objektID = 0 ;
          // Any exception from the dialog or the map calls is swallowed; the break inside the try
          // still leaves the switch.
          try
          {
            objektID =  this.PMapa.ShowUserObjectManagerDialog();
            if (objektID == 0)
            {
              break;
            }
            if (e.Zobrazeni == Zobrazit.NaStred)
            {
              this.PMapa.MapCenterToObject( objektID );
            }
            else
            {
              this.PMapa.MapCenterToObjectMaxZoom( objektID );
            }
            if (e.Pridat)
            {
              // Unlike the city branch, this raises a single Event_AddRouteInfo and does not
              // resend the whole route.
              this.PMapa.RoutingAddDestination(objektID);
              this.ev = new MapEventAndPropArgs(MapEventsAndProp.Event_AddRouteInfo);
              this.ev.RouteID = objektID;
              this.ev.RouteName = this.PMapa.ObjectGetName(objektID);
              if (MapChanged != null)
              {
                MapChanged(this, ev);
              }
            }
            this.PMapa.ObjectGetCoord(objektID, ref souradniceX, ref souradniceY); 
            this.PMapa.ActionPointAdd(souradniceX, souradniceY); 
          }
          catch
          {
          }
          break;
        case NavigationType.PridatObjektDoRoutePlanu:
          this.PMapa.RoutingAddDestination(e.IDObjektu);
          break;
        case NavigationType.VypocetTrasy :
          // Searches, draws the route, optionally zooms to it, then reports its length and time.
          // This case differs from VypocetTrasyDoJizd only in SendToAppInfo being false.
          this.PMapa.RoutingSearchRoute(e.TypTrasy, true);
          this.PMapa.RoutingShowRouteInMap(1);
          if (MainForm._autoZvetseniAutotrasy)
          {
            this.PMapa.MapZoomToRoute();
          }
          this.ev = new MapEventAndPropArgs(MapEventsAndProp.RouteInfo);
          this.ev.RouteLength = this.PMapa.RoutingGetRouteLength();
          this.ev.RouteTime = this.PMapa.RoutingGetRouteTime(130);
          this.ev.SendToAppInfo = false;
          if (MapChanged != null)
          {
            MapChanged(this, ev);
          }
          break;
        #endregion
        case NavigationType.NacistVlastniKategorie:
          // Loading re-adds every stored category hidden, so only the category whose ID comes in
          // IDObjektu is then made visible.
          this.LoadSaveUserObjects(LoadSaveObj.Load);
          PMapa.CategorySetVisibility(e.IDObjektu, 1);
          break;
        case NavigationType.ZobrazitVlastniKategorii:
          PMapa.CategorySetVisibility(e.IDKategorie, 1);
          // Showing a category also calls MapSetMinZoom.
          PMapa.MapSetMinZoom();
          break;
        case NavigationType.SkrytVlastniKategorii:
          PMapa.CategorySetVisibility(e.IDKategorie, 0);
          break;
        case NavigationType.VypocetTrasyDoJizd :
          PMapa.RoutingSearchRoute( e.TypTrasy, true);
          PMapa.RoutingShowRouteInMap(1);
          if (MainForm._autoZvetseniAutotrasy)
          {
            PMapa.MapZoomToRoute();
          }
          this.ev = new MapEventAndPropArgs(MapEventsAndProp.RouteInfo);
          this.ev.RouteLength = this.PMapa.RoutingGetRouteLength();
          this.ev.RouteTime = this.PMapa.RoutingGetRouteTime(130);
          this.ev.SendToAppInfo = true;
          if (MapChanged != null)
          {
            MapChanged(this, ev);
          }
          break;
        case NavigationType.ResetTrasy:
          this.PMapa.RoutingReset();
          this.PMapa.ActionPointRemove();
          break;
        case NavigationType.ImportExterniSoubor :
          int linie = this.PMapa.ShowLineManager();
          if (linie>0) {this.PMapa.MapZoomToLine(linie);}
          break;
        case NavigationType.HTMLItinerar :
          this.PMapa.RoutingShowRouteHTMLItinerary(false);
          break;
        case NavigationType.NovaVlastniKategorie:
          // TrimEnd drops the backslash that filePath ends with, and keeps the leading ones of a network path.
          string icon = this.filePath.TrimEnd('\\');
          icon += "\\usrcat.ico";
					
          Color barva = Color.Empty;
          // New user categories are created blue; the color goes to the control as the ToArgb
          // value.
          barva = Color.FromArgb(0,0,255);

          this.PMapa.CategoryAddUserCategory(e.Text, icon, barva.ToArgb());
          // Saves after each category or object change so the files on disk match the control.
          this.LoadSaveUserObjects(LoadSaveObj.Save);
          break;
        case NavigationType.SmazatVlastniKategorii:
          int idkategorie = e.IDKategorie;
          this.PMapa.CategoryDeleteUserCategory(idkategorie);
          this.LoadSaveUserObjects(LoadSaveObj.Save);
          break;
        case NavigationType.SmazatVlastniObjekt:
          this.PMapa.ObjectDeleteUserObject(e.IDObjektu);
          this.LoadSaveUserObjects(LoadSaveObj.Save);
          break;
        case NavigationType.ZobrazitVlastniObjekt:
          // When _vynutitMaxPriblizeni is set, the object is always centered at maximum zoom,
          // whatever e.Zobrazeni says.
          if (!MainForm._vynutitMaxPriblizeni)
          {
            if (e.Zobrazeni == Zobrazit.NaStred)
            {
              PMapa.MapCenterToObject( e.IDObjektu );
            }
            else
            {
              PMapa.MapCenterToObjectMaxZoom( e.IDObjektu );
            }
          }
          else
          {
            PMapa.MapCenterToObjectMaxZoom( e.IDObjektu );
          }
          PMapa.ObjectGetCoord( e.IDObjektu, ref souradniceX, ref souradniceY ); 
          PMapa.ActionPointAdd( souradniceX, souradniceY ); 
					
          break;
        case NavigationType.NovyVlastniObjekt :
          // The non-short-circuit | still yields true when either coordinate is 0, that is when no
          // left click has been recorded; the marker is removed and nothing is created.
          if (XMouse == 0 |YMouse == 0)
          {
            PMapa.ActionPointRemove() ;
            return;
          }
          int novyObjektID = PMapa.ObjectAddUserObject( e.Text, XMouse, YMouse, e.IDKategorie, e.Popis, true);
          // The control returns a positive ID on success; only then is the data saved and the
          // click marker cleared.
          if (novyObjektID > 0)
          {
            this.LoadSaveUserObjects(LoadSaveObj.Save);
            this.PMapa.ActionPointRemove();
          }
          else
          {
            MessageBox.Show("Objekt nemohl být z důvodu chyby vytvořen!");
          }
          break;
        case NavigationType.Itinerar:
          this.PMapa.ShowHideItineraryDialog() ;
          break;
        case NavigationType.NastavitViditelnostHranicPodmap:
          int viditelnost = 0;
          // The control takes the border visibility as 1 or 0, so the bool option is converted
          // here.
          viditelnost = (MainForm._hranicePodmap ? 1 : 0);
          this.PMapa.MapSetSubmapBorderVisibility(viditelnost);
          break;      
      }
    }

    /// <summary>
    /// Save writes both files through the control and shows a message when SaveUserData returns 0.
    /// Load runs only when both files exist. It reads them in code page 1250, one record per line,
    /// with fields split on '|'.
    /// </summary>
    private void LoadSaveUserObjects( LoadSaveObj LoadSave )
    {
      // TrimEnd drops the backslash that filePath ends with, and keeps the leading ones of a network path.
      string usersCats = this.filePath.TrimEnd('\\');
      string usersObject = this.filePath.TrimEnd('\\');	
		
      usersCats += "\\usrcts.ctf";
		
      usersObject += "\\usrobj.obf";

      if (LoadSave == LoadSaveObj.Save)
      {
        if (PMapa.SaveUserData( usersCats, usersObject) == 0)
        {
          MessageBox.Show("Chyba při zápisu vlastních kategorii, či objektů.");
        }
      }
      // On Save this condition is false, so one call never both saves and loads.
      if (File.Exists(usersCats) && File.Exists(usersObject) && (LoadSave == LoadSaveObj.Load))
      {
        StreamReader CatLineTXT = new StreamReader(usersCats, System.Text.Encoding.GetEncoding(1250));
        StreamReader ObjLineTXT = new StreamReader(usersObject, System.Text.Encoding.GetEncoding(1250));
        ArrayList Cat = new ArrayList();          
        ArrayList Obj = new ArrayList();

        while(CatLineTXT.Peek() >= 0)
        {
          string[] radek = CatLineTXT.ReadLine().Split('|');					
          Cat.Add( radek ) ;								
        }
        while(ObjLineTXT.Peek() >= 0)
        {
          string[] radek = ObjLineTXT.ReadLine().Split('|');					
          Obj.Add( radek ) ;								
        }
        CatLineTXT.Close();
        ObjLineTXT.Close();
        // Category fields: [0] key, [1] name, [2] icon path. Object fields: [0] category key, [1]
        // name, [2] X, [3] Y, [4] description.
        foreach (string[] katRadek in Cat)
        {
          Color barva = Color.FromArgb(0,0,255);
          int barv = 0;
          // Packs the color with blue in the high byte: for (0,0,255) this gives 255 << 16 =
          // 16711680.
          barv = (barva.B << 16) + (barva.G << 8) + barva.R;
          int kat = 0;
          kat = PMapa.CategoryAddUserCategory( katRadek[1], katRadek[2], barv);

          // When the control returns 0 for a category, that category's objects are not added
          // either.
          if (kat != 0)
          {
            Queue fronta = new Queue();
            foreach (string[] obj in Obj)
            {
              // Keys are compared without regard to case; objects whose key matches no category
              // are never added.
              if (obj[0].ToUpper() == katRadek[0].ToUpper())
              {
                fronta.Enqueue(obj);
              }
            }
            foreach (string[] objRad in fronta)
            {
              this.PMapa.ObjectAddUserObject(objRad[1], System.Convert.ToDouble(objRad[2]), System.Convert.ToDouble(objRad[3]), kat, objRad[4], true);
            }
            // Each loaded category starts hidden; the NacistVlastniKategorie case then shows one
            // of them.
            this.PMapa.CategorySetVisibility(kat, 0);
          }

        }
      }
    }
    private void Mapy_Load(object sender, System.EventArgs e)
    {
      // Joins Execution.Path directly with the relative map paths, so Execution.Path must already
      // end with a backslash.
      this.PMapa.MapLoad(Execution.Path + @"Mapy\maps.bpl", Execution.Path + @"Mapy\objects.bpl");
      if (evalVersion)
      {
        // Parses the list of available maps and disables every submap whose Id is neither 1 nor 2.
        SelsaTo.PLArrayList mapove = new SelsaTo.PLArrayList(this.PMapa.ExportAvailableMapsText(0));

        foreach (SelsaTo.PLItem item in mapove)
        {
          if (item.Id != 1 && item.Id !=2)
          {
            this.PMapa.MapDisableSubmap(item.Id);
          }
        }
      }
      // License flags from MainForm._limity turn off the submaps the user may not see;
      // MapaSlovensko and MapaMesta both disable the children of submap 6.
      if( !( MainForm._limity.MapaSlovensko ) )
      {
        this.PMapa.MapDisableSubmapChildren( 6 );
        this.PMapa.MapDisableSubmap( 10 );
      }
      if( !( MainForm._limity.MapaEvropa ) )
      {
        this.PMapa.MapDisableSubmap( 4 );
        this.PMapa.MapDisableSubmap( 5 );
      }
      if( !( MainForm._limity.MapaMesta ) )
      {
        this.PMapa.MapDisableSubmapChildren( 6 );
      }

      int viditelnost = 0;
      viditelnost = (MainForm._hranicePodmap ? 1 : 0 );
      this.PMapa.MapSetSubmapBorderVisibility(viditelnost);

      // Turns off the control's own details on left click, so PMapa_MapLObjectClick decides
      // whether to add the object to the route or show its details.
      this.PMapa.ObjectSetShowDetailsOnLClick(0);
    }

    /// <summary>
    /// Passes the new map and zoom IDs and the map name to listeners in a new argument object, then
    /// clears the click marker.
    /// </summary>
    private void PMapa_MapZoomChange( object sender, AxPLActiveMapLib._DPLActiveMapEvents_MapZoomChangeEvent e )
    {
      MapEventAndPropArgs zoomEv = new MapEventAndPropArgs( MapEventsAndProp.Event_MapZoomChange );
      zoomEv.MapID = e.mapId;
      zoomEv.ZoomID = e.zoomId;
      zoomEv.MapName = this.PMapa.MapGetMapName(e.mapId);
      if (MapChanged != null)
      {
        MapChanged(this, zoomEv);
      }
      this.PMapa.ActionPointRemove();
    }

    private void Mapy_Closing( object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Removal works with a new delegate because delegates compare equal when target and method
      // match.
      MainForm.MapNavigationChanged -= new MainForm.MapNavigationEventHandler(Mapy_MapNavigationChanged);
    }

    private void PMapa_MapLButtonDown(object sender, AxPLActiveMapLib._DPLActiveMapEvents_MapLButtonDownEvent e)
    {
      if (e.shiftPressed == 1)
      {
        return;//posouvani mapy
      }

      // Stores the point both here and in MainForm's static fields and marks it, before the tab
      // check, so every non-Shift click updates them.
      this.XMouse = MainForm._mapaAktSouradniceX = e.x;
      this.YMouse = MainForm._mapaAktSouradniceY = e.y;
      this.PMapa.ActionPointAdd(XMouse, YMouse);
      
      if (MainForm._mapyTabName != "tabTrasy")
      {
        return;
      }

      if (MainForm._autotrasaNaLevyKlik)
      {
        //Autotrasa
        string _IDString = "";
        // The search radius and mode depend on submap parameter (0,2): when it is not 1, the
        // search uses the user radius with mode 1; when it is 1, it uses 100 with mode 2.
        if (this.PMapa.MapGetSubmapParam(0,2) != 1) {
          _IDString = this.PMapa.CityFindInRadius(XMouse, YMouse, MainForm._mapyRadius, 1);
        } else {
          _IDString = this.PMapa.CityFindInRadius(XMouse, YMouse, 100, 2);
        }
        SelsaTo.PLArrayList IDList =  new SelsaTo.PLArrayList(_IDString);
        // With several hits a modal chooser runs and may set _IDObjektu_Radius, which is reset to
        // 0 first so a leftover value is not used. Exactly one hit is added directly, and no hit
        // does nothing.
        if (IDList.Count > 1)
        {
          MainForm._IDObjektu_Radius = 0;            
          Mapy_VolbaObjektu volbaObjektu;
          volbaObjektu = new Mapy_VolbaObjektu();
          volbaObjektu.SeznamObjektu = _IDString;
          volbaObjektu.ShowDialog();
           
          /* Provedu pridani do autotrasy pokud je to treba.
           * Jelikoz je to tak provedu kontrolu, zda se jedna o zaznam z tabu trasy*/
          if (MainForm._IDObjektu_Radius != 0 && MainForm._mapyTabName == "tabTrasy")
          {
            this.PridatObjektDoAutotrasy(MainForm._IDObjektu_Radius);
          }
        }
        else if (IDList.Count == 1 )
        {
          this.PridatObjektDoAutotrasy(IDList.Array[0].Id);
        }
      }
    }      

    private void PMapa_MapRObjectClick(object sender, AxPLActiveMapLib._DPLActiveMapEvents_MapRObjectClickEvent e)
    {
		
    }

    private void PMapa_MapLObjectClick(object sender, AxPLActiveMapLib._DPLActiveMapEvents_MapLObjectClickEvent e)
    {
      // In the route tab with click-to-route on, the object is added to the route; otherwise its
      // detail dialog opens.
      if (MainForm._autotrasaNaLevyKlik && MainForm._mapyTabName == "tabTrasy")
      {
        PridatObjektDoAutotrasy(e.id);
      }
      else
      {
        PMapa.ShowObjectDetailDialog(e.id);
      }
    }

    /// <summary>
    /// Only raises events and does not call RoutingAddDestination itself. It first announces the
    /// object, then reads the control's route crossings. If any exist, it sends Event_ResetRoute
    /// followed by one Event_AddRouteInfo per crossing with a nonzero Id, so listeners rebuild
    /// their list in the control's order.
    /// </summary>
    private void PridatObjektDoAutotrasy(int IDObjektu)
    {
      ev = new MapEventAndPropArgs(MapEventsAndProp.Event_AddRouteInfo);
      ev.RouteID = IDObjektu;
      ev.RouteName = this.PMapa.ObjectGetName(IDObjektu);
      if (MapChanged != null)
      {
        MapChanged(this, ev);
      }
      string temp = "";
      temp = this.PMapa.RoutingGetRouteCrossings();
      if (temp != string.Empty)
      {
        SelsaTo.PLArrayListRouting routChange = new SelsaTo.PLArrayListRouting(temp);
        ev = new MapEventAndPropArgs(MapEventsAndProp.Event_ResetRoute);											
        if (MapChanged != null)
        {
          MapChanged(this, ev);
        }
        foreach (SelsaTo.PLItemRoute item in routChange)
        {																
          if (item.Id != 0)
          {															
            ev = new MapEventAndPropArgs(MapEventsAndProp.Event_AddRouteInfo);
            ev.RouteID = item.Id;
            ev.RouteName = this.PMapa.ObjectGetName(item.Id);
            if (MapChanged != null)
            {
              MapChanged(this, ev);
            }
          }
        }
      }			
    }

    #endregion
  
    #region Other Methods

    /// <summary>
    /// Signature of MapChanged; listeners receive this control and an argument object whose filled
    /// fields depend on its event kind.
    /// </summary>
    public delegate void MapsChangedEventHandler( object sender, MapEventAndPropArgs e);

    /// <summary>
    /// Chooses whether LoadSaveUserObjects writes the files or reads them back into the control.
    /// </summary>
    private enum LoadSaveObj
    {
      Load,
      Save
    }
    #endregion

  }
}
