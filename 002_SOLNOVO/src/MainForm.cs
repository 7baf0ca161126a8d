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

		public static Limity _limity;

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
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel statusLicence;
		private System.Windows.Forms.StatusBarPanel statusVerze;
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
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusLicence = new System.Windows.Forms.StatusBarPanel();
			this.statusVerze = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.statusLicence)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusVerze)).BeginInit();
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
			this.menuKnihaJizd.Text = "&Kniha jízd";
			// 
			// menuPrikazy
			// 
			this.menuPrikazy.Enabled = false;
			this.menuPrikazy.Index = 2;
			this.menuPrikazy.Text = "&Cestovní příkazy";
			// 
			// menuMapy
			// 
			this.menuMapy.Enabled = false;
			this.menuMapy.Index = 3;
			this.menuMapy.Text = "&Mapy";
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
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 573);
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
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			string user, organization, number;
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
			_limity.JizdyEnabled = _limity.Jizdy;
			_limity.PrikazyEnabled = _limity.Prikazy;

			new frmInicializace().ShowDialog(this);
			if (!OverDatabazi())
			{
				BeginInvoke(new MethodInvoker(Close));
				return;
			}

			NaplnPripojeni();
			menuKnihaJizd.Enabled = _limity.JizdyEnabled;
			menuPrikazy.Enabled = _limity.PrikazyEnabled;
			menuMapy.Enabled = _limity.Mapy;
			statusLicence.Text = "Kniha jízd: " + _limity.JizdyText + ", cestovní příkazy: " + _limity.PrikazyText;
			statusVerze.Text = "Verze " + _appVersion;
		}

		/// <summary>
		/// The licence the user entered, kept in the registry beside the proxy settings; without
		/// one the program runs as TRIAL.
		/// </summary>
		private static void NactiLicenci(out string user, out string organization, out string number)
		{
			user = "";
			organization = "";
			number = "TRIAL";

			QuickRegistry reg = new QuickRegistry();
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
			while (manager.TestConnection())
			{
				MessageBox.Show(manager.LastError, "Databáze", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (!NovePripojeni(manager))
				{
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
			if (pripojeni[0].Equals(string.Empty))
			{
				return false;
			}
			manager.AddConnection(pripojeni[0], pripojeni[1]);
			manager.SaveConfigFile();
			return true;
		}

		private void menuPripojeni_Click(object sender, System.EventArgs e)
		{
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
			menuUlozenaPripojeni.MenuItems.Clear();
			Object[] nazvy = manager.ConnectionArray();
			MenuItem odebrat = new MenuItem("&Odebrat připojení");
			for (int i = 0; i < nazvy.Length; i++)
			{
				MenuItem item = new MenuItem(nazvy[i].ToString(), new System.EventHandler(this.menuPripojeniPrepnout_Click));
				item.Checked = i == manager.Position;
				menuUlozenaPripojeni.MenuItems.Add(item);
				if (!item.Checked)
				{
					odebrat.MenuItems.Add(nazvy[i].ToString(), new System.EventHandler(this.menuPripojeniOdebrat_Click));
				}
			}
			menuUlozenaPripojeni.MenuItems.Add("-");
			odebrat.Enabled = odebrat.MenuItems.Count > 0;
			menuUlozenaPripojeni.MenuItems.Add(odebrat);
		}

		/// <summary>
		/// The picked connection becomes the default one and is checked as at the start.
		/// </summary>
		private void menuPripojeniPrepnout_Click(object sender, System.EventArgs e)
		{
			DatabaseManager manager = new DatabaseManager();
			Execution.Sql.DefaultConnectionName = ((MenuItem)sender).Text;
			manager.SaveConfigFile();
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
		}

		private void menuAuta_Click(object sender, System.EventArgs e)
		{
			using (SeznamAuta auta = new SeznamAuta(0))
			{
				auta.ShowDialog(this);
			}
		}

		private void menuPrevodMdb_Click(object sender, System.EventArgs e)
		{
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
			Close();
		}
	}
}
