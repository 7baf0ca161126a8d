/*
 * Turns clicks, check boxes and list actions in this panel into MapNavigationEventArgs requests
 * raised through MapNavigationChanged. It handles the map's replies in MapyNav_MapChanged, which
 * it receives through the static MainForm.MapChanged event. The route points are kept in lbTrasa,
 * and each route search rebuilds the map's route plan from that list: a reset, one add per listed
 * id, then the calculation. Each RouteInfo reply updates the length and time labels. Several
 * settings are kept in static MainForm fields that the check boxes mirror. In CP mode each added
 * point writes departure and arrival entries whose times move forward by the newest leg's
 * duration, which is the difference between successive RouteInfo totals.
 */
using System;
using System.Windows.Forms;
using SelsaTo;
using WF2005;
using FlatControls;
using SOLNOVO.CP;

namespace SOLNOVO
{
	/// <summary>
	/// Docked side panel that turns button and list actions into MapNavigationChanged requests for
	/// the map, and reports route results back through RouteNavigationChanged. It keeps the picked
	/// route points in lbTrasa. In CP mode it also keeps a running departure and arrival timetable.
	/// </summary>
	public class MapyNav : WF2005.Content
	{
		#region events
		
		/// <summary>
		/// Raised for each request to the map. One MapNavigationEventArgs carries the
		/// NavigationType plus whatever that type needs, such as an object or category id, a
		/// display mode, a routing criterion or a name.
		/// </summary>
		public event MapNavigationEventHandler MapNavigationChanged;
		public delegate void MapNavigationEventHandler(object sender, MapNavigationEventArgs e);
		
		/// <summary>
		/// Raised only from the RouteInfo branch of MapyNav_MapChanged, when at least two points
		/// are listed and the reply has SendToAppInfo set.
		/// </summary>
		public event MapRouteEventHandler RouteNavigationChanged;
		public delegate void MapRouteEventHandler(object sender, RouteChangedEventArgs e);

		#endregion
		
		#region controls

		private System.Windows.Forms.GroupBox grAktMapa;
		private System.Windows.Forms.Label aktualniMapa;
		private System.Windows.Forms.TabControl fcMapy;
		private System.Windows.Forms.TabPage tabTrasy;
		private System.Windows.Forms.GroupBox grTrasy;
		private FlatControls.FlatButton flatButton1;
		private FlatControls.FlatButton fbReset;
		private FlatControls.FlatButton fbSidlaUlice;
		private System.Windows.Forms.ListBox lbTrasa;
		private FlatControls.FlatButton fbVyhledatTrasu;
		private System.Windows.Forms.ComboBox cbTypTrasy;
		private System.Windows.Forms.TabPage tabMoznosti;
		private FlatControls.FlatCheckBox fchbMaxZoom;
		private System.Windows.Forms.GroupBox grVysledky;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label tDelkaTrasy;
		private System.Windows.Forms.Label tCasTrasy;
		private System.Windows.Forms.Label label3;
		private FlatControls.FlatButton fbItinerar;
		private FlatControls.FlatButton fbHTMLItinerar;
		private System.Windows.Forms.TabPage tabVlastniObjekty;
		private FlatButton flatVlozitDoJizdy;
		private System.Windows.Forms.GroupBox groupSpravaKategorii;
		private System.Windows.Forms.ComboBox cmbKategorieVlastnichObjektu;
		private System.Windows.Forms.Label label2;
		private FlatButton cmdSmazatKategorii;
		private FlatButton cmdNovaKategorie;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupSpravaObjektu;
		private System.Windows.Forms.Label lblSpravaObj;
		private FlatButton cmdSmazatObjekt;
		private FlatButton cmdNovyObjekt;
		private System.Windows.Forms.ListBox lbUzivObjekty;
		private System.Windows.Forms.GroupBox grMeritko;
		private FlatButton fbMeritko;
		private FlatButton fbVolbaMapy;
		private System.Windows.Forms.ComboBox fcmbMeritko;
		private FlatButton fcmdOddalit;
		private FlatButton fcmdPriblizit;
		private FlatButton fbMinimapka;
		private System.Windows.Forms.GroupBox grVyhledavani;
		private FlatButton fbObjekty;
		private FlatButton fbVyhledatMestaUlice;
		private System.Windows.Forms.GroupBox grATNastaveni;
		private FlatCheckBox chAutotrasaNaKliknuti;
		private FlatCheckBox chAutomatickyPrepocetAutotrasy;
		private FlatCheckBox chAutoZvetseniAutotrasy;
		private FlatCheckBox chHranicePodmap;
		/// <summary>
		/// Id of the category last shown on the map, so that the next category change can hide it
		/// first.
		/// </summary>
		private int lastIDKategorie = 0;
		/// <summary>
		/// Hold the names last typed into the two input boxes; each is put into the request args
		/// right after entry.
		/// </summary>
		private string newCategoryName = "";
		private string newObjectName = "";
		private string _inputBoxTyp = "";
		private FlatCheckBox chNabizetVestaveneObjekty;
		private System.Windows.Forms.DateTimePicker cas;
		private System.Windows.Forms.DateTimePicker datum;
		private FlatCheckBox chCPRezim;
		/// <summary>
		/// Id of the last arrival entry in CP mode; 0 means no arrival is waiting to be turned into
		/// a departure.
		/// </summary>
		private int CPPosledniSmerID = 0;
		/// <summary>
		/// Direction prefix for the next CP entry, either "O:" for a departure or "P:" for an
		/// arrival.
		/// </summary>
		private string CPSmer = "O:";
		/// <summary>
		/// The next four fields turn the cumulative totals from RouteInfo into the time (seconds)
		/// and length (km) of the latest leg alone.
		/// </summary>
		private double CPLastRouteTime = 0;
		private double CPRouteTimeSoucetPredchozichTras = 0;		
		private double CPLastLength = 0;
		private double CPRouteLengthSoucetPredchozichTras = 0;
		/// <summary>
		/// Text part of the last arrival entry, in the form "|P:name - date time". The next point
		/// uses it to list the same place again as a departure.
		/// </summary>
		private string CPPosledniSmerText = "";
		private FlatButton flatImportovatAZobrazitTrasu;

		#endregion controls

		#region variables
		/// <summary>
		/// CPRow entries for the current CP journey, handed out as PrubehCesty when route info is
		/// sent back.
		/// </summary>
		private System.Collections.ArrayList _prubehCesty = new System.Collections.ArrayList();
		/// <summary>
		/// Route name of the previously added point. It is the place of the extra departure row
		/// written in the third CP branch.
		/// </summary>
		private string _lastPlace = "";
		/// <summary>
		/// Order date from the last CP call. fbReset_Click puts both pickers back to it.
		/// </summary>
		private DateTime _datum;
		#endregion
		
		#region initialization and disposition

		public MapyNav()
		{
			// MainForm.MapChanged is static, so this subscription keeps the panel reachable until
			// MapyNav_Closing removes it.
			MainForm.MapChanged += new SOLNOVO.MainForm.MapsChangedEventHandler(MapyNav_MapChanged);
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the MapChanged subscription is removed
			// in MapyNav_Closing instead.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion initialization and disposition
		
		#region Component Designer generated code
		/// <summary>
		/// Designer layout that wires each control event to a handler below. The three autotrasa
		/// check boxes start checked, and MapyNav_Load copies them into MainForm. The date picker
		/// starts disabled, and chCPRezim and chNabizetVestaveneObjekty start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapyNav));
			this.grAktMapa = new System.Windows.Forms.GroupBox();
			this.fbMinimapka = new FlatControls.FlatButton();
			this.aktualniMapa = new System.Windows.Forms.Label();
			this.fbVolbaMapy = new FlatControls.FlatButton();
			this.fcMapy = new System.Windows.Forms.TabControl();
			this.tabTrasy = new System.Windows.Forms.TabPage();
			this.grATNastaveni = new System.Windows.Forms.GroupBox();
			this.chAutotrasaNaKliknuti = new FlatControls.FlatCheckBox();
			this.chAutomatickyPrepocetAutotrasy = new FlatControls.FlatCheckBox();
			this.chAutoZvetseniAutotrasy = new FlatControls.FlatCheckBox();
			this.grVysledky = new System.Windows.Forms.GroupBox();
			this.fbHTMLItinerar = new FlatControls.FlatButton();
			this.fbItinerar = new FlatControls.FlatButton();
			this.tCasTrasy = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tDelkaTrasy = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.grTrasy = new System.Windows.Forms.GroupBox();
			this.datum = new System.Windows.Forms.DateTimePicker();
			this.cas = new System.Windows.Forms.DateTimePicker();
			this.cbTypTrasy = new System.Windows.Forms.ComboBox();
			this.fbVyhledatTrasu = new FlatControls.FlatButton();
			this.flatButton1 = new FlatControls.FlatButton();
			this.fbReset = new FlatControls.FlatButton();
			this.fbSidlaUlice = new FlatControls.FlatButton();
			this.lbTrasa = new System.Windows.Forms.ListBox();
			this.flatVlozitDoJizdy = new FlatControls.FlatButton();
			this.tabVlastniObjekty = new System.Windows.Forms.TabPage();
			this.groupSpravaObjektu = new System.Windows.Forms.GroupBox();
			this.lbUzivObjekty = new System.Windows.Forms.ListBox();
			this.lblSpravaObj = new System.Windows.Forms.Label();
			this.cmdSmazatObjekt = new FlatControls.FlatButton();
			this.cmdNovyObjekt = new FlatControls.FlatButton();
			this.chNabizetVestaveneObjekty = new FlatControls.FlatCheckBox();
			this.groupSpravaKategorii = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbKategorieVlastnichObjektu = new System.Windows.Forms.ComboBox();
			this.cmdSmazatKategorii = new FlatControls.FlatButton();
			this.cmdNovaKategorie = new FlatControls.FlatButton();
			this.tabMoznosti = new System.Windows.Forms.TabPage();
			this.fchbMaxZoom = new FlatControls.FlatCheckBox();
			this.chHranicePodmap = new FlatControls.FlatCheckBox();
			this.chCPRezim = new FlatControls.FlatCheckBox();
			this.grMeritko = new System.Windows.Forms.GroupBox();
			this.fbMeritko = new FlatControls.FlatButton();
			this.fcmbMeritko = new System.Windows.Forms.ComboBox();
			this.fcmdOddalit = new FlatControls.FlatButton();
			this.fcmdPriblizit = new FlatControls.FlatButton();
			this.grVyhledavani = new System.Windows.Forms.GroupBox();
			this.fbObjekty = new FlatControls.FlatButton();
			this.fbVyhledatMestaUlice = new FlatControls.FlatButton();
			this.flatImportovatAZobrazitTrasu = new FlatControls.FlatButton();
			this.grAktMapa.SuspendLayout();
			this.fcMapy.SuspendLayout();
			this.tabTrasy.SuspendLayout();
			this.grATNastaveni.SuspendLayout();
			this.grVysledky.SuspendLayout();
			this.grTrasy.SuspendLayout();
			this.tabVlastniObjekty.SuspendLayout();
			this.groupSpravaObjektu.SuspendLayout();
			this.groupSpravaKategorii.SuspendLayout();
			this.tabMoznosti.SuspendLayout();
			this.grMeritko.SuspendLayout();
			this.grVyhledavani.SuspendLayout();
			this.SuspendLayout();
			// 
			// grAktMapa
			// 
			this.grAktMapa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grAktMapa.Controls.Add(this.fbMinimapka);
			this.grAktMapa.Controls.Add(this.aktualniMapa);
			this.grAktMapa.Controls.Add(this.fbVolbaMapy);
			this.grAktMapa.Location = new System.Drawing.Point(8, 8);
			this.grAktMapa.Name = "grAktMapa";
			this.grAktMapa.Size = new System.Drawing.Size(248, 48);
			this.grAktMapa.TabIndex = 11;
			this.grAktMapa.TabStop = false;
			this.grAktMapa.Text = "Aktuálně používaná mapa";
			// 
			// fbMinimapka
			// 
			this.fbMinimapka.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.fbMinimapka.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fbMinimapka.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.fbMinimapka.ForeColor = System.Drawing.Color.Transparent;
			this.fbMinimapka.Image = ((System.Drawing.Image)(resources.GetObject("fbMinimapka.Image")));
			this.fbMinimapka.Location = new System.Drawing.Point(216, 16);
			this.fbMinimapka.Name = "fbMinimapka";
			this.fbMinimapka.Size = new System.Drawing.Size(19, 19);
			this.fbMinimapka.TabIndex = 12;
			this.fbMinimapka.Click += new System.EventHandler(this.fbMinimapka_Click);
			// 
			// aktualniMapa
			// 
			this.aktualniMapa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.aktualniMapa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.aktualniMapa.Location = new System.Drawing.Point(16, 24);
			this.aktualniMapa.Name = "aktualniMapa";
			this.aktualniMapa.Size = new System.Drawing.Size(160, 16);
			this.aktualniMapa.TabIndex = 11;
			this.aktualniMapa.Text = "Aktuální mapa";
			// 
			// fbVolbaMapy
			// 
			this.fbVolbaMapy.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.fbVolbaMapy.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fbVolbaMapy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.fbVolbaMapy.ForeColor = System.Drawing.Color.Transparent;
			this.fbVolbaMapy.Image = ((System.Drawing.Image)(resources.GetObject("fbVolbaMapy.Image")));
			this.fbVolbaMapy.Location = new System.Drawing.Point(192, 16);
			this.fbVolbaMapy.Name = "fbVolbaMapy";
			this.fbVolbaMapy.Size = new System.Drawing.Size(19, 19);
			this.fbVolbaMapy.TabIndex = 8;
			this.fbVolbaMapy.Click += new System.EventHandler(this.fbVolbaMapy_Click);
			// 
			// fcMapy
			// 
			this.fcMapy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.fcMapy.Controls.Add(this.tabTrasy);
			this.fcMapy.Controls.Add(this.tabVlastniObjekty);
			this.fcMapy.Controls.Add(this.tabMoznosti);
			this.fcMapy.Location = new System.Drawing.Point(0, 160);
			this.fcMapy.Name = "fcMapy";
			this.fcMapy.SelectedIndex = 0;
			this.fcMapy.Size = new System.Drawing.Size(264, 480);
			this.fcMapy.TabIndex = 8;
			this.fcMapy.SelectedIndexChanged += new System.EventHandler(this.fcMapy_SelectedIndexChanged);
			// 
			// tabTrasy
			// 
			this.tabTrasy.Controls.Add(this.grATNastaveni);
			this.tabTrasy.Controls.Add(this.grVysledky);
			this.tabTrasy.Controls.Add(this.grTrasy);
			this.tabTrasy.Location = new System.Drawing.Point(4, 22);
			this.tabTrasy.Name = "tabTrasy";
			this.tabTrasy.Size = new System.Drawing.Size(256, 454);
			this.tabTrasy.TabIndex = 1;
			this.tabTrasy.Tag = "Autotrasy";
			this.tabTrasy.Text = "Autotrasy";
			// 
			// grATNastaveni
			// 
			this.grATNastaveni.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grATNastaveni.Controls.Add(this.chAutotrasaNaKliknuti);
			this.grATNastaveni.Controls.Add(this.chAutomatickyPrepocetAutotrasy);
			this.grATNastaveni.Controls.Add(this.chAutoZvetseniAutotrasy);
			this.grATNastaveni.Location = new System.Drawing.Point(8, 360);
			this.grATNastaveni.Name = "grATNastaveni";
			this.grATNastaveni.Size = new System.Drawing.Size(240, 88);
			this.grATNastaveni.TabIndex = 8;
			this.grATNastaveni.TabStop = false;
			// 
			// chAutotrasaNaKliknuti
			// 
			this.chAutotrasaNaKliknuti.Checked = true;
			this.chAutotrasaNaKliknuti.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chAutotrasaNaKliknuti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chAutotrasaNaKliknuti.Location = new System.Drawing.Point(8, 14);
			this.chAutotrasaNaKliknuti.Name = "chAutotrasaNaKliknuti";
			this.chAutotrasaNaKliknuti.Size = new System.Drawing.Size(200, 24);
			this.chAutotrasaNaKliknuti.TabIndex = 3;
			this.chAutotrasaNaKliknuti.Text = "Objekty do autotrasy na kliknuti";
			this.chAutotrasaNaKliknuti.CheckedChanged += new System.EventHandler(this.chAutotrasaNaKliknuti_CheckedChanged);
			// 
			// chAutomatickyPrepocetAutotrasy
			// 
			this.chAutomatickyPrepocetAutotrasy.Checked = true;
			this.chAutomatickyPrepocetAutotrasy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chAutomatickyPrepocetAutotrasy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chAutomatickyPrepocetAutotrasy.Location = new System.Drawing.Point(8, 38);
			this.chAutomatickyPrepocetAutotrasy.Name = "chAutomatickyPrepocetAutotrasy";
			this.chAutomatickyPrepocetAutotrasy.Size = new System.Drawing.Size(200, 24);
			this.chAutomatickyPrepocetAutotrasy.TabIndex = 2;
			this.chAutomatickyPrepocetAutotrasy.Text = "Automaticky přepočítávat autotrasu";
			this.chAutomatickyPrepocetAutotrasy.CheckedChanged += new System.EventHandler(this.chAutomatickyPrepocetAutotrasy_CheckedChanged);
			// 
			// chAutoZvetseniAutotrasy
			// 
			this.chAutoZvetseniAutotrasy.Checked = true;
			this.chAutoZvetseniAutotrasy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chAutoZvetseniAutotrasy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chAutoZvetseniAutotrasy.Location = new System.Drawing.Point(8, 62);
			this.chAutoZvetseniAutotrasy.Name = "chAutoZvetseniAutotrasy";
			this.chAutoZvetseniAutotrasy.Size = new System.Drawing.Size(200, 24);
			this.chAutoZvetseniAutotrasy.TabIndex = 1;
			this.chAutoZvetseniAutotrasy.Text = "Aut. zvětšení vypočtené autotrasy";
			this.chAutoZvetseniAutotrasy.CheckedChanged += new System.EventHandler(this.chAutoZvetseniAutotrasy_CheckedChanged);
			// 
			// grVysledky
			// 
			this.grVysledky.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grVysledky.Controls.Add(this.fbHTMLItinerar);
			this.grVysledky.Controls.Add(this.fbItinerar);
			this.grVysledky.Controls.Add(this.tCasTrasy);
			this.grVysledky.Controls.Add(this.label3);
			this.grVysledky.Controls.Add(this.tDelkaTrasy);
			this.grVysledky.Controls.Add(this.label1);
			this.grVysledky.Location = new System.Drawing.Point(8, 264);
			this.grVysledky.Name = "grVysledky";
			this.grVysledky.Size = new System.Drawing.Size(240, 96);
			this.grVysledky.TabIndex = 7;
			this.grVysledky.TabStop = false;
			this.grVysledky.Text = "Informace o nalezené trase";
			// 
			// fbHTMLItinerar
			// 
			this.fbHTMLItinerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fbHTMLItinerar.Location = new System.Drawing.Point(120, 64);
			this.fbHTMLItinerar.Name = "fbHTMLItinerar";
			this.fbHTMLItinerar.Size = new System.Drawing.Size(88, 23);
			this.fbHTMLItinerar.TabIndex = 8;
			this.fbHTMLItinerar.Text = "Itin. pro tisk";
			this.fbHTMLItinerar.Click += new System.EventHandler(this.fbHTMLItinerar_Click);
			// 
			// fbItinerar
			// 
			this.fbItinerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fbItinerar.Location = new System.Drawing.Point(16, 64);
			this.fbItinerar.Name = "fbItinerar";
			this.fbItinerar.Size = new System.Drawing.Size(88, 23);
			this.fbItinerar.TabIndex = 7;
			this.fbItinerar.Text = "Itinerář";
			this.fbItinerar.Click += new System.EventHandler(this.fbItinerar_Click);
			// 
			// tCasTrasy
			// 
			this.tCasTrasy.Location = new System.Drawing.Point(96, 40);
			this.tCasTrasy.Name = "tCasTrasy";
			this.tCasTrasy.Size = new System.Drawing.Size(112, 16);
			this.tCasTrasy.TabIndex = 3;
			this.tCasTrasy.Text = "0 h 0 m";
			this.tCasTrasy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Čas trasy :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tDelkaTrasy
			// 
			this.tDelkaTrasy.Location = new System.Drawing.Point(96, 24);
			this.tDelkaTrasy.Name = "tDelkaTrasy";
			this.tDelkaTrasy.Size = new System.Drawing.Size(112, 16);
			this.tDelkaTrasy.TabIndex = 1;
			this.tDelkaTrasy.Text = "0 km";
			this.tDelkaTrasy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Délka trasy :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grTrasy
			// 
			this.grTrasy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grTrasy.Controls.Add(this.datum);
			this.grTrasy.Controls.Add(this.cas);
			this.grTrasy.Controls.Add(this.cbTypTrasy);
			this.grTrasy.Controls.Add(this.fbVyhledatTrasu);
			this.grTrasy.Controls.Add(this.flatButton1);
			this.grTrasy.Controls.Add(this.fbReset);
			this.grTrasy.Controls.Add(this.fbSidlaUlice);
			this.grTrasy.Controls.Add(this.lbTrasa);
			this.grTrasy.Controls.Add(this.flatVlozitDoJizdy);
			this.grTrasy.Location = new System.Drawing.Point(4, 8);
			this.grTrasy.Name = "grTrasy";
			this.grTrasy.Size = new System.Drawing.Size(244, 256);
			this.grTrasy.TabIndex = 6;
			this.grTrasy.TabStop = false;
			this.grTrasy.Text = "Volba požadované trasy";
			// 
			// datum
			// 
			this.datum.Enabled = false;
			this.datum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datum.Location = new System.Drawing.Point(8, 56);
			this.datum.Name = "datum";
			this.datum.Size = new System.Drawing.Size(112, 20);
			this.datum.TabIndex = 12;
			this.datum.Value = new System.DateTime(2006, 3, 24, 0, 0, 0, 0);
			// 
			// cas
			// 
			this.cas.CustomFormat = "HH:mm";
			this.cas.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.cas.Location = new System.Drawing.Point(120, 56);
			this.cas.Name = "cas";
			this.cas.ShowUpDown = true;
			this.cas.Size = new System.Drawing.Size(88, 20);
			this.cas.TabIndex = 11;
			this.cas.Value = new System.DateTime(2006, 3, 24, 0, 0, 0, 0);
			// 
			// cbTypTrasy
			// 
			this.cbTypTrasy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbTypTrasy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTypTrasy.Location = new System.Drawing.Point(8, 192);
			this.cbTypTrasy.Name = "cbTypTrasy";
			this.cbTypTrasy.Size = new System.Drawing.Size(128, 21);
			this.cbTypTrasy.TabIndex = 9;
			// 
			// fbVyhledatTrasu
			// 
			this.fbVyhledatTrasu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fbVyhledatTrasu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fbVyhledatTrasu.Location = new System.Drawing.Point(144, 192);
			this.fbVyhledatTrasu.Name = "fbVyhledatTrasu";
			this.fbVyhledatTrasu.Size = new System.Drawing.Size(88, 23);
			this.fbVyhledatTrasu.TabIndex = 8;
			this.fbVyhledatTrasu.Text = "Vyhledat trasu";
			this.fbVyhledatTrasu.Click += new System.EventHandler(this.fbVyhledatTrasu_Click);
			// 
			// flatButton1
			// 
			this.flatButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.flatButton1.Location = new System.Drawing.Point(120, 24);
			this.flatButton1.Name = "flatButton1";
			this.flatButton1.Size = new System.Drawing.Size(104, 23);
			this.flatButton1.TabIndex = 7;
			this.flatButton1.Text = "(+) Vlastní objekty";
			this.flatButton1.Click += new System.EventHandler(this.flatButton1_Click);
			// 
			// fbReset
			// 
			this.fbReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fbReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fbReset.Location = new System.Drawing.Point(144, 224);
			this.fbReset.Name = "fbReset";
			this.fbReset.Size = new System.Drawing.Size(88, 23);
			this.fbReset.TabIndex = 6;
			this.fbReset.Text = "Reset trasy";
			this.fbReset.Click += new System.EventHandler(this.fbReset_Click);
			// 
			// fbSidlaUlice
			// 
			this.fbSidlaUlice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fbSidlaUlice.Location = new System.Drawing.Point(8, 24);
			this.fbSidlaUlice.Name = "fbSidlaUlice";
			this.fbSidlaUlice.Size = new System.Drawing.Size(96, 23);
			this.fbSidlaUlice.TabIndex = 5;
			this.fbSidlaUlice.Text = "(+) Města/ulice";
			this.fbSidlaUlice.Click += new System.EventHandler(this.fbSidlaUlice_Click);
			// 
			// lbTrasa
			// 
			this.lbTrasa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbTrasa.HorizontalScrollbar = true;
			this.lbTrasa.Location = new System.Drawing.Point(8, 80);
			this.lbTrasa.Name = "lbTrasa";
			this.lbTrasa.Size = new System.Drawing.Size(224, 108);
			this.lbTrasa.TabIndex = 0;
			this.lbTrasa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbTrasa_KeyDown);
			this.lbTrasa.DoubleClick += new System.EventHandler(this.lbTrasa_DoubleClick);
			this.lbTrasa.SelectedIndexChanged += new System.EventHandler(this.lbTrasa_SelectedIndexChanged);
			// 
			// flatVlozitDoJizdy
			// 
			this.flatVlozitDoJizdy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.flatVlozitDoJizdy.Location = new System.Drawing.Point(24, 224);
			this.flatVlozitDoJizdy.Name = "flatVlozitDoJizdy";
			this.flatVlozitDoJizdy.Size = new System.Drawing.Size(88, 23);
			this.flatVlozitDoJizdy.TabIndex = 8;
			this.flatVlozitDoJizdy.Text = "Vložit do jízdy";
			this.flatVlozitDoJizdy.Click += new System.EventHandler(this.flatVlozitDoJizdy_Click);
			// 
			// tabVlastniObjekty
			// 
			this.tabVlastniObjekty.Controls.Add(this.groupSpravaObjektu);
			this.tabVlastniObjekty.Controls.Add(this.groupSpravaKategorii);
			this.tabVlastniObjekty.Location = new System.Drawing.Point(4, 22);
			this.tabVlastniObjekty.Name = "tabVlastniObjekty";
			this.tabVlastniObjekty.Size = new System.Drawing.Size(256, 454);
			this.tabVlastniObjekty.TabIndex = 3;
			this.tabVlastniObjekty.Tag = "VlastniObjekty";
			this.tabVlastniObjekty.Text = "Vlastní objekty";
			// 
			// groupSpravaObjektu
			// 
			this.groupSpravaObjektu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupSpravaObjektu.Controls.Add(this.lbUzivObjekty);
			this.groupSpravaObjektu.Controls.Add(this.lblSpravaObj);
			this.groupSpravaObjektu.Controls.Add(this.cmdSmazatObjekt);
			this.groupSpravaObjektu.Controls.Add(this.cmdNovyObjekt);
			this.groupSpravaObjektu.Controls.Add(this.chNabizetVestaveneObjekty);
			this.groupSpravaObjektu.Location = new System.Drawing.Point(8, 128);
			this.groupSpravaObjektu.Name = "groupSpravaObjektu";
			this.groupSpravaObjektu.Size = new System.Drawing.Size(240, 264);
			this.groupSpravaObjektu.TabIndex = 9;
			this.groupSpravaObjektu.TabStop = false;
			this.groupSpravaObjektu.Text = "Správa objektů";
			// 
			// lbUzivObjekty
			// 
			this.lbUzivObjekty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbUzivObjekty.Location = new System.Drawing.Point(4, 48);
			this.lbUzivObjekty.Name = "lbUzivObjekty";
			this.lbUzivObjekty.Size = new System.Drawing.Size(224, 173);
			this.lbUzivObjekty.TabIndex = 10;
			this.lbUzivObjekty.DoubleClick += new System.EventHandler(this.lbUzivObjekty_DoubleClick);
			this.lbUzivObjekty.SelectedIndexChanged += new System.EventHandler(this.lbUzivObjekty_SelectedIndexChanged);
			// 
			// lblSpravaObj
			// 
			this.lblSpravaObj.Location = new System.Drawing.Point(8, 24);
			this.lblSpravaObj.Name = "lblSpravaObj";
			this.lblSpravaObj.Size = new System.Drawing.Size(184, 16);
			this.lblSpravaObj.TabIndex = 9;
			this.lblSpravaObj.Text = "Objekty v kategorii";
			this.lblSpravaObj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdSmazatObjekt
			// 
			this.cmdSmazatObjekt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdSmazatObjekt.Location = new System.Drawing.Point(120, 232);
			this.cmdSmazatObjekt.Name = "cmdSmazatObjekt";
			this.cmdSmazatObjekt.Size = new System.Drawing.Size(96, 23);
			this.cmdSmazatObjekt.TabIndex = 7;
			this.cmdSmazatObjekt.Text = "Smazat objekt";
			this.cmdSmazatObjekt.Click += new System.EventHandler(this.cmdSmazatObjekt_Click);
			// 
			// cmdNovyObjekt
			// 
			this.cmdNovyObjekt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdNovyObjekt.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdNovyObjekt.Location = new System.Drawing.Point(8, 232);
			this.cmdNovyObjekt.Name = "cmdNovyObjekt";
			this.cmdNovyObjekt.Size = new System.Drawing.Size(104, 23);
			this.cmdNovyObjekt.TabIndex = 6;
			this.cmdNovyObjekt.Text = "Nový objekt";
			this.cmdNovyObjekt.Click += new System.EventHandler(this.cmdNovyObjekt_Click);
			// 
			// chNabizetVestaveneObjekty
			// 
			this.chNabizetVestaveneObjekty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chNabizetVestaveneObjekty.Location = new System.Drawing.Point(8, 248);
			this.chNabizetVestaveneObjekty.Name = "chNabizetVestaveneObjekty";
			this.chNabizetVestaveneObjekty.Size = new System.Drawing.Size(208, 16);
			this.chNabizetVestaveneObjekty.TabIndex = 10;
			this.chNabizetVestaveneObjekty.Text = "Nabízet dostupné vestavěné objekty";
			this.chNabizetVestaveneObjekty.Visible = false;
			this.chNabizetVestaveneObjekty.CheckedChanged += new System.EventHandler(this.chNabizetVestaveneObjekty_CheckedChanged);
			// 
			// groupSpravaKategorii
			// 
			this.groupSpravaKategorii.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupSpravaKategorii.Controls.Add(this.label2);
			this.groupSpravaKategorii.Controls.Add(this.cmbKategorieVlastnichObjektu);
			this.groupSpravaKategorii.Controls.Add(this.cmdSmazatKategorii);
			this.groupSpravaKategorii.Controls.Add(this.cmdNovaKategorie);
			this.groupSpravaKategorii.Location = new System.Drawing.Point(8, 8);
			this.groupSpravaKategorii.Name = "groupSpravaKategorii";
			this.groupSpravaKategorii.Size = new System.Drawing.Size(240, 112);
			this.groupSpravaKategorii.TabIndex = 8;
			this.groupSpravaKategorii.TabStop = false;
			this.groupSpravaKategorii.Text = "Správa kategorii";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Kategorie vlastních objektů :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbKategorieVlastnichObjektu
			// 
			this.cmbKategorieVlastnichObjektu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbKategorieVlastnichObjektu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKategorieVlastnichObjektu.Location = new System.Drawing.Point(8, 48);
			this.cmbKategorieVlastnichObjektu.Name = "cmbKategorieVlastnichObjektu";
			this.cmbKategorieVlastnichObjektu.Size = new System.Drawing.Size(216, 21);
			this.cmbKategorieVlastnichObjektu.TabIndex = 8;
			this.cmbKategorieVlastnichObjektu.SelectedIndexChanged += new System.EventHandler(this.cmbKategorieVlastnichObjektu_SelectedIndexChanged);
			// 
			// cmdSmazatKategorii
			// 
			this.cmdSmazatKategorii.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdSmazatKategorii.Location = new System.Drawing.Point(112, 80);
			this.cmdSmazatKategorii.Name = "cmdSmazatKategorii";
			this.cmdSmazatKategorii.Size = new System.Drawing.Size(104, 23);
			this.cmdSmazatKategorii.TabIndex = 7;
			this.cmdSmazatKategorii.Text = "Smazat kategorii";
			this.cmdSmazatKategorii.Click += new System.EventHandler(this.cmdSmazatKategorii_Click);
			// 
			// cmdNovaKategorie
			// 
			this.cmdNovaKategorie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdNovaKategorie.Location = new System.Drawing.Point(8, 80);
			this.cmdNovaKategorie.Name = "cmdNovaKategorie";
			this.cmdNovaKategorie.Size = new System.Drawing.Size(96, 23);
			this.cmdNovaKategorie.TabIndex = 6;
			this.cmdNovaKategorie.Text = "Nová kategorie";
			this.cmdNovaKategorie.Click += new System.EventHandler(this.cmdNovaKategorie_Click);
			// 
			// tabMoznosti
			// 
			this.tabMoznosti.Controls.Add(this.fchbMaxZoom);
			this.tabMoznosti.Controls.Add(this.chHranicePodmap);
			this.tabMoznosti.Controls.Add(this.chCPRezim);
			this.tabMoznosti.Location = new System.Drawing.Point(4, 22);
			this.tabMoznosti.Name = "tabMoznosti";
			this.tabMoznosti.Size = new System.Drawing.Size(256, 454);
			this.tabMoznosti.TabIndex = 2;
			this.tabMoznosti.Tag = "Moznosti";
			this.tabMoznosti.Text = "Možnosti";
			// 
			// fchbMaxZoom
			// 
			this.fchbMaxZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fchbMaxZoom.Location = new System.Drawing.Point(8, 8);
			this.fchbMaxZoom.Name = "fchbMaxZoom";
			this.fchbMaxZoom.Size = new System.Drawing.Size(224, 24);
			this.fchbMaxZoom.TabIndex = 0;
			this.fchbMaxZoom.Text = "Maximální přiblížení - hledání / trasa";
			// 
			// chHranicePodmap
			// 
			this.chHranicePodmap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chHranicePodmap.Location = new System.Drawing.Point(8, 32);
			this.chHranicePodmap.Name = "chHranicePodmap";
			this.chHranicePodmap.Size = new System.Drawing.Size(224, 24);
			this.chHranicePodmap.TabIndex = 0;
			this.chHranicePodmap.Text = "Zobrazení hranic dostupných podmap";
			this.chHranicePodmap.CheckedChanged += new System.EventHandler(this.chHranicePodmap_CheckedChanged);
			// 
			// chCPRezim
			// 
			this.chCPRezim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chCPRezim.Location = new System.Drawing.Point(8, 56);
			this.chCPRezim.Name = "chCPRezim";
			this.chCPRezim.Size = new System.Drawing.Size(224, 24);
			this.chCPRezim.TabIndex = 0;
			this.chCPRezim.Text = "Režim CP";
			this.chCPRezim.Visible = false;
			this.chCPRezim.CheckedChanged += new System.EventHandler(this.chCPRezim_CheckedChanged);
			// 
			// grMeritko
			// 
			this.grMeritko.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grMeritko.Controls.Add(this.fbMeritko);
			this.grMeritko.Controls.Add(this.fcmbMeritko);
			this.grMeritko.Controls.Add(this.fcmdOddalit);
			this.grMeritko.Controls.Add(this.fcmdPriblizit);
			this.grMeritko.Location = new System.Drawing.Point(8, 56);
			this.grMeritko.Name = "grMeritko";
			this.grMeritko.Size = new System.Drawing.Size(248, 48);
			this.grMeritko.TabIndex = 12;
			this.grMeritko.TabStop = false;
			this.grMeritko.Text = "Práce s měřítkem";
			// 
			// fbMeritko
			// 
			this.fbMeritko.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fbMeritko.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fbMeritko.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.fbMeritko.ForeColor = System.Drawing.Color.Transparent;
			this.fbMeritko.Image = ((System.Drawing.Image)(resources.GetObject("fbMeritko.Image")));
			this.fbMeritko.Location = new System.Drawing.Point(216, 16);
			this.fbMeritko.Name = "fbMeritko";
			this.fbMeritko.Size = new System.Drawing.Size(19, 19);
			this.fbMeritko.TabIndex = 9;
			this.fbMeritko.Click += new System.EventHandler(this.fbMeritko_Click);
			// 
			// fcmbMeritko
			// 
			this.fcmbMeritko.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.fcmbMeritko.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fcmbMeritko.Location = new System.Drawing.Point(72, 16);
			this.fcmbMeritko.Name = "fcmbMeritko";
			this.fcmbMeritko.Size = new System.Drawing.Size(144, 21);
			this.fcmbMeritko.TabIndex = 6;
			// 
			// fcmdOddalit
			// 
			this.fcmdOddalit.BackColor = System.Drawing.Color.Transparent;
			this.fcmdOddalit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fcmdOddalit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.fcmdOddalit.ForeColor = System.Drawing.Color.Transparent;
			this.fcmdOddalit.Image = ((System.Drawing.Image)(resources.GetObject("fcmdOddalit.Image")));
			this.fcmdOddalit.Location = new System.Drawing.Point(40, 16);
			this.fcmdOddalit.Name = "fcmdOddalit";
			this.fcmdOddalit.Size = new System.Drawing.Size(19, 19);
			this.fcmdOddalit.TabIndex = 5;
			this.fcmdOddalit.Click += new System.EventHandler(this.fcmdOddalit_Click);
			// 
			// fcmdPriblizit
			// 
			this.fcmdPriblizit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fcmdPriblizit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.fcmdPriblizit.ForeColor = System.Drawing.Color.Transparent;
			this.fcmdPriblizit.Image = ((System.Drawing.Image)(resources.GetObject("fcmdPriblizit.Image")));
			this.fcmdPriblizit.Location = new System.Drawing.Point(16, 16);
			this.fcmdPriblizit.Name = "fcmdPriblizit";
			this.fcmdPriblizit.Size = new System.Drawing.Size(19, 19);
			this.fcmdPriblizit.TabIndex = 4;
			this.fcmdPriblizit.Click += new System.EventHandler(this.fcmdPriblizit_Click);
			// 
			// grVyhledavani
			// 
			this.grVyhledavani.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grVyhledavani.Controls.Add(this.fbObjekty);
			this.grVyhledavani.Controls.Add(this.fbVyhledatMestaUlice);
			this.grVyhledavani.Location = new System.Drawing.Point(8, 104);
			this.grVyhledavani.Name = "grVyhledavani";
			this.grVyhledavani.Size = new System.Drawing.Size(248, 48);
			this.grVyhledavani.TabIndex = 13;
			this.grVyhledavani.TabStop = false;
			this.grVyhledavani.Text = "Vyhledávání na mapě";
			// 
			// fbObjekty
			// 
			this.fbObjekty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fbObjekty.Location = new System.Drawing.Point(120, 16);
			this.fbObjekty.Name = "fbObjekty";
			this.fbObjekty.Size = new System.Drawing.Size(104, 23);
			this.fbObjekty.TabIndex = 7;
			this.fbObjekty.Text = "Vlastní objekty";
			this.fbObjekty.Click += new System.EventHandler(this.fbObjekty_Click);
			// 
			// fbVyhledatMestaUlice
			// 
			this.fbVyhledatMestaUlice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fbVyhledatMestaUlice.Location = new System.Drawing.Point(16, 16);
			this.fbVyhledatMestaUlice.Name = "fbVyhledatMestaUlice";
			this.fbVyhledatMestaUlice.Size = new System.Drawing.Size(96, 23);
			this.fbVyhledatMestaUlice.TabIndex = 6;
			this.fbVyhledatMestaUlice.Text = "Města/ulice";
			this.fbVyhledatMestaUlice.Click += new System.EventHandler(this.fbVyhledatMestaUlice_Click);
			// 
			// flatImportovatAZobrazitTrasu
			// 
			this.flatImportovatAZobrazitTrasu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.flatImportovatAZobrazitTrasu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.flatImportovatAZobrazitTrasu.Location = new System.Drawing.Point(8, 24);
			this.flatImportovatAZobrazitTrasu.Name = "flatImportovatAZobrazitTrasu";
			this.flatImportovatAZobrazitTrasu.Size = new System.Drawing.Size(240, 23);
			this.flatImportovatAZobrazitTrasu.TabIndex = 0;
			this.flatImportovatAZobrazitTrasu.Text = "Import GPC dat";
			this.flatImportovatAZobrazitTrasu.Click += new System.EventHandler(this.flatImportovatAZobrazitTrasu_Click);
			// 
			// MapyNav
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(264, 645);
			this.Controls.Add(this.grVyhledavani);
			this.Controls.Add(this.grMeritko);
			this.Controls.Add(this.grAktMapa);
			this.Controls.Add(this.fcMapy);
			this.DockPadding.Top = 28;
			this.HideOnClose = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "MapyNav";
			this.ShowHint = WF2005.DockState.DockLeft;
			this.Text = "Mapy navigace";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MapyNav_Closing);
			this.Load += new System.EventHandler(this.MapyNav_Load);
			this.Activated += new System.EventHandler(this.MapyNav_Activated);
			this.grAktMapa.ResumeLayout(false);
			this.fcMapy.ResumeLayout(false);
			this.tabTrasy.ResumeLayout(false);
			this.grATNastaveni.ResumeLayout(false);
			this.grVysledky.ResumeLayout(false);
			this.grTrasy.ResumeLayout(false);
			this.tabVlastniObjekty.ResumeLayout(false);
			this.groupSpravaObjektu.ResumeLayout(false);
			this.groupSpravaKategorii.ResumeLayout(false);
			this.tabMoznosti.ResumeLayout(false);
			this.grMeritko.ResumeLayout(false);
			this.grVyhledavani.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region common actions

		/// <summary>
		/// Asks the map to zoom in one step. The zoom combo is refreshed only when the map reports
		/// Event_MapZoomChange.
		/// </summary>
		private void fcmdPriblizit_Click	(object sender, System.EventArgs e)
		{
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.ZoomIn);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		/// <summary>
		/// Zoom-out counterpart of fcmdPriblizit_Click, also called with null arguments from the
		/// load and map-choice handlers.
		/// </summary>
		private void fcmdOddalit_Click	(object sender, System.EventArgs e)
		{
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.ZoomOut);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		/// <summary>
		/// The order matters here. The NacistVlastniKategorie request is raised before the category
		/// combo is filled from MainForm.UserCategoryText. The MainForm flags are copied from the
		/// check boxes before CP mode is applied.
		/// </summary>
		private void MapyNav_Load(object sender, System.EventArgs e)
		{
			// Index 0 is a starting selection until the map reports its actual zoom.
			NaplnitComboMeritka(0);
			// This pair of opposite zoom requests runs the navigation round trip once, without the
			// user picking a zoom.
			fcmdPriblizit_Click(null, null);
			fcmdOddalit_Click(null, null);

			// The combo holds PLItem entries; the Id of the selected one is what route searches
			// send as TypTrasy.
			PLArrayList rct = new PLArrayList(MainForm.RoutingCriteriumText);
			this.cbTypTrasy.Items.Clear();
			this.cbTypTrasy.Items.AddRange(rct.Array);
			// Preselects the last routing criterion in the list.
			this.cbTypTrasy.SelectedIndex = cbTypTrasy.Items.Count-1;

			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.NacistVlastniKategorie);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
			NaplnitKategorieVlastnichObjektu();

			// This moves the selection to the first category. When the index changes, the
			// SelectedIndexChanged handler hides the previously shown category and shows this one.
			if (cmbKategorieVlastnichObjektu.Items.Count > 0)
				cmbKategorieVlastnichObjektu.SelectedIndex = 0;

			// These static flags mirror the check boxes. The CheckedChanged handlers keep them in
			// step afterwards.
			MainForm._autotrasaNaLevyKlik = chAutotrasaNaKliknuti.Checked;
			MainForm._automatickyPrepocetAutotrasy = chAutomatickyPrepocetAutotrasy.Checked;
			MainForm._autoZvetseniAutotrasy = chAutoZvetseniAutotrasy.Checked;
			MainForm._nabizetVestaveneObjekty = chNabizetVestaveneObjekty.Checked;
			// Applies the CP mode state to the controls once at load, since the designer does not
			// raise CheckedChanged.
			chCPRezim_CheckedChanged(null, null);
		}

		/// <summary>
		/// Only tells the map to act on the minimap; nothing else in the request is set.
		/// </summary>
		private void fbMinimapka_Click(object sender, System.EventArgs e)
		{
			MapNavigationEventArgs input = new SOLNOVO.MapNavigationEventArgs(NavigationType.Minimapka);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		/// <summary>
		/// The zoom pair below runs after the VolbaMapy request, so it acts on whichever map that
		/// request left current.
		/// </summary>
		private void fbVolbaMapy_Click(object sender, System.EventArgs e)
		{
			MapNavigationEventArgs input = new SOLNOVO.MapNavigationEventArgs(NavigationType.VolbaMapy);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);

			fcmdPriblizit_Click(null, null);
			fcmdOddalit_Click(null, null);
		}

		/// <summary>
		/// Rebuilds the zoom list from MainForm.ZoomText on every call. curitem must be -1 or a
		/// valid index, otherwise setting SelectedIndex throws.
		/// </summary>
		private void NaplnitComboMeritka(int curitem)
		{
			PLArrayList zoomText = new PLArrayList(MainForm.ZoomText);
	
			fcmbMeritko.Items.Clear();
			fcmbMeritko.Items.AddRange(zoomText.Array);
			fcmbMeritko.SelectedIndex = curitem;
		}

		/// <summary>
		/// Same search as fbVyhledatMestaUlice_Click except that Pridat is true; this button sits
		/// in the route group rather than the search group.
		/// </summary>
		private void fbSidlaUlice_Click(object sender, System.EventArgs e)
		{
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.MestaUlice);
			if (this.fchbMaxZoom.Checked)
				input.Zobrazeni = Zobrazit.MaxPriblizeni;
			else
			    input.Zobrazeni = Zobrazit.NaStred;

			input.Pridat = true;
			
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}


		/// <summary>
		/// Handles every MapChanged raised by MainForm while this panel is subscribed. The branches
		/// share lbTrasa and the CP fields, so an AddRouteInfo reads the leg values that the latest
		/// RouteInfo left behind.
		/// </summary>
		private void MapyNav_MapChanged(object sender, MapEventAndPropArgs e)
		{
			switch (e.Type)
			{
				case MapEventsAndProp.Event_MapZoomChange:
					// ZoomID counts from 1 and the combo index from 0, so zoom 1 selects item 0.
					NaplnitComboMeritka(e.ZoomID - 1);
					aktualniMapa.Text = e.MapName;
					break;

				// A CP call switches CP mode on, and its CheckedChanged handler adjusts the
				// controls. The call also drops any earlier timetable and sets both pickers and
				// _datum to the order date, so the first departure uses that date.
				case MapEventsAndProp.CallFromCP:
					flatVlozitDoJizdy.Enabled = true;
					this.chCPRezim.Checked = true;
					this._prubehCesty.Clear();

					datum.Value = e.DatumPrikazu;
					cas.Value = e.DatumPrikazu;
					this._datum = e.DatumPrikazu;
					
					break;

				// A KJ call keeps the insert button usable but leaves CP mode, which makes the
				// button read "Vložit do jízd".
				case MapEventsAndProp.CallFromKJ:
					flatVlozitDoJizdy.Enabled = true;
					this.chCPRezim.Checked = false;
					break;

				// From the main window the insert button is disabled whatever mode is set.
				case MapEventsAndProp.CallFromMain:
					flatVlozitDoJizdy.Enabled = false;
					break;

				case MapEventsAndProp.Event_ResetRoute:
					fbReset_Click(null, null); //resetRoute here
					// udalost - reset rutu - zobrazit minimalni vzdalenost mapy a upravit seznam
					break;

				case MapEventsAndProp.Event_AddRouteInfo:
					string cesta = "";
					// Starting value only; both branches that read it assign it first.
					DateTime datumOdjezdu = System.Convert.ToDateTime("00:00");

					// A placeholder with the new id is added so the recompute below sends the new
					// point along with the earlier ones. The recompute runs only when automatic
					// recalculation is on.
					lbTrasa.Items.Add(new PLItem(e.RouteID.ToString() + "|Požadavek"));
					//udalost pridat objekt do planu - pridat do seznamu a prekreslit, resp. prepocitat trasu
					//e.RouteID, e.RouteName + prepocist a prekreslit trasu
					if (MainForm._automatickyPrepocetAutotrasy)
						fbVyhledatTrasu_Click(null, null);

					// Selecting the placeholder raises lbTrasa_SelectedIndexChanged, which shows
					// that object on the map. Removing it afterwards lets the branches below count
					// only the earlier entries.
					lbTrasa.SelectedIndex = lbTrasa.Items.Count - 1;
					lbTrasa.Items.RemoveAt(lbTrasa.SelectedIndex);

					// Whole kilometres of the newest leg, taken from CPLastLength by the int cast,
					// e.g. 12.7 becomes 12; each CPRow stores it.
					int length = 0;

					// CPLastRouteTime and CPLastLength are read below as the latest RouteInfo
					// reply left them.
					if (this.chCPRezim.Checked)
					{
						#region seznam je zatim prazdny, jedna se o odjezd
						// No earlier entry, so this point is the start of the journey. It gets the
						// date and time currently in the pickers.
						if (lbTrasa.Items.Count == 0)
						{
							CPSmer = "O:";

							// poradi + | + O: + trasa + / datum + odjezd
							cesta = "|" + CPSmer + e.RouteName + " - " + datum.Value.ToShortDateString() + " " + cas.Value.ToShortTimeString();
							lbTrasa.Items.Add(new PLItem(e.RouteID.ToString() + cesta));

							// Reset so that no arrival is pending after a fresh start. The second
							// branch sets it for the next point.
							CPPosledniSmerID = 0;

							length = (int)CPLastLength;

							// The start point adds a single "Odjezd" row with the picker date and
							// time.
							this._prubehCesty.Add(new CPRow("Odjezd", e.RouteName, datum.Value, cas.Value, length));
						}
						#endregion
						#region seznam obsahuje jeden prvek - jedna se o prijezd
						else if (lbTrasa.Items.Count == 1)
						{
							// One earlier entry, so this point is the first arrival. Its time is
							// the departure time plus the last leg's seconds, e.g. 08:00 plus 2700
							// s gives 08:45.
							CPSmer = "P:";
							//datum a cas prijezdu
							datumOdjezdu = cas.Value.AddSeconds(CPLastRouteTime);
							
							length = (int)CPLastLength;

							// Moving the pickers forward makes the next leg start from this
							// arrival time.
							cas.Value = datumOdjezdu;
							// The date follows the time picker, so crossing midnight moves the
							// date on, e.g. 23:30 plus 3600 s becomes 00:30 on the next day.
							datum.Value = cas.Value;

							//poradi + | + P + trasa + / datum + odjezd
							cesta = "|" + CPSmer + e.RouteName + " - " + datum.Value.ToShortDateString() + " " + datumOdjezdu.ToShortTimeString();
							lbTrasa.Items.Add(new PLItem(e.RouteID.ToString() + cesta));

							//uloz posledni id
							CPPosledniSmerID = e.RouteID;
							// Kept so that the next point can list this arrival again as a
							// departure in the third branch.
							CPPosledniSmerText = cesta;

							length = (int)CPLastLength;

							this._prubehCesty.Add(new CPRow("Příjezd", e.RouteName, datum.Value, cas.Value, length));
						}
						#endregion
						#region seznam jsou alespon dva prvky a vice
						else
						{
							//uprav drive zadany odjezd a vloz se prijezd
							if (CPPosledniSmerID != 0)
							{
								// The previous arrival is listed again as a departure from the
								// same place. Everything after its last space, the old time, is
								// replaced by the current picker time.
								string tt = CPPosledniSmerID.ToString() + CPPosledniSmerText.Replace("P:", "O:");
								tt = tt.Substring(0, tt.LastIndexOf(" ")) + " " + cas.Value.ToShortTimeString();

								lbTrasa.Items.Add(new PLItem(tt));

								length = (int)CPLastLength;

								// _lastPlace still holds the previous point's name here, because
								// it is updated only after the mode branches.
								this._prubehCesty.Add(new CPRow("Odjezd", _lastPlace, datum.Value, cas.Value, length));
							}

							//datum a cas prijezdu
							datumOdjezdu = cas.Value.AddSeconds(CPLastRouteTime);
							cas.Value = datumOdjezdu;
							datum.Value = cas.Value;

							//poradi + | + P + trasa + / datum + odjezd
							cesta = "|" + CPSmer + e.RouteName + " - " + datum.Value.ToShortDateString() + " " + datumOdjezdu.ToShortTimeString();

							//uloz posledni id
							CPPosledniSmerID = e.RouteID;
							CPPosledniSmerText = cesta;

							// CPSmer alternates here, but the entry below is always shown as an
							// arrival because any "O:" is replaced with "P:".
							if (CPSmer == "O:")
								CPSmer = "P:";
							else
								CPSmer = "O:";

							lbTrasa.Items.Add(new PLItem(e.RouteID.ToString() + cesta.Replace("O:", "P:")));

							length = (int)CPLastLength;
							// From the third point on, each point adds a departure row for the
							// previous place (when an arrival is pending) and an arrival row for
							// itself.
							this._prubehCesty.Add(new CPRow("Příjezd", e.RouteName, datum.Value, cas.Value, length));
						}
						#endregion

						// With a single entry, only the start time has been set, so the time
						// picker is locked. Once there are more entries, it can be edited again.
						if (lbTrasa.Items.Count == 1)
							cas.Enabled = false;
						else
							cas.Enabled = true;
					}
					else
					{
						// Outside CP mode the entry is just "id|name". The route search later
						// sends that entry's PLItem Id to the map.
						lbTrasa.Items.Add(new PLItem(e.RouteID.ToString() + "|" + e.RouteName));
					}

					// Remembered for the departure row of the next CP point.
					_lastPlace = e.RouteName;

					break;


				case MapEventsAndProp.RouteInfo:
					// Route figures are shown only once there are at least two points, since a
					// single point has no route.
					if (lbTrasa.Items.Count > 1)
					{
						// The length is rounded to two decimals for display, e.g. 12.3456 is shown
						// as "12.35 km".
						tDelkaTrasy.Text = Convert.ToString(Math.Round(e.RouteLength, 2)) + " km";

						// The route seconds are added to a midnight date so that Hour and Minute
						// give the display, e.g. 5400 s gives "1 h 30 m". From 24 hours on, the
						// day is dropped and the hours start again from 0.
						DateTime d = new System.DateTime(2000, 1, 1, 0, 0, 0);

						tCasTrasy.Text = d.Hour.ToString() + " h " + d.Minute.ToString() + " m";

						d = d.AddSeconds(e.RouteTime);

						tCasTrasy.Text = d.Hour.ToString() + " h " + d.Minute.ToString() + " m";

						// RouteInfo gives totals for the whole route. Subtracting the previous
						// total leaves the newest leg, e.g. totals of 1800 s and then 4500 s give
						// a leg of 2700 s. The same applies to length.
						CPLastRouteTime = e.RouteTime - CPRouteTimeSoucetPredchozichTras;
						CPRouteTimeSoucetPredchozichTras = e.RouteTime;

						CPLastLength = e.RouteLength - CPRouteLengthSoucetPredchozichTras;
						CPRouteLengthSoucetPredchozichTras = e.RouteLength;


						//udalost - info o trase - poslat zpet do aplikace vzdalenost trasy a cas (vypocten ve stupnich/vterinach)
						if (e.SendToAppInfo)
						{
							RouteChangedEventArgs input = new RouteChangedEventArgs(RouteChangedType.TrasaInfo);
							// CasTrasy carries the midnight-based DateTime, so the receiver reads
							// the duration from its time of day.
							input.CasTrasy = d;   
							// The length is cut to whole kilometres for the receiver, e.g. 12.7 km
							// is sent as 12.
							input.DelkaTrasy = (int)e.RouteLength;

							// In CP mode, the same message carries the timetable and becomes a
							// Prikaz instead of TrasaInfo.
							if (this.chCPRezim.Checked)
							{
								input.PrubehCesty = _prubehCesty;
								input.Type = RouteChangedType.Prikaz;
							}
							
							// Every list entry is joined as "id|text;". The receiver gets the
							// whole list, including the CP direction prefixes.
							string trasa = "";
							// e.g. two entries "3|Brno" and "8|Jihlava" give "3|Brno;8|Jihlava;".
							for (int i = 0; i < this.lbTrasa.Items.Count; i++)
							{
								trasa += this.lbTrasa.Items[i].ToString() + ";";
							}
							input.PopisTrasy = trasa;

							if (RouteNavigationChanged != null)
								RouteNavigationChanged(this, input);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Sends the Id of the chosen zoom item, not its combo index. The cast expects a selected
		/// PLItem.
		/// </summary>
		private void fbMeritko_Click(object sender, System.EventArgs e)
		{
			PLItem zoom = (PLItem)fcmbMeritko.SelectedItem;
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.MapSetZoom);
			input.Number = zoom.Id;

			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		/// <summary>
		/// Shows the found place without adding it (Pridat = false). fchbMaxZoom chooses
		/// Zobrazit.MaxPriblizeni over Zobrazit.NaStred, as in the other search and display
		/// requests here.
		/// </summary>
		private void fbVyhledatMestaUlice_Click(object sender, System.EventArgs e)
		{
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.MestaUlice);
			if (this.fchbMaxZoom.Checked)
				input.Zobrazeni = Zobrazit.MaxPriblizeni;
			else
			    input.Zobrazeni = Zobrazit.NaStred;

			input.Pridat = false;
			
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		/// <summary>
		/// The only subscription is made in the constructor, so once this runs the instance gets no
		/// further MapChanged calls.
		/// </summary>
		private void MapyNav_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			MainForm.MapChanged -= new SOLNOVO.MainForm.MapsChangedEventHandler(MapyNav_MapChanged);
		}

		private void fbVyhledatTrasu_Click(object sender, System.EventArgs e)
		{
			// The cast requires a selected routing criterion.
			PLItem rct = (PLItem)cbTypTrasy.SelectedItem;

			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.ResetTrasy);

			// The map route plan is rebuilt from scratch: reset, then each listed id in list
			// order, then the calculation. With an empty list, only the calculation is requested.
			if (this.lbTrasa.Items.Count >= 1)
			{
				input.Type = NavigationType.ResetTrasy;

				if (MapNavigationChanged != null)
					MapNavigationChanged(this, input);

				// The same args object is reused, so only Type and IDObjektu change between the
				// raised events.
				input.Type = NavigationType.PridatObjektDoRoutePlanu;

				// Ids go in list order, e.g. entries 3, 7 and 9 raise PridatObjektDoRoutePlanu for
				// 3, then 7, then 9.
				for (int i = 0; i <= lbTrasa.Items.Count - 1; i ++)
				{
					PLItem plitem = (PLItem)lbTrasa.Items[i];
					input.IDObjektu = plitem.Id;

					if (MapNavigationChanged != null)
						MapNavigationChanged(this, input);
				}
			}

			// TypTrasy is the Id of the routing criterion chosen in cbTypTrasy.
			input.Type = NavigationType.VypocetTrasy;
			input.TypTrasy = rct.Id;

			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		/// <summary>
		/// Reached from the button, from Event_ResetRoute, and before a category or object is
		/// deleted. It tells the map first and then clears the local list, labels and CP state.
		/// </summary>
		private void fbReset_Click(object sender, System.EventArgs e)
		{
			//udalost - reset trasy
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.ResetTrasy);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);

			// The CP bookkeeping is cleared together with the list, so the next added point starts
			// a new journey as a departure.
			lbTrasa.Items.Clear();
			// The labels return to the texts they have at design time.
			tDelkaTrasy.Text = "0 km";
			tCasTrasy.Text = "0 h 0 m";

			CPPosledniSmerID = 0;
			CPSmer = "O:";

			CPLastRouteTime = 0;
			CPRouteTimeSoucetPredchozichTras = 0;

			CPLastLength = 0;
			CPRouteLengthSoucetPredchozichTras = 0;

			_prubehCesty.Clear();

			// _datum stays DateTime.MinValue until a CP call sets it. That value is below the
			// DateTimePicker minimum and makes the assignment throw, so the pickers then keep
			// their current value.
			try
			{
				datum.Value = _datum;
				cas.Value = _datum;
			}
			catch
			{
			}
		}

		private void fbHTMLItinerar_Click(object sender, System.EventArgs e)
		{
			// The itinerary buttons do nothing while no point is listed.
			if (lbTrasa.Items.Count == 0) 
				return;

			//udalost spustit dialog pro tisk detailu tasy
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.HTMLItinerar);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);	
		}

		private void fbItinerar_Click(object sender, System.EventArgs e)
		{
			if (lbTrasa.Items.Count == 0) 
				return;

			//udalost nacist a zobrazit detail trasy
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.Itinerar);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);	
		}

		/// <summary>
		/// Looks up user objects without adding them (Pridat = false). flatButton1_Click sends the
		/// same request with Pridat = true from the route group.
		/// </summary>
		private void fbObjekty_Click(object sender, System.EventArgs e)
		{
			//udalost najit uzivatelske obketky, ktere byly zadany v pozadavku
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.UzivatelskeObjekty);
			if (this.fchbMaxZoom.Checked)
				input.Zobrazeni = Zobrazit.MaxPriblizeni;
			else
				input.Zobrazeni = Zobrazit.NaStred;

			input.Pridat = false;
			
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		/// <summary>
		/// Sends the route calculation for insertion together with the chosen criterion Id. The
		/// CallFrom branches and chCPRezim_CheckedChanged decide whether this button is enabled.
		/// </summary>
		private void flatVlozitDoJizdy_Click(object sender, System.EventArgs e)
		{
			PLItem rct = (PLItem)cbTypTrasy.SelectedItem;

			//udalost: vloz atotrasu do jizdy
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.VypocetTrasyDoJizd);
			input.TypTrasy = rct.Id;

			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);	
		}

		private void flatImportovatAZobrazitTrasu_Click(object sender, System.EventArgs e)
		{
			// Only the navigation type is set; no file or id travels with the request.
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.ImportExterniSoubor);

			this.MapNavigationChanged(this, input);
		}

		private void flatButton1_Click(object sender, System.EventArgs e)
		{
			// Same user-object request as fbObjekty_Click, but with Pridat true because the button
			// belongs to the route group.
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.UzivatelskeObjekty);

			if (this.fchbMaxZoom.Checked)
				input.Zobrazeni = Zobrazit.MaxPriblizeni;
			else
				input.Zobrazeni = Zobrazit.NaStred;

			input.Pridat = true;

			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		#region uzivatelske objekty
		/// <summary>
		/// Reloads the category combo from MainForm.UserCategoryText. It restores the previously
		/// selected position, not the same category, because the list may be sorted differently or
		/// have changed. On a first fill, it selects the last category.
		/// </summary>
		private void NaplnitKategorieVlastnichObjektu()
		{
			PLArrayList uct = new PLArrayList(MainForm.UserCategoryText);

			// The old count is read before the clear: zero means a first fill, anything else means
			// a refill that keeps the position.
			int ItemsCount = cmbKategorieVlastnichObjektu.Items.Count;
			int curItem = 0;
			if (ItemsCount > 0)
			{
				curItem = cmbKategorieVlastnichObjektu.SelectedIndex;
			}
			cmbKategorieVlastnichObjektu.Items.Clear();
			if (uct.Count > 0)
			{
				cmbKategorieVlastnichObjektu.Items.AddRange(uct.Array);
				// Sorted is set after filling, so the stored index refers to the sorted order.
				cmbKategorieVlastnichObjektu.Sorted = true;
				if (cmbKategorieVlastnichObjektu.Items.Count > 0)
				{
					if (ItemsCount > 0)
					{
						// -1 means nothing was selected before the refill, so the first category
						// is chosen.
						if (curItem != -1)
							cmbKategorieVlastnichObjektu.SelectedIndex = curItem;
						else
							cmbKategorieVlastnichObjektu.SelectedIndex = 0;
					}
					else
						cmbKategorieVlastnichObjektu.SelectedIndex = cmbKategorieVlastnichObjektu.Items.Count-1;
				}
			}
		}

		/// <summary>
		/// Reloads the objects of the selected category. With NezameritNaZadnyObjektVMape true, no
		/// object is selected, so the map is not moved to any object.
		/// </summary>
		private void NaplnitObjektyKategorie(bool NezameritNaZadnyObjektVMape)
		{
			int ItemsCount = cmbKategorieVlastnichObjektu.Items.Count;
			int curItem = 0;
			if (ItemsCount > 0)
			{
				curItem = cmbKategorieVlastnichObjektu.SelectedIndex;
			}
			// -1 means no category is selected, and the object list is then left as it is.
			if (curItem != -1)
			{
				// The category must be set on MainForm before UserObjectText is read, because the
				// object list comes from that category.
				MainForm.SetCategoryID(((PLItem)cmbKategorieVlastnichObjektu.SelectedItem).Id);
				PLArrayList uot = new PLArrayList(MainForm.UserObjectText);

				ItemsCount = lbUzivObjekty.Items.Count;
				curItem = 0;
				if (ItemsCount > 0)
				{
					curItem = this.lbUzivObjekty.SelectedIndex;
				}
				lbUzivObjekty.Items.Clear();
				if (uot.Count > 0)
				{
					lbUzivObjekty.Items.AddRange(uot.Array);
					// Sorting is switched on after the fill, as in the category combo.
					lbUzivObjekty.Sorted = true;
					if (lbUzivObjekty.Items.Count > 0 && !NezameritNaZadnyObjektVMape)
					{
						if (ItemsCount > 0)
						{
							if (curItem != -1)
							{
								if (lbUzivObjekty.SelectedIndex != -1)
									lbUzivObjekty.SelectedIndex = curItem;
								else
									lbUzivObjekty.SelectedIndex = 0;
							}
						}
						else
							lbUzivObjekty.SelectedIndex = lbUzivObjekty.Items.Count - 1;
					}
				}
			}
		}

		private void cmdNovaKategorie_Click(object sender, System.EventArgs e)
		{
			this._inputBoxTyp = "u_kategorie";
			InputBoxResult vysledek = InputBox.Show("Zadejte název nové kategorie :", "Vytvoření nové kategorie",
				"Nová kategorie", new InputBoxValidatingHandler(inputBox_Validating));

			// After the map creates the category, the combo is refilled so it appears, with the
			// selection kept at its old position.
			if (vysledek.OK)
			{
				newCategoryName = vysledek.Text;
				MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.NovaVlastniKategorie);
				input.Text = newCategoryName;
				if (MapNavigationChanged != null)
					MapNavigationChanged(this, input);

				// obnova seznamu kategorii
				NaplnitKategorieVlastnichObjektu();
			}
		}

		/// <summary>
		/// Shared by both input boxes; it rejects a name that is empty or only whitespace.
		/// </summary>
		private void inputBox_Validating(object sender, InputBoxValidatingArgs e)
		{
			// e.g. "   " trims to an empty string and is refused with the message.
			if (e.Text.Trim().Length == 0)
			{
				e.Cancel = true;
				e.Message = "Název musí být vyplněn!";
			}
		}

		private void cmdSmazatKategorii_Click(object sender, System.EventArgs e)
		{
			if (cmbKategorieVlastnichObjektu.SelectedIndex == -1)
				return;
			if (cmbKategorieVlastnichObjektu.Items.Count > 0)
			{
				if (MessageBox.Show("Má být vybraná kategorie odstraněna. Odstraněny budou i všechny objekty obsaženy v dané kategorii! Aktuální autotrasa, je-li definována, bude resetována.",
					"Odstranění kategorie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.SmazatVlastniKategorii);
					PLItem plitem = (PLItem)cmbKategorieVlastnichObjektu.SelectedItem;
					input.IDKategorie = plitem.Id;
					// The route is reset before the category is deleted, because route points may
					// belong to the deleted objects.
					fbReset_Click(null, null);
					if (MapNavigationChanged != null)
						MapNavigationChanged(this, input);

					// The local item is removed first, then a refill reads
					// MainForm.UserCategoryText again. When no category remains, the object list
					// is cleared because no category selection will refresh it.
					cmbKategorieVlastnichObjektu.Items.RemoveAt(cmbKategorieVlastnichObjektu.SelectedIndex);
					if (cmbKategorieVlastnichObjektu.Items.Count > 0)
						NaplnitKategorieVlastnichObjektu();
					else
						lbUzivObjekty.Items.Clear();
				}
			}
		}

		private void cmdNovyObjekt_Click(object sender, System.EventArgs e)
		{
			// A new object needs a current map position; if either coordinate is 0, nothing
			// happens.
			if (MainForm._mapaAktSouradniceX == 0 | MainForm._mapaAktSouradniceY == 0)
				return;
			if (cmbKategorieVlastnichObjektu.Items.Count > 0)
			{
				_inputBoxTyp = "u_objekt";
				InputBoxResult vysledek = InputBox.Show("Zadejte název nového objektu :", "Vytvoření nového objektu",
					"Nový vlastní objekt", new InputBoxValidatingHandler(inputBox_Validating));
				if (vysledek.OK)
				{
					newObjectName = vysledek.Text;
					MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.NovyVlastniObjekt);
					input.Text = newObjectName;
					input.Popis = "Uživatelský objekt " + newObjectName;
					PLItem plitem = (PLItem)cmbKategorieVlastnichObjektu.SelectedItem;
					input.IDKategorie = plitem.Id;
					if (MapNavigationChanged != null)
						MapNavigationChanged(this, input);

					// The category combo is refilled after the map has created the object.
					NaplnitKategorieVlastnichObjektu();
				}
			}
			else
			{
				MessageBox.Show("Nejprve musí být vytvořena kategorie objektů.", "Chyba při zakládání objektu.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void cmbKategorieVlastnichObjektu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// true leaves the refilled object list without a selection, so switching categories
			// shows no single object.
			NaplnitObjektyKategorie(true);
			if (cmbKategorieVlastnichObjektu.SelectedIndex != -1)
			{
				MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.SkrytVlastniKategorii);
				// The previously shown category is hidden before the new one is shown. Before the
				// first choice, lastIDKategorie is 0.
				input.IDKategorie = this.lastIDKategorie;
				if (MapNavigationChanged != null)
					MapNavigationChanged(this, input);

				//zobrazit kategorii na mape
				MapNavigationEventArgs input2 = new MapNavigationEventArgs(NavigationType.ZobrazitVlastniKategorii);
				PLItem plitem = (PLItem)cmbKategorieVlastnichObjektu.SelectedItem;
				input2.IDKategorie = plitem.Id;
				this.lastIDKategorie = plitem.Id;
				if (MapNavigationChanged != null)
					MapNavigationChanged(this, input2);
			}
			// The selection is cleared so that changing category does not jump the map to an
			// object.
			if (lbUzivObjekty.Items.Count > 0)
				lbUzivObjekty.SelectedIndex = -1;
		}

		private void cmdSmazatObjekt_Click(object sender, System.EventArgs e)
		{
			if (lbUzivObjekty.SelectedIndex == -1)
				return;
			if (lbUzivObjekty.Items.Count > 0)
			{
				if (MessageBox.Show("Má být vybraný objekt odstraněn. Aktuální autotrasa, je-li definována, bude resetována.",
					"Odstranění objektu", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.SmazatVlastniObjekt);
					PLItem plitem = (PLItem)lbUzivObjekty.SelectedItem;
					input.IDObjektu = plitem.Id;
					// The route is reset first, as in category deletion, since the object may be a
					// route point.
					fbReset_Click(null, null);
					if (MapNavigationChanged != null)
						MapNavigationChanged(this, input);

					// Removed only from this list; the list is not read again from MainForm here.
					lbUzivObjekty.Items.RemoveAt(lbUzivObjekty.SelectedIndex);
				}
			}
		}

		private void lbUzivObjekty_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ZobrazitUzivatelskyObjekt(false);
		}
		#endregion

		private void fcMapy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected tab's Name is stored in MainForm._mapyTabName, one of the designer
			// names tabTrasy, tabVlastniObjekty or tabMoznosti.
			MainForm._mapyTabName = fcMapy.SelectedTab.Name;
		}

		private void lbTrasa_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A single selection shows the point without forcing maximum zoom; a double-click
			// forces it.
			ZobrazitObjektAutotrasy(false);
		}

		private void chAutotrasaNaKliknuti_CheckedChanged(object sender, System.EventArgs e)
		{
			MainForm._autotrasaNaLevyKlik = chAutotrasaNaKliknuti.Checked;
		}

		private void chAutomatickyPrepocetAutotrasy_CheckedChanged(object sender, System.EventArgs e)
		{
			MainForm._automatickyPrepocetAutotrasy = chAutomatickyPrepocetAutotrasy.Checked;
		}

		private void chAutoZvetseniAutotrasy_CheckedChanged(object sender, System.EventArgs e)
		{
			MainForm._autoZvetseniAutotrasy = chAutoZvetseniAutotrasy.Checked;
		}

		private void lbTrasa_DoubleClick(object sender, System.EventArgs e)
		{
			ZobrazitObjektAutotrasy(true);
		}

		/// <summary>
		/// Two zoom controls reach the map here: MainForm._vynutitMaxPriblizeni, which is true only
		/// on a double-click, and input.Zobrazeni, which comes from fchbMaxZoom.
		/// </summary>
		private void ZobrazitObjektAutotrasy(bool MaxPriblizeni)
		{
			// This flag is set even when nothing is selected, so it affects the next display
			// request too.
			MainForm._vynutitMaxPriblizeni = MaxPriblizeni;

			if (lbTrasa.SelectedIndex != -1)
			{
				MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.ZobrazitVlastniObjekt);
				PLItem plitem = (PLItem)lbTrasa.SelectedItem;
				input.IDObjektu = plitem.Id;
				if (this.fchbMaxZoom.Checked)
					input.Zobrazeni = Zobrazit.MaxPriblizeni;
				else
					input.Zobrazeni = Zobrazit.NaStred;
				if (MapNavigationChanged != null)
					MapNavigationChanged(this, input);
			}
		}

		/// <summary>
		/// Same display request as ZobrazitObjektAutotrasy, but for the selected user object.
		/// </summary>
		private void ZobrazitUzivatelskyObjekt(bool MaxPriblizeni)
		{
			MainForm._vynutitMaxPriblizeni = MaxPriblizeni;

			if (lbUzivObjekty.SelectedIndex != -1)
			{
				MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.ZobrazitVlastniObjekt);
				PLItem plitem = (PLItem)lbUzivObjekty.SelectedItem;
				input.IDObjektu = plitem.Id;
				if (this.fchbMaxZoom.Checked)
					input.Zobrazeni = Zobrazit.MaxPriblizeni;
				else
					input.Zobrazeni = Zobrazit.NaStred;
				if (MapNavigationChanged != null)
					MapNavigationChanged(this, input);
			}
		}

		private void lbUzivObjekty_DoubleClick(object sender, System.EventArgs e)
		{
			ZobrazitUzivatelskyObjekt(true);
		}

		private void lbTrasa_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// odstraneni bodu cesty
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				if (this.lbTrasa.SelectedIndex != -1)
				{
					// The index is kept so that after removal and recompute the next entry is
					// selected, or the last one when the end was removed.
					int index = this.lbTrasa.SelectedIndex;
					// e.g. deleting entry 2 of 4 leaves three and reselects index 2, the former
					// third entry; deleting the last of 4 reselects the new last entry, index 2.
					this.lbTrasa.Items.RemoveAt(this.lbTrasa.SelectedIndex);
					// The route is recomputed from the remaining list whatever the automatic
					// recalculation setting is.
					fbVyhledatTrasu_Click(null, null);
					if (this.lbTrasa.Items.Count > index)
					{
						// Setting the index raises lbTrasa_SelectedIndexChanged, which shows that
						// point on the map.
						this.lbTrasa.SelectedIndex = index;
					}
					else if (this.lbTrasa.Items.Count > 0)
					{
						this.lbTrasa.SelectedIndex = this.lbTrasa.Items.Count - 1;			
					}
				}
			}
		}

		private void chHranicePodmap_CheckedChanged(object sender, System.EventArgs e)
		{
			// The request carries no value, so the on/off state travels only in
			// MainForm._hranicePodmap, which is set first.
			MainForm._hranicePodmap = chHranicePodmap.Checked;
			MapNavigationEventArgs input = new MapNavigationEventArgs(NavigationType.NastavitViditelnostHranicPodmap);
			if (MapNavigationChanged != null)
				MapNavigationChanged(this, input);
		}

		private void chNabizetVestaveneObjekty_CheckedChanged(object sender, System.EventArgs e)
		{
			MainForm._nabizetVestaveneObjekty = chNabizetVestaveneObjekty.Checked;
		}

		private void MapyNav_Activated(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Runs from MapyNav_Load with null arguments and whenever a CallFrom branch sets Checked.
		/// The date picker stays disabled in both modes; only the time picker follows CP mode.
		/// </summary>
		private void chCPRezim_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chCPRezim.Checked)
			{
				// CP times are built from the leg of each recomputed route, so automatic
				// recalculation is forced on and locked while CP mode is active.
				chAutomatickyPrepocetAutotrasy.Checked = true;
				chAutomatickyPrepocetAutotrasy.Enabled = false;

				this.cas.Enabled = true;

				flatVlozitDoJizdy.Text = "Vložit do CP";
				flatVlozitDoJizdy.Enabled = true;
			}
			else
			{
				this.chAutomatickyPrepocetAutotrasy.Enabled = true;

				this.cas.Enabled = false;

				flatVlozitDoJizdy.Text = "Vložit do jízd";

				// Outside CP mode, inserting into the journey is offered only for the KJ map
				// choice.
				if (MainForm._volbaMapy == VolbaMapy.KJ)
					flatVlozitDoJizdy.Enabled = true;
				else
					flatVlozitDoJizdy.Enabled = false;
			}
		}
		#endregion

	}
}
