/*
 * The main window starts the program: Main runs it, and its Load reads the licence from the
 * registry, sets up Limity (falling back to TRIAL), shows frmInicializace and loops on the
 * database check until a connection passes or the user gives up. Only then are the saved
 * connections listed and the log book, orders and maps menus enabled from the licence, so none of
 * them can be used before the database is checked. Static events and option fields let the map,
 * its navigation and the other panels share state without holding this window. The Soubor menu
 * adds, switches and removes saved connections through DatabaseManager, re-running the same check
 * after a switch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Registry;

namespace SOLNOVO
{
	/// <summary>
	/// Main window of the program. It sets up the licence limits, runs the start checks of
	/// frmInicializace and holds the state and events that the panels share.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Shared state
		/// <summary>
		/// The events below are static, so a panel can subscribe or raise through the class name
		/// alone; a subscribed handler stays referenced by the event until it unsubscribes.
		/// </summary>
		public delegate void CompanyChangedEventHandler(object sender, CompanyChangedEventArgs e);
		public delegate void RouteEventHandler(object sender, RouteChangedEventArgs e);
		public delegate void ActionRaisedEventHandler(object sender, ActionEventArgs e);
		public delegate void MapNavigationEventHandler(object sender, MapNavigationEventArgs e);
		public delegate void MapsChangedEventHandler(object sender, MapEventAndPropArgs e);

		public static event CompanyChangedEventHandler CompanyChanged;
		public static event RouteEventHandler RouteNavigationChanged;
		public static event ActionRaisedEventHandler ActionRaised;
		public static event MapNavigationEventHandler MapNavigationChanged;
		public static event MapsChangedEventHandler MapChanged;

		/// <summary>
		/// Null until MainForm_Load runs; it may be replaced there by a TRIAL instance, so read it
		/// only after Load.
		/// </summary>
		public static Limity _limity;

		/// <summary>
		/// Only _appVersion is shown here, in the status bar at the end of Load.
		/// </summary>
		public static string _appVersion = "2.0.0";
		public static string _kjVersion = "2.0.0";
		public static string _cpVersion = "2.0.0";

		/// <summary>
		/// Last folders picked in the file dialogs; empty until the user picks one.
		/// </summary>
		public static string _docDirectory = string.Empty;
		public static string _userDirectory = string.Empty;

		// map options, set by the map navigation panel and read by the map
		public static bool _autoZvetseniAutotrasy = false;
		public static bool _vynutitMaxPriblizeni = false;
		public static bool _hranicePodmap = false;
		public static bool _autotrasaNaLevyKlik = false;
		public static bool _automatickyPrepocetAutotrasy = false;
		public static bool _nabizetVestaveneObjekty = false;
		public static double _mapaAktSouradniceX = 0;
		public static double _mapaAktSouradniceY = 0;
		public static string _mapyTabName = string.Empty;
		public static int _mapyRadius = 1000;
		public static int _IDObjektu_Radius = 0;
		/// <summary>
		/// Set again on each map menu click, to Main, KJ or CP, before the map is told how it was
		/// called.
		/// </summary>
		public static VolbaMapy _volbaMapy = VolbaMapy.Main;
		#endregion

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuSoubor;
		private System.Windows.Forms.MenuItem menuPripojeni;
		private System.Windows.Forms.MenuItem menuFirmy;
		private System.Windows.Forms.MenuItem menuAuta;
		private System.Windows.Forms.MenuItem menuUlozenaPripojeni;
		private System.Windows.Forms.MenuItem menuZaloha;
		private System.Windows.Forms.MenuItem menuPrevodMdb;
		private System.Windows.Forms.MenuItem menuNapoveda;
		private System.Windows.Forms.MenuItem menuAktualizace;
		private System.Windows.Forms.MenuItem menuRegistrace;
		private System.Windows.Forms.MenuItem menuKonec;
		private System.Windows.Forms.MenuItem menuKnihaJizd;
		private System.Windows.Forms.MenuItem menuPrikazy;
		private System.Windows.Forms.MenuItem menuMapy;
		private System.Windows.Forms.MenuItem menuZobrazitMapu;
		private System.Windows.Forms.MenuItem menuMapaKJ;
		private System.Windows.Forms.MenuItem menuMapaCP;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel statusLicence;
		private System.Windows.Forms.StatusBarPanel statusVerze;
		private System.Windows.Forms.MenuItem menuZobrazitKJ;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuVyjmout;
		private System.Windows.Forms.MenuItem menuKopirovat;
		private System.Windows.Forms.MenuItem menuVlozit;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuPridatRadek;
		private System.Windows.Forms.MenuItem menuSmazatRadek;
		private System.Windows.Forms.MenuItem menuJizdaZpet;
		private System.Windows.Forms.MenuItem menuObratitTrasu;
		private System.Windows.Forms.MenuItem menuVlozitTrasu;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuTiskKJ;
		private System.Windows.Forms.MenuItem menuTiskPrazdneKJ;
		private System.Windows.Forms.MenuItem menuSestavyKJ;
		private System.Windows.Forms.MenuItem menuReporty;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuNahledCCS;
		private System.Windows.Forms.MenuItem menuImportCCS;
		private System.Windows.Forms.MenuItem menuImportGPS;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuSilnicniDan;
		private System.Windows.Forms.MenuItem menuVzorDane;
		private System.Windows.Forms.MenuItem menuImportFleetware;
		private System.Windows.Forms.MenuItem menuImportJineGPS;
		private System.Windows.Forms.StatusBarPanel statusUpozorneni;
		private System.Windows.Forms.StatusBarPanel statusMesic;
		private System.Windows.Forms.StatusBarPanel statusRok;
		private System.Windows.Forms.StatusBarPanel statusCelkem;
		private System.Windows.Forms.Panel panelKnihaJizd;
		private System.Windows.Forms.Label labelFirma;
		private System.Windows.Forms.ComboBox cmbFirma;
		private System.Windows.Forms.Label labelAuto;
		private System.Windows.Forms.ListBox lbAuta;
		private AlbeLio.CymeTix cymeTix;
		private System.Windows.Forms.Label labelTrasy;
		private System.Windows.Forms.ListBox lbTrasy;
		private System.Windows.Forms.MenuItem menuZobrazitCP;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuNovyPrikaz;
		private System.Windows.Forms.MenuItem menuNovyZahranicni;
		private System.Windows.Forms.MenuItem menuOtevritPrikaz;
		private System.Windows.Forms.MenuItem menuVyuctovatPrikaz;
		private System.Windows.Forms.MenuItem menuTiskPrikazu;
		private System.Windows.Forms.MenuItem menuTiskPrikazuPracovnika;
		private System.Windows.Forms.MenuItem menuTiskPrazdnehoPrikazu;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuStravne;
		private System.Windows.Forms.MenuItem menuZeme;
		private System.Windows.Forms.Panel panelPrikazy;
		private System.Windows.Forms.ListView lvPrikazy;
		private System.Windows.Forms.ColumnHeader colCislo;
		private System.Windows.Forms.ColumnHeader colDatum;
		private System.Windows.Forms.ColumnHeader colCesta;
		private System.Windows.Forms.ColumnHeader colUcel;
		private System.Windows.Forms.ColumnHeader colStav;
		/// <summary>
		/// Disposed in Dispose with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MainForm()
		{
			InitializeComponent();
		}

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
		/// <summary>
		/// Several menu items share one handler (menuAkce_Click, menuTiskKJ_Click,
		/// menuOtevritPrikaz_Click, menuTiskPrikazu_Click, menuMapy_Click), which tells them apart
		/// by sender. The Kniha jízd, Cestovní příkazy and Mapy menus start disabled and only Load
		/// enables them.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuSoubor = new System.Windows.Forms.MenuItem();
			this.menuPripojeni = new System.Windows.Forms.MenuItem();
			this.menuFirmy = new System.Windows.Forms.MenuItem();
			this.menuAuta = new System.Windows.Forms.MenuItem();
			this.menuUlozenaPripojeni = new System.Windows.Forms.MenuItem();
			this.menuZaloha = new System.Windows.Forms.MenuItem();
			this.menuPrevodMdb = new System.Windows.Forms.MenuItem();
			this.menuNapoveda = new System.Windows.Forms.MenuItem();
			this.menuAktualizace = new System.Windows.Forms.MenuItem();
			this.menuRegistrace = new System.Windows.Forms.MenuItem();
			this.menuKonec = new System.Windows.Forms.MenuItem();
			this.menuKnihaJizd = new System.Windows.Forms.MenuItem();
			this.menuPrikazy = new System.Windows.Forms.MenuItem();
			this.menuMapy = new System.Windows.Forms.MenuItem();
			this.menuZobrazitMapu = new System.Windows.Forms.MenuItem();
			this.menuMapaKJ = new System.Windows.Forms.MenuItem();
			this.menuMapaCP = new System.Windows.Forms.MenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusLicence = new System.Windows.Forms.StatusBarPanel();
			this.statusVerze = new System.Windows.Forms.StatusBarPanel();
			this.menuZobrazitKJ = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuVyjmout = new System.Windows.Forms.MenuItem();
			this.menuKopirovat = new System.Windows.Forms.MenuItem();
			this.menuVlozit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuPridatRadek = new System.Windows.Forms.MenuItem();
			this.menuSmazatRadek = new System.Windows.Forms.MenuItem();
			this.menuJizdaZpet = new System.Windows.Forms.MenuItem();
			this.menuObratitTrasu = new System.Windows.Forms.MenuItem();
			this.menuVlozitTrasu = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuTiskKJ = new System.Windows.Forms.MenuItem();
			this.menuTiskPrazdneKJ = new System.Windows.Forms.MenuItem();
			this.menuSestavyKJ = new System.Windows.Forms.MenuItem();
			this.menuReporty = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuNahledCCS = new System.Windows.Forms.MenuItem();
			this.menuImportCCS = new System.Windows.Forms.MenuItem();
			this.menuImportGPS = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuSilnicniDan = new System.Windows.Forms.MenuItem();
			this.menuVzorDane = new System.Windows.Forms.MenuItem();
			this.menuImportFleetware = new System.Windows.Forms.MenuItem();
			this.menuImportJineGPS = new System.Windows.Forms.MenuItem();
			this.statusUpozorneni = new System.Windows.Forms.StatusBarPanel();
			this.statusMesic = new System.Windows.Forms.StatusBarPanel();
			this.statusRok = new System.Windows.Forms.StatusBarPanel();
			this.statusCelkem = new System.Windows.Forms.StatusBarPanel();
			this.panelKnihaJizd = new System.Windows.Forms.Panel();
			this.labelFirma = new System.Windows.Forms.Label();
			this.cmbFirma = new System.Windows.Forms.ComboBox();
			this.labelAuto = new System.Windows.Forms.Label();
			this.lbAuta = new System.Windows.Forms.ListBox();
			this.cymeTix = new AlbeLio.CymeTix();
			this.labelTrasy = new System.Windows.Forms.Label();
			this.lbTrasy = new System.Windows.Forms.ListBox();
			this.menuZobrazitCP = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuNovyPrikaz = new System.Windows.Forms.MenuItem();
			this.menuNovyZahranicni = new System.Windows.Forms.MenuItem();
			this.menuOtevritPrikaz = new System.Windows.Forms.MenuItem();
			this.menuVyuctovatPrikaz = new System.Windows.Forms.MenuItem();
			this.menuTiskPrikazu = new System.Windows.Forms.MenuItem();
			this.menuTiskPrikazuPracovnika = new System.Windows.Forms.MenuItem();
			this.menuTiskPrazdnehoPrikazu = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuStravne = new System.Windows.Forms.MenuItem();
			this.menuZeme = new System.Windows.Forms.MenuItem();
			this.panelPrikazy = new System.Windows.Forms.Panel();
			this.lvPrikazy = new System.Windows.Forms.ListView();
			this.colCislo = new System.Windows.Forms.ColumnHeader();
			this.colDatum = new System.Windows.Forms.ColumnHeader();
			this.colCesta = new System.Windows.Forms.ColumnHeader();
			this.colUcel = new System.Windows.Forms.ColumnHeader();
			this.colStav = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.statusLicence)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusVerze)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusUpozorneni)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusMesic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusRok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusCelkem)).BeginInit();
			this.panelKnihaJizd.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuSoubor,
				this.menuKnihaJizd,
				this.menuPrikazy,
				this.menuMapy,
				this.menuNapoveda});
			// 
			// menuSoubor
			// 
			this.menuSoubor.Index = 0;
			this.menuSoubor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuPripojeni,
				this.menuFirmy,
				this.menuAuta,
				this.menuUlozenaPripojeni,
				this.menuZaloha,
				this.menuPrevodMdb,
				this.menuKonec});
			this.menuSoubor.Text = "&Soubor";
			// 
			// menuPripojeni
			// 
			this.menuPripojeni.Index = 0;
			this.menuPripojeni.Text = "&Připojení k databázi...";
			this.menuPripojeni.Click += new System.EventHandler(this.menuPripojeni_Click);
			// 
			// menuFirmy
			// 
			this.menuFirmy.Index = 1;
			this.menuFirmy.Text = "Seznam &firem...";
			this.menuFirmy.Click += new System.EventHandler(this.menuFirmy_Click);
			// 
			// menuAuta
			// 
			this.menuAuta.Index = 2;
			this.menuAuta.Text = "Seznam &aut...";
			this.menuAuta.Click += new System.EventHandler(this.menuAuta_Click);
			// 
			// menuUlozenaPripojeni
			// 
			this.menuUlozenaPripojeni.Index = 3;
			this.menuUlozenaPripojeni.Text = "&Uložená připojení";
			// 
			// menuZaloha
			// 
			this.menuZaloha.Index = 4;
			this.menuZaloha.Text = "&Zálohování a obnova databáze...";
			this.menuZaloha.Click += new System.EventHandler(this.menuZaloha_Click);
			// 
			// menuPrevodMdb
			// 
			this.menuPrevodMdb.Index = 5;
			this.menuPrevodMdb.Text = "Převod &databáze MDB...";
			this.menuPrevodMdb.Click += new System.EventHandler(this.menuPrevodMdb_Click);
			// 
			// menuKonec
			// 
			this.menuKonec.Index = 6;
			this.menuKonec.Text = "&Konec";
			this.menuKonec.Click += new System.EventHandler(this.menuKonec_Click);
			// 
			// menuKnihaJizd
			// 
			this.menuKnihaJizd.Enabled = false;
			this.menuKnihaJizd.Index = 1;
			this.menuKnihaJizd.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuZobrazitKJ,
				this.menuItem1,
				this.menuVyjmout,
				this.menuKopirovat,
				this.menuVlozit,
				this.menuItem2,
				this.menuPridatRadek,
				this.menuSmazatRadek,
				this.menuJizdaZpet,
				this.menuObratitTrasu,
				this.menuVlozitTrasu,
				this.menuItem5,
				this.menuTiskKJ,
				this.menuTiskPrazdneKJ,
				this.menuSestavyKJ,
				this.menuReporty,
				this.menuItem6,
				this.menuNahledCCS,
				this.menuImportCCS,
				this.menuImportGPS,
				this.menuItem7,
				this.menuSilnicniDan,
				this.menuVzorDane});
			this.menuKnihaJizd.Text = "&Kniha jízd";
			// 
			// menuZobrazitKJ
			// 
			this.menuZobrazitKJ.Index = 0;
			this.menuZobrazitKJ.Text = "&Zobrazit knihu jízd";
			this.menuZobrazitKJ.Click += new System.EventHandler(this.menuZobrazitKJ_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// menuVyjmout
			// 
			this.menuVyjmout.Index = 2;
			this.menuVyjmout.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuVyjmout.Text = "Vyjmout";
			this.menuVyjmout.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuKopirovat
			// 
			this.menuKopirovat.Index = 3;
			this.menuKopirovat.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuKopirovat.Text = "Kopírovat";
			this.menuKopirovat.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuVlozit
			// 
			this.menuVlozit.Index = 4;
			this.menuVlozit.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.menuVlozit.Text = "Vložit";
			this.menuVlozit.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 5;
			this.menuItem2.Text = "-";
			// 
			// menuPridatRadek
			// 
			this.menuPridatRadek.Index = 6;
			this.menuPridatRadek.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
			this.menuPridatRadek.Text = "Vložit prázdný řádek";
			this.menuPridatRadek.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuSmazatRadek
			// 
			this.menuSmazatRadek.Index = 7;
			this.menuSmazatRadek.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			this.menuSmazatRadek.Text = "Smazat záznam";
			this.menuSmazatRadek.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuJizdaZpet
			// 
			this.menuJizdaZpet.Index = 8;
			this.menuJizdaZpet.Shortcut = System.Windows.Forms.Shortcut.CtrlJ;
			this.menuJizdaZpet.Text = "Vložit zpáteční jízdu";
			this.menuJizdaZpet.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuObratitTrasu
			// 
			this.menuObratitTrasu.Index = 9;
			this.menuObratitTrasu.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.menuObratitTrasu.Text = "Obrátit směr trasy";
			this.menuObratitTrasu.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuVlozitTrasu
			// 
			this.menuVlozitTrasu.Index = 10;
			this.menuVlozitTrasu.Text = "Vložit vybranou obvyklou trasu";
			this.menuVlozitTrasu.Click += new System.EventHandler(this.menuAkce_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 11;
			this.menuItem5.Text = "-";
			// 
			// menuTiskKJ
			// 
			this.menuTiskKJ.Index = 12;
			this.menuTiskKJ.Text = "&Tisk knihy jízd...";
			this.menuTiskKJ.Click += new System.EventHandler(this.menuTiskKJ_Click);
			// 
			// menuTiskPrazdneKJ
			// 
			this.menuTiskPrazdneKJ.Index = 13;
			this.menuTiskPrazdneKJ.Text = "Tisk &prázdné knihy jízd...";
			this.menuTiskPrazdneKJ.Click += new System.EventHandler(this.menuTiskKJ_Click);
			// 
			// menuSestavyKJ
			// 
			this.menuSestavyKJ.Index = 14;
			this.menuSestavyKJ.Text = "&Sestavy knihy jízd...";
			this.menuSestavyKJ.Click += new System.EventHandler(this.menuSestavyKJ_Click);
			// 
			// menuReporty
			// 
			this.menuReporty.Index = 15;
			this.menuReporty.Text = "Přehled &ujetých km za rok";
			this.menuReporty.Click += new System.EventHandler(this.menuReporty_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 16;
			this.menuItem6.Text = "-";
			// 
			// menuNahledCCS
			// 
			this.menuNahledCCS.Index = 17;
			this.menuNahledCCS.Text = "&Náhled souboru CCS...";
			this.menuNahledCCS.Click += new System.EventHandler(this.menuImportCCS_Click);
			// 
			// menuImportCCS
			// 
			this.menuImportCCS.Index = 18;
			this.menuImportCCS.Text = "&Import nákupů PHM (CCS)...";
			this.menuImportCCS.Click += new System.EventHandler(this.menuImportCCS_Click);
			// 
			// menuImportGPS
			// 
			this.menuImportGPS.Index = 19;
			this.menuImportGPS.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuImportFleetware,
				this.menuImportJineGPS});
			this.menuImportGPS.Text = "Import &GPS dat";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 20;
			this.menuItem7.Text = "-";
			// 
			// menuSilnicniDan
			// 
			this.menuSilnicniDan.Index = 21;
			this.menuSilnicniDan.Text = "Silniční &daň...";
			this.menuSilnicniDan.Click += new System.EventHandler(this.menuSilnicniDan_Click);
			// 
			// menuVzorDane
			// 
			this.menuVzorDane.Index = 22;
			this.menuVzorDane.Text = "&Vzor přiznání k silniční dani...";
			this.menuVzorDane.Click += new System.EventHandler(this.menuSilnicniDan_Click);
			// 
			// menuImportFleetware
			// 
			this.menuImportFleetware.Index = 0;
			this.menuImportFleetware.Text = "&FLEETEWARE...";
			this.menuImportFleetware.Click += new System.EventHandler(this.menuImportGPS_Click);
			// 
			// menuImportJineGPS
			// 
			this.menuImportJineGPS.Index = 1;
			this.menuImportJineGPS.Text = "&Jiné zařízení...";
			this.menuImportJineGPS.Click += new System.EventHandler(this.menuImportGPS_Click);
			// 
			// menuPrikazy
			// 
			this.menuPrikazy.Enabled = false;
			this.menuPrikazy.Index = 2;
			this.menuPrikazy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuZobrazitCP,
				this.menuItem3,
				this.menuNovyPrikaz,
				this.menuNovyZahranicni,
				this.menuOtevritPrikaz,
				this.menuVyuctovatPrikaz,
				this.menuTiskPrikazu,
				this.menuTiskPrikazuPracovnika,
				this.menuTiskPrazdnehoPrikazu,
				this.menuItem4,
				this.menuStravne,
				this.menuZeme});
			this.menuPrikazy.Text = "&Cestovní příkazy";
			// 
			// menuZobrazitCP
			// 
			this.menuZobrazitCP.Index = 0;
			this.menuZobrazitCP.Text = "&Zobrazit pracovníky a příkazy";
			this.menuZobrazitCP.Click += new System.EventHandler(this.menuZobrazitCP_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuNovyPrikaz
			// 
			this.menuNovyPrikaz.Index = 2;
			this.menuNovyPrikaz.Text = "&Nový tuzemský příkaz";
			this.menuNovyPrikaz.Click += new System.EventHandler(this.menuNovyPrikaz_Click);
			// 
			// menuNovyZahranicni
			// 
			this.menuNovyZahranicni.Index = 3;
			this.menuNovyZahranicni.Text = "Nový &zahraniční příkaz";
			this.menuNovyZahranicni.Click += new System.EventHandler(this.menuNovyPrikaz_Click);
			// 
			// menuOtevritPrikaz
			// 
			this.menuOtevritPrikaz.Index = 4;
			this.menuOtevritPrikaz.Text = "&Otevřít příkaz";
			this.menuOtevritPrikaz.Click += new System.EventHandler(this.menuOtevritPrikaz_Click);
			// 
			// menuVyuctovatPrikaz
			// 
			this.menuVyuctovatPrikaz.Index = 5;
			this.menuVyuctovatPrikaz.Text = "&Vyúčtovat příkaz";
			this.menuVyuctovatPrikaz.Click += new System.EventHandler(this.menuOtevritPrikaz_Click);
			// 
			// menuTiskPrikazu
			// 
			this.menuTiskPrikazu.Index = 6;
			this.menuTiskPrikazu.Text = "&Tisk příkazu...";
			this.menuTiskPrikazu.Click += new System.EventHandler(this.menuTiskPrikazu_Click);
			// 
			// menuTiskPrikazuPracovnika
			// 
			this.menuTiskPrikazuPracovnika.Index = 7;
			this.menuTiskPrikazuPracovnika.Text = "Tisk příkazů &pracovníka...";
			this.menuTiskPrikazuPracovnika.Click += new System.EventHandler(this.menuTiskPrikazu_Click);
			// 
			// menuTiskPrazdnehoPrikazu
			// 
			this.menuTiskPrazdnehoPrikazu.Index = 8;
			this.menuTiskPrazdnehoPrikazu.Text = "Tisk prázdného příka&zu...";
			this.menuTiskPrazdnehoPrikazu.Click += new System.EventHandler(this.menuTiskPrikazu_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 9;
			this.menuItem4.Text = "-";
			// 
			// menuStravne
			// 
			this.menuStravne.Index = 10;
			this.menuStravne.Text = "Sazby &stravného...";
			this.menuStravne.Click += new System.EventHandler(this.menuStravne_Click);
			// 
			// menuZeme
			// 
			this.menuZeme.Index = 11;
			this.menuZeme.Text = "Seznam &zemí...";
			this.menuZeme.Click += new System.EventHandler(this.menuZeme_Click);
			// 
			// menuMapy
			// 
			this.menuMapy.Enabled = false;
			this.menuMapy.Index = 3;
			this.menuMapy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuZobrazitMapu,
				this.menuMapaKJ,
				this.menuMapaCP});
			this.menuMapy.Text = "&Mapy";
			// 
			// menuZobrazitMapu
			// 
			this.menuZobrazitMapu.Index = 0;
			this.menuZobrazitMapu.Text = "&Zobrazit mapu";
			this.menuZobrazitMapu.Click += new System.EventHandler(this.menuMapy_Click);
			// 
			// menuMapaKJ
			// 
			this.menuMapaKJ.Index = 1;
			this.menuMapaKJ.Text = "Trasa do &knihy jízd";
			this.menuMapaKJ.Click += new System.EventHandler(this.menuMapy_Click);
			// 
			// menuMapaCP
			// 
			this.menuMapaCP.Index = 2;
			this.menuMapaCP.Text = "Trasa do &cestovního příkazu";
			this.menuMapaCP.Click += new System.EventHandler(this.menuMapy_Click);
			// 
			// menuNapoveda
			// 
			this.menuNapoveda.Index = 4;
			this.menuNapoveda.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuAktualizace,
				this.menuRegistrace});
			this.menuNapoveda.Text = "&Nápověda";
			// 
			// menuAktualizace
			// 
			this.menuAktualizace.Index = 0;
			this.menuAktualizace.Text = "&Aktualizace...";
			this.menuAktualizace.Click += new System.EventHandler(this.menuAktualizace_Click);
			// 
			// menuRegistrace
			// 
			this.menuRegistrace.Index = 1;
			this.menuRegistrace.Text = "&Registrace...";
			this.menuRegistrace.Click += new System.EventHandler(this.menuRegistrace_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 551);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.statusLicence,
				this.statusUpozorneni,
				this.statusMesic,
				this.statusRok,
				this.statusCelkem,
				this.statusVerze});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(792, 22);
			this.statusBar.TabIndex = 0;
			// 
			// statusLicence
			// 
			this.statusLicence.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// statusVerze
			// 
			this.statusVerze.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			// 
			// statusUpozorneni
			// 
			this.statusUpozorneni.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			// 
			// statusMesic
			// 
			this.statusMesic.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			// 
			// statusRok
			// 
			this.statusRok.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			// 
			// statusCelkem
			// 
			this.statusCelkem.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			// 
			// panelKnihaJizd
			// 
			this.panelKnihaJizd.Controls.Add(this.lbTrasy);
			this.panelKnihaJizd.Controls.Add(this.labelTrasy);
			this.panelKnihaJizd.Controls.Add(this.cymeTix);
			this.panelKnihaJizd.Controls.Add(this.lbAuta);
			this.panelKnihaJizd.Controls.Add(this.labelAuto);
			this.panelKnihaJizd.Controls.Add(this.cmbFirma);
			this.panelKnihaJizd.Controls.Add(this.labelFirma);
			this.panelKnihaJizd.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelKnihaJizd.Location = new System.Drawing.Point(0, 0);
			this.panelKnihaJizd.Name = "panelKnihaJizd";
			this.panelKnihaJizd.Size = new System.Drawing.Size(244, 551);
			this.panelKnihaJizd.TabIndex = 1;
			this.panelKnihaJizd.Visible = false;
			// 
			// labelFirma
			// 
			this.labelFirma.Location = new System.Drawing.Point(4, 4);
			this.labelFirma.Name = "labelFirma";
			this.labelFirma.Size = new System.Drawing.Size(236, 16);
			this.labelFirma.TabIndex = 0;
			this.labelFirma.Text = "Firma :";
			// 
			// cmbFirma
			// 
			this.cmbFirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFirma.Location = new System.Drawing.Point(4, 20);
			this.cmbFirma.Name = "cmbFirma";
			this.cmbFirma.Size = new System.Drawing.Size(236, 21);
			this.cmbFirma.TabIndex = 1;
			this.cmbFirma.SelectedIndexChanged += new System.EventHandler(this.cmbFirma_SelectedIndexChanged);
			// 
			// labelAuto
			// 
			this.labelAuto.Location = new System.Drawing.Point(4, 48);
			this.labelAuto.Name = "labelAuto";
			this.labelAuto.Size = new System.Drawing.Size(236, 16);
			this.labelAuto.TabIndex = 2;
			this.labelAuto.Text = "Auto :";
			// 
			// lbAuta
			// 
			this.lbAuta.Location = new System.Drawing.Point(4, 64);
			this.lbAuta.Name = "lbAuta";
			this.lbAuta.Size = new System.Drawing.Size(236, 108);
			this.lbAuta.TabIndex = 3;
			this.lbAuta.SelectedIndexChanged += new System.EventHandler(this.lbAuta_SelectedIndexChanged);
			// 
			// cymeTix
			// 
			this.cymeTix.Location = new System.Drawing.Point(4, 180);
			this.cymeTix.Name = "cymeTix";
			this.cymeTix.Size = new System.Drawing.Size(236, 134);
			this.cymeTix.TabIndex = 4;
			this.cymeTix.ZmenaVybranehoRoku += new System.EventHandler(this.cymeTix_Zmena);
			this.cymeTix.ZmenaVybranehoMesice += new System.EventHandler(this.cymeTix_Zmena);
			// 
			// labelTrasy
			// 
			this.labelTrasy.Location = new System.Drawing.Point(4, 320);
			this.labelTrasy.Name = "labelTrasy";
			this.labelTrasy.Size = new System.Drawing.Size(236, 16);
			this.labelTrasy.TabIndex = 5;
			this.labelTrasy.Text = "Obvyklé trasy (dvojklik vloží trasu) :";
			// 
			// lbTrasy
			// 
			this.lbTrasy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.lbTrasy.Location = new System.Drawing.Point(4, 336);
			this.lbTrasy.Name = "lbTrasy";
			this.lbTrasy.Size = new System.Drawing.Size(236, 212);
			this.lbTrasy.TabIndex = 6;
			this.lbTrasy.DoubleClick += new System.EventHandler(this.menuAkce_Click);
			// 
			// panelPrikazy
			// 
			this.panelPrikazy.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelPrikazy.Location = new System.Drawing.Point(0, 0);
			this.panelPrikazy.Name = "panelPrikazy";
			this.panelPrikazy.Size = new System.Drawing.Size(250, 551);
			this.panelPrikazy.TabIndex = 2;
			this.panelPrikazy.Visible = false;
			// 
			// lvPrikazy
			// 
			this.lvPrikazy.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colCislo,
				this.colDatum,
				this.colCesta,
				this.colUcel,
				this.colStav});
			this.lvPrikazy.Dock = System.Windows.Forms.DockStyle.Top;
			this.lvPrikazy.FullRowSelect = true;
			this.lvPrikazy.HideSelection = false;
			this.lvPrikazy.Location = new System.Drawing.Point(250, 0);
			this.lvPrikazy.MultiSelect = false;
			this.lvPrikazy.Name = "lvPrikazy";
			this.lvPrikazy.Size = new System.Drawing.Size(542, 160);
			this.lvPrikazy.TabIndex = 3;
			this.lvPrikazy.View = System.Windows.Forms.View.Details;
			this.lvPrikazy.Visible = false;
			this.lvPrikazy.DoubleClick += new System.EventHandler(this.menuOtevritPrikaz_Click);
			// 
			// colCislo
			// 
			this.colCislo.Text = "Číslo";
			this.colCislo.Width = 50;
			// 
			// colDatum
			// 
			this.colDatum.Text = "Datum";
			this.colDatum.Width = 80;
			// 
			// colCesta
			// 
			this.colCesta.Text = "Cesta";
			this.colCesta.Width = 260;
			// 
			// colUcel
			// 
			this.colUcel.Text = "Účel";
			this.colUcel.Width = 150;
			// 
			// colStav
			// 
			this.colStav.Text = "Stav";
			this.colStav.Width = 90;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.lvPrikazy);
			this.Controls.Add(this.panelPrikazy);
			this.Controls.Add(this.panelKnihaJizd);
			this.Controls.Add(this.statusBar);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Kniha jízd a cestovní příkazy";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusLicence)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusVerze)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusUpozorneni)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusMesic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusRok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusCelkem)).EndInit();
			this.panelKnihaJizd.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its dialogs and clipboard.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			string user, organization, number;
			// A missing or empty registry number arrives here as "TRIAL".
			NactiLicenci(out user, out organization, out number);

			_limity = new Limity();
			if (!_limity.SetUp(user, organization, number))
			{
				MessageBox.Show("Chybí soubor nastavení aplikace.", "Chyba");
				// closed after Load, since a form closed inside its own Load is shown again
				BeginInvoke(new MethodInvoker(Close));
				return;
			}
			// a number counts only once Verify has stored its second part; until then it is TRIAL
			if (!number.Equals("TRIAL") && _limity.Number2.Equals(""))
			{
				_limity = new Limity();
				_limity.SetUp(user, organization, "TRIAL");
			}
			// The Enabled flags start as the licence flags and are what the menus below are set
			// from.
			_limity.JizdyEnabled = _limity.Jizdy;
			_limity.PrikazyEnabled = _limity.Prikazy;

			// Modal, so the start checks finish before the database is tested.
			new frmInicializace().ShowDialog(this);
			if (!OverDatabazi())
			{
				// Deferred like the close above, for the same reason.
				BeginInvoke(new MethodInvoker(Close));
				return;
			}

			NaplnPripojeni();
			menuKnihaJizd.Enabled = _limity.JizdyEnabled;
			menuPrikazy.Enabled = _limity.PrikazyEnabled;
			menuNovyZahranicni.Enabled = _limity.ZahranicniCP;
			// The licence alone is not enough; with MapMissing set the Mapy menu stays disabled.
			menuMapy.Enabled = _limity.Mapy && !_limity.MapMissing;
			statusLicence.Text = "Kniha jízd: " + _limity.JizdyText + ", cestovní příkazy: " + _limity.PrikazyText;
			statusVerze.Text = "Verze " + _appVersion;
		}

		/// <summary>
		/// The licence the user entered, kept in the registry beside the proxy settings; without
		/// one the program runs as TRIAL.
		/// </summary>
		private static void NactiLicenci(out string user, out string organization, out string number)
		{
			// Defaults come first, so every out parameter is set even when a key below cannot be
			// opened.
			user = "";
			organization = "";
			number = "TRIAL";

			QuickRegistry reg = new QuickRegistry();
			// Each key is opened inside the previous one; if any level fails, the defaults stay.
			// For example, with the key present but Number empty, user and organization are read
			// and number stays "TRIAL".
			if (reg.OpenKey("HKEY_CURRENT_USER","Software",false))
				if (reg.OpenKeyFromCurrentKey("Selnenia",false))
					if (reg.OpenKeyFromCurrentKey("Firemni doprava",false))
					{
						if (reg.GetValue("User") != null) user = reg.GetValue("User").ToString();
						if (reg.GetValue("Organization") != null) organization = reg.GetValue("Organization").ToString();
						if (reg.GetValue("Number") != null && reg.GetValue("Number").ToString() != "") number = reg.GetValue("Number").ToString();
					}
		}

		/// <summary>
		/// Checks the default connection, the tables and the upgrade scripts; while that fails it
		/// says why and lets the user connect to another database. False when the user gives up.
		/// </summary>
		private bool OverDatabazi()
		{
			DatabaseManager manager = new DatabaseManager();
			// The loop repeats as long as TestConnection returns true, each time showing LastError
			// and asking for a new connection with the same manager instance; it ends with true
			// once TestConnection returns false.
			while (manager.TestConnection())
			{
				MessageBox.Show(manager.LastError, "Databáze", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (!NovePripojeni(manager))
				{
					// The only way out with false: the user cancelled the connection dialog.
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Asks for a server and database; the connection becomes the default and is saved.
		/// </summary>
		private bool NovePripojeni(DatabaseManager manager)
		{
			string[] pripojeni = new SQLUtility.DatabaseConnect().ShowForm();
			// An empty first element means the dialog gave no server, and nothing is added or
			// saved.
			if (pripojeni[0].Equals(string.Empty))
			{
				return false;
			}
			// The first element is the server, the second the database.
			manager.AddConnection(pripojeni[0], pripojeni[1]);
			manager.SaveConfigFile();
			return true;
		}

		private void menuPripojeni_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog skips the check through short-circuit and only refreshes the
			// list; an added connection that fails and is then given up closes the window.
			if (NovePripojeni(new DatabaseManager()) && !OverDatabazi())
			{
				Close();
				return;
			}
			NaplnPripojeni();
		}

		/// <summary>
		/// Lists the saved connections, the one in use checked, and under "Odebrat" the others.
		/// </summary>
		private void NaplnPripojeni()
		{
			DatabaseManager manager = new DatabaseManager();
			// The submenu is rebuilt from scratch on every call, so items are cleared first or
			// they would repeat.
			menuUlozenaPripojeni.MenuItems.Clear();
			Object[] nazvy = manager.ConnectionArray();
			MenuItem odebrat = new MenuItem("&Odebrat připojení");
			for (int i = 0; i < nazvy.Length; i++)
			{
				MenuItem item = new MenuItem(nazvy[i].ToString(), new System.EventHandler(this.menuPripojeniPrepnout_Click));
				// The connection at manager.Position is the one checked.
				item.Checked = i == manager.Position;
				menuUlozenaPripojeni.MenuItems.Add(item);
				// Only unchecked connections can be removed, so the one in use never appears under
				// Odebrat.
				if (!item.Checked)
				{
					odebrat.MenuItems.Add(nazvy[i].ToString(), new System.EventHandler(this.menuPripojeniOdebrat_Click));
				}
			}
			menuUlozenaPripojeni.MenuItems.Add("-");
			// With a single saved connection nothing is removable and Odebrat is shown disabled.
			odebrat.Enabled = odebrat.MenuItems.Count > 0;
			menuUlozenaPripojeni.MenuItems.Add(odebrat);
		}

		/// <summary>
		/// The picked connection becomes the default one and is checked as at the start.
		/// </summary>
		private void menuPripojeniPrepnout_Click(object sender, System.EventArgs e)
		{
			DatabaseManager manager = new DatabaseManager();
			// The menu item text is the connection name, made the default before the config is
			// saved.
			Execution.Sql.DefaultConnectionName = ((MenuItem)sender).Text;
			manager.SaveConfigFile();
			// The new default goes through the same check as at start; giving up there closes the
			// window.
			if (!OverDatabazi())
			{
				Close();
				return;
			}
			NaplnPripojeni();
		}

		/// <summary>
		/// Removes a saved connection other than the one in use.
		/// </summary>
		private void menuPripojeniOdebrat_Click(object sender, System.EventArgs e)
		{
			DatabaseManager manager = new DatabaseManager();
			// The config is saved only when the removal succeeded, but the list is rebuilt either
			// way.
			if (manager.RemoveConnection(((MenuItem)sender).Text))
			{
				manager.SaveConfigFile();
			}
			NaplnPripojeni();
		}

		private void menuZaloha_Click(object sender, System.EventArgs e)
		{
			using (ZalohaDatabaze zaloha = new ZalohaDatabaze())
			{
				zaloha.ShowDialog(this);
			}
		}

		private void menuFirmy_Click(object sender, System.EventArgs e)
		{
			using (SeznamFirmy firmy = new SeznamFirmy(0))
			{
				firmy.ShowDialog(this);
			}
			// Companies are refilled only while _jizdy is set, since the edited lists change what
			// it shows.
			if (_jizdy != null) NaplnFirmy();
		}

		private void menuAuta_Click(object sender, System.EventArgs e)
		{
			using (SeznamAuta auta = new SeznamAuta(0))
			{
				auta.ShowDialog(this);
			}
			// Same refill as after the companies list.
			if (_jizdy != null) NaplnFirmy();
		}

		private void menuPrevodMdb_Click(object sender, System.EventArgs e)
		{
			// Unlike the other dialogs here, this one is not wrapped in using.
			new PrevodMdb().ShowDialog(this);
		}

		private void menuAktualizace_Click(object sender, System.EventArgs e)
		{
			using (SOLNOVO.UpdateApp.UpdateApp aktualizace = new SOLNOVO.UpdateApp.UpdateApp())
			{
				aktualizace.ShowDialog(this);
			}
		}

		private void menuRegistrace_Click(object sender, System.EventArgs e)
		{
			using (Registrace registrace = new Registrace())
			{
				registrace.ShowDialog(this);
			}
		}

		private void menuKonec_Click(object sender, System.EventArgs e)
		{
			// Closing the main window ends Application.Run in Main.
			Close();
		}
	}
}
