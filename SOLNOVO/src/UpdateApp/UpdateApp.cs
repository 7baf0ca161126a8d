/*
 * Checks a remote update file for a newer application version and keeps the HTTP proxy settings
 * used for that check. When the form loads, the proxy fields are filled from the current user's
 * registry, and the panel is enabled to match the proxy check box. The check button downloads a
 * line-based text file through the chosen proxy and reads marker lines until "##END". A matching
 * "#VER" ends the check early. Otherwise "#NFO" lines are shown and a "#LNK" or "#LN2" address
 * becomes the target of the link label. The save button writes the same registry values back, with
 * the password passed through CrpProvider20.Encrypt.
 */
namespace SOLNOVO.UpdateApp
{
	using System;
	using System.Xml;
	using System.Xml.XPath;
	using System.IO;
	using System.Net;
	using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data;
    using System.Drawing.Imaging;
    using System.Data.SqlClient;		
    using System.Xml.Serialization;
	using System.Text;
	using SOLNOVO.Utility;
	using XmlServer.Providers;
	using Microsoft.SqlServer.Management.Smo;


	public class UpdateApp : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabZjisteniAktualniVerze;
		private System.Windows.Forms.TabPage tabNastaveniProxyServeru;
		private FlatControls.FlatCheckBox chProxy;
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatTextBox txtAdresaProxy;
		private FlatControls.FlatTextBox txtUzivatelskeJmeno;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private FlatControls.FlatTextBox txtUzivatelskeHeslo;
		private System.Windows.Forms.Label label4;
		private FlatControls.FlatTextBox txtDomena;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panelProxy;
		private string _version = "VSNET1.1";
		/// <summary>
		/// Registry helper shared by GetProxyRegistry and SetProxyRegistry; both walk from
		/// HKEY_CURRENT_USER\Software into the same two subkeys, so key and value names must stay
		/// identical in both methods.
		/// </summary>
		private Registry.QuickRegistry reg = new Registry.QuickRegistry();
		private FlatControls.FlatButton cmdDostupnostAktualizaci;
		private FlatControls.FlatTextBox txtHTML;
		private System.Windows.Forms.NumericUpDown txtPort;
		private System.ComponentModel.Container components = null;
        private FlatControls.FlatButton cmdZavrit;
        private FlatControls.FlatButton flatButton1;
        private TabControl tabControl2;
        private TabPage tabPage1;
        private FlatControls.FlatTextBox flatTextBox1;
        private TabPage tabPage2;
        private Panel panel1;
        private NumericUpDown numericUpDown1;
        private Label label6;
        private FlatControls.FlatTextBox flatTextBox2;
        private Label label7;
        private FlatControls.FlatTextBox flatTextBox3;
        private FlatControls.FlatTextBox flatTextBox4;
        private Label label8;
        private Label label9;
        private Label label10;
        private FlatControls.FlatTextBox flatTextBox5;
        private FlatControls.FlatCheckBox flatCheckBox1;
		/// <summary>
		/// Version text taken from the last "#VER" line read; it is compared with verzeFIDO.
		/// </summary>
		private string updVerze;
		public bool msdeState = false;
        public string msdeName = System.Environment.MachineName.ToString() + "\\FIDO";
        private FlatControls.FlatButton ulozitNastaveniProxy;
		/// <summary>
		/// Compared by exact string equality after trimming, so "2.0" and "2.00" count as different
		/// versions.
		/// </summary>
		private string verzeFIDO = SOLNOVO.MainForm._appVersion;
        /// <summary>
        /// Overwritten from seller.xml during each check; its first character decides which link
        /// marker is used.
        /// </summary>
        private string fidoDodavatel = "valnerio";
        private LinkLabel linkAktualizace;
        private StatusBar stBar;
        private StatusBarPanel stPanel1;

		public UpdateApp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateApp));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabZjisteniAktualniVerze = new System.Windows.Forms.TabPage();
            this.txtHTML = new FlatControls.FlatTextBox();
            this.linkAktualizace = new System.Windows.Forms.LinkLabel();
            this.tabNastaveniProxyServeru = new System.Windows.Forms.TabPage();
            this.panelProxy = new System.Windows.Forms.Panel();
            this.txtPort = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUzivatelskeHeslo = new FlatControls.FlatTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAdresaProxy = new FlatControls.FlatTextBox();
            this.txtDomena = new FlatControls.FlatTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUzivatelskeJmeno = new FlatControls.FlatTextBox();
            this.chProxy = new FlatControls.FlatCheckBox();
            this.ulozitNastaveniProxy = new FlatControls.FlatButton();
            this.cmdDostupnostAktualizaci = new FlatControls.FlatButton();
            this.cmdZavrit = new FlatControls.FlatButton();
            this.flatButton1 = new FlatControls.FlatButton();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flatTextBox1 = new FlatControls.FlatTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.flatTextBox2 = new FlatControls.FlatTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.flatTextBox3 = new FlatControls.FlatTextBox();
            this.flatTextBox4 = new FlatControls.FlatTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.flatTextBox5 = new FlatControls.FlatTextBox();
            this.flatCheckBox1 = new FlatControls.FlatCheckBox();
            this.stBar = new System.Windows.Forms.StatusBar();
            this.stPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.tabControl1.SuspendLayout();
            this.tabZjisteniAktualniVerze.SuspendLayout();
            this.tabNastaveniProxyServeru.SuspendLayout();
            this.panelProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPanel1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabZjisteniAktualniVerze);
            this.tabControl1.Controls.Add(this.tabNastaveniProxyServeru);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(664, 320);
            this.tabControl1.TabIndex = 0;
            // 
            // tabZjisteniAktualniVerze
            // 
            this.tabZjisteniAktualniVerze.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabZjisteniAktualniVerze.Controls.Add(this.txtHTML);
            this.tabZjisteniAktualniVerze.Controls.Add(this.linkAktualizace);
            this.tabZjisteniAktualniVerze.Location = new System.Drawing.Point(4, 22);
            this.tabZjisteniAktualniVerze.Name = "tabZjisteniAktualniVerze";
            this.tabZjisteniAktualniVerze.Size = new System.Drawing.Size(656, 294);
            this.tabZjisteniAktualniVerze.TabIndex = 0;
            this.tabZjisteniAktualniVerze.Text = "Zjištění aktuální verze";
            // 
            // txtHTML
            // 
            this.txtHTML.AcceptsReturn = true;
            this.txtHTML.AcceptsTab = true;
            this.txtHTML.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHTML.Location = new System.Drawing.Point(0, 0);
            this.txtHTML.Multiline = true;
            this.txtHTML.Name = "txtHTML";
            this.txtHTML.ReadOnly = true;
            this.txtHTML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtHTML.Size = new System.Drawing.Size(650, 256);
            this.txtHTML.TabIndex = 0;
            this.txtHTML.Text = "";
            // 
            // linkAktualizace
            // 
            this.linkAktualizace.Enabled = false;
            this.linkAktualizace.Location = new System.Drawing.Point(448, 264);
            this.linkAktualizace.Name = "linkAktualizace";
            this.linkAktualizace.Size = new System.Drawing.Size(200, 23);
            this.linkAktualizace.TabIndex = 2;
            this.linkAktualizace.TabStop = true;
            this.linkAktualizace.Text = "Stránku s aktualizacemi naleznete zde";
            this.linkAktualizace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkAktualizace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAktualizace_LinkClicked);
            // 
            // tabNastaveniProxyServeru
            // 
            this.tabNastaveniProxyServeru.Controls.Add(this.panelProxy);
            this.tabNastaveniProxyServeru.Controls.Add(this.chProxy);
            this.tabNastaveniProxyServeru.Controls.Add(this.ulozitNastaveniProxy);
            this.tabNastaveniProxyServeru.Location = new System.Drawing.Point(4, 22);
            this.tabNastaveniProxyServeru.Name = "tabNastaveniProxyServeru";
            this.tabNastaveniProxyServeru.Size = new System.Drawing.Size(656, 294);
            this.tabNastaveniProxyServeru.TabIndex = 1;
            this.tabNastaveniProxyServeru.Text = "Nastavení proxy serveru";
            // 
            // panelProxy
            // 
            this.panelProxy.Controls.Add(this.txtPort);
            this.panelProxy.Controls.Add(this.label3);
            this.panelProxy.Controls.Add(this.txtUzivatelskeHeslo);
            this.panelProxy.Controls.Add(this.label5);
            this.panelProxy.Controls.Add(this.txtAdresaProxy);
            this.panelProxy.Controls.Add(this.txtDomena);
            this.panelProxy.Controls.Add(this.label4);
            this.panelProxy.Controls.Add(this.label2);
            this.panelProxy.Controls.Add(this.label1);
            this.panelProxy.Controls.Add(this.txtUzivatelskeJmeno);
            this.panelProxy.Location = new System.Drawing.Point(16, 40);
            this.panelProxy.Name = "panelProxy";
            this.panelProxy.Size = new System.Drawing.Size(472, 128);
            this.panelProxy.TabIndex = 3;
            // 
            // txtPort
            // 
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.InterceptArrowKeys = false;
            this.txtPort.Location = new System.Drawing.Point(312, 0);
            this.txtPort.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(80, 20);
            this.txtPort.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 23);
            this.label3.TabIndex = 1;
            this.label3.Text = "Uživatelské heslo :";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtUzivatelskeHeslo
            // 
            this.txtUzivatelskeHeslo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUzivatelskeHeslo.Location = new System.Drawing.Point(120, 48);
            this.txtUzivatelskeHeslo.Name = "txtUzivatelskeHeslo";
            this.txtUzivatelskeHeslo.PasswordChar = '*';
            this.txtUzivatelskeHeslo.Size = new System.Drawing.Size(144, 20);
            this.txtUzivatelskeHeslo.TabIndex = 2;
            this.txtUzivatelskeHeslo.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(272, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 23);
            this.label5.TabIndex = 1;
            this.label5.Text = "Port :";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtAdresaProxy
            // 
            this.txtAdresaProxy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAdresaProxy.Location = new System.Drawing.Point(120, 0);
            this.txtAdresaProxy.Name = "txtAdresaProxy";
            this.txtAdresaProxy.Size = new System.Drawing.Size(144, 20);
            this.txtAdresaProxy.TabIndex = 2;
            this.txtAdresaProxy.Text = "";
            // 
            // txtDomena
            // 
            this.txtDomena.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDomena.Location = new System.Drawing.Point(120, 72);
            this.txtDomena.Name = "txtDomena";
            this.txtDomena.Size = new System.Drawing.Size(144, 20);
            this.txtDomena.TabIndex = 2;
            this.txtDomena.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 23);
            this.label4.TabIndex = 1;
            this.label4.Text = "Doména :";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Uživatelské jméno :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Adresa proxy :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtUzivatelskeJmeno
            // 
            this.txtUzivatelskeJmeno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUzivatelskeJmeno.Location = new System.Drawing.Point(120, 24);
            this.txtUzivatelskeJmeno.Name = "txtUzivatelskeJmeno";
            this.txtUzivatelskeJmeno.Size = new System.Drawing.Size(144, 20);
            this.txtUzivatelskeJmeno.TabIndex = 2;
            this.txtUzivatelskeJmeno.Text = "";
            // 
            // chProxy
            // 
            this.chProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chProxy.Location = new System.Drawing.Point(16, 8);
            this.chProxy.Name = "chProxy";
            this.chProxy.Size = new System.Drawing.Size(96, 24);
            this.chProxy.TabIndex = 0;
            this.chProxy.Text = "Použit proxy";
            this.chProxy.CheckedChanged += new System.EventHandler(this.chProxy_CheckedChanged);
            // 
            // ulozitNastaveniProxy
            // 
            this.ulozitNastaveniProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ulozitNastaveniProxy.Location = new System.Drawing.Point(40, 176);
            this.ulozitNastaveniProxy.Name = "ulozitNastaveniProxy";
            this.ulozitNastaveniProxy.Size = new System.Drawing.Size(216, 23);
            this.ulozitNastaveniProxy.TabIndex = 1;
            this.ulozitNastaveniProxy.Text = "Uložit nastavení proxy serveru";
            this.ulozitNastaveniProxy.Click += new System.EventHandler(this.ulozitNastaveniProxy_Click);
            // 
            // cmdDostupnostAktualizaci
            // 
            this.cmdDostupnostAktualizaci.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdDostupnostAktualizaci.Location = new System.Drawing.Point(424, 336);
            this.cmdDostupnostAktualizaci.Name = "cmdDostupnostAktualizaci";
            this.cmdDostupnostAktualizaci.Size = new System.Drawing.Size(160, 23);
            this.cmdDostupnostAktualizaci.TabIndex = 1;
            this.cmdDostupnostAktualizaci.Text = "Zjistit dostupnost aktualizací";
            this.cmdDostupnostAktualizaci.Click += new System.EventHandler(this.cmdDostupnostAktualizaci_Click);
            // 
            // cmdZavrit
            // 
            this.cmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdZavrit.Location = new System.Drawing.Point(592, 336);
            this.cmdZavrit.Name = "cmdZavrit";
            this.cmdZavrit.Size = new System.Drawing.Size(72, 23);
            this.cmdZavrit.TabIndex = 1;
            this.cmdZavrit.Text = "Zavřít";
            this.cmdZavrit.Click += new System.EventHandler(this.cmdZavrit_Click);
            // 
            // flatButton1
            // 
            this.flatButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatButton1.Location = new System.Drawing.Point(592, 336);
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.Size = new System.Drawing.Size(72, 23);
            this.flatButton1.TabIndex = 1;
            this.flatButton1.Text = "Zavřít";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Location = new System.Drawing.Point(8, 8);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(504, 240);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.flatTextBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(496, 214);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Zjištění aktuální verze";
            // 
            // flatTextBox1
            // 
            this.flatTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flatTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatTextBox1.Location = new System.Drawing.Point(0, 0);
            this.flatTextBox1.Multiline = true;
            this.flatTextBox1.Name = "flatTextBox1";
            this.flatTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.flatTextBox1.Size = new System.Drawing.Size(494, 212);
            this.flatTextBox1.TabIndex = 0;
            this.flatTextBox1.Text = "";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.flatCheckBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(496, 214);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Nastavení proxy serveru";
            this.tabPage2.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.flatTextBox2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.flatTextBox3);
            this.panel1.Controls.Add(this.flatTextBox4);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.flatTextBox5);
            this.panel1.Location = new System.Drawing.Point(16, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(472, 152);
            this.panel1.TabIndex = 3;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown1.InterceptArrowKeys = false;
            this.numericUpDown1.Location = new System.Drawing.Point(312, 0);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown1.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 23);
            this.label6.TabIndex = 1;
            this.label6.Text = "Uživatelské heslo :";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // flatTextBox2
            // 
            this.flatTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flatTextBox2.Location = new System.Drawing.Point(120, 48);
            this.flatTextBox2.Name = "flatTextBox2";
            this.flatTextBox2.PasswordChar = '*';
            this.flatTextBox2.Size = new System.Drawing.Size(144, 20);
            this.flatTextBox2.TabIndex = 2;
            this.flatTextBox2.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(272, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 23);
            this.label7.TabIndex = 1;
            this.label7.Text = "Port :";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // flatTextBox3
            // 
            this.flatTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flatTextBox3.Location = new System.Drawing.Point(120, 0);
            this.flatTextBox3.Name = "flatTextBox3";
            this.flatTextBox3.Size = new System.Drawing.Size(144, 20);
            this.flatTextBox3.TabIndex = 2;
            this.flatTextBox3.Text = "";
            // 
            // flatTextBox4
            // 
            this.flatTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flatTextBox4.Location = new System.Drawing.Point(120, 72);
            this.flatTextBox4.Name = "flatTextBox4";
            this.flatTextBox4.Size = new System.Drawing.Size(144, 20);
            this.flatTextBox4.TabIndex = 2;
            this.flatTextBox4.Text = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 72);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(104, 23);
            this.label8.TabIndex = 1;
            this.label8.Text = "Doména :";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(104, 23);
            this.label9.TabIndex = 1;
            this.label9.Text = "Uživatelské jméno :";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 23);
            this.label10.TabIndex = 1;
            this.label10.Text = "Adresa proxy :";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // flatTextBox5
            // 
            this.flatTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flatTextBox5.Location = new System.Drawing.Point(120, 24);
            this.flatTextBox5.Name = "flatTextBox5";
            this.flatTextBox5.Size = new System.Drawing.Size(144, 20);
            this.flatTextBox5.TabIndex = 2;
            this.flatTextBox5.Text = "";
            // 
            // flatCheckBox1
            // 
            this.flatCheckBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatCheckBox1.Location = new System.Drawing.Point(16, 8);
            this.flatCheckBox1.Name = "flatCheckBox1";
            this.flatCheckBox1.Size = new System.Drawing.Size(96, 24);
            this.flatCheckBox1.TabIndex = 0;
            this.flatCheckBox1.Text = "Použit proxy";
            // 
            // stBar
            // 
            this.stBar.Location = new System.Drawing.Point(0, 361);
            this.stBar.Name = "stBar";
            this.stBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.stPanel1});
            this.stBar.ShowPanels = true;
            this.stBar.Size = new System.Drawing.Size(674, 22);
            this.stBar.SizingGrip = false;
            this.stBar.TabIndex = 3;
            // 
            // stPanel1
            // 
            this.stPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.stPanel1.Text = "Stav aktualizace";
            this.stPanel1.Width = 674;
            // 
            // UpdateApp
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(674, 383);
            this.Controls.Add(this.stBar);
            this.Controls.Add(this.cmdDostupnostAktualizaci);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdZavrit);
            this.Controls.Add(this.flatButton1);
            this.Controls.Add(this.tabControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateApp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zjištění aktuální verze aplikace";
            this.Load += new System.EventHandler(this.UpdateApp_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UpdateApp_KeyUp);
            this.tabControl1.ResumeLayout(false);
            this.tabZjisteniAktualniVerze.ResumeLayout(false);
            this.tabNastaveniProxyServeru.ResumeLayout(false);
            this.panelProxy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPanel1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void UpdateApp_Load(object sender, System.EventArgs e)
		{
			// Loading must run first. If the stored flag leaves chProxy unchecked, CheckedChanged
			// never fires, and without the next call the panel would keep its default Enabled
			// state of true.
			GetProxyRegistry();
			StavProxyNastaveni();
		}

		private void StavProxyNastaveni()
		{
            // Unchecking the box only disables the fields; their values stay and are still saved
            // by SetProxyRegistry.
            this.panelProxy.Enabled = this.chProxy.Checked;
		}
		private void chProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			StavProxyNastaveni();
		}

		private void cmdDostupnostAktualizaci_Click(object sender, System.EventArgs e)
		{
            // Clears the earlier result before the request. GetHTMLPage runs on the UI thread, so
            // the form blocks until a response arrives or the 120-second timeout ends.
            this.txtHTML.Text = "";
            this.stPanel1.Text = "Probíhá pokus o připojení k serveru s aktualizacemi....";
            
			GetHTMLPage("http://www.updates.example/appupdate/ver200/dostakt.fdu");
		}

        private void GetHTMLPage(string URL)
        {
            this.tabControl1.SelectedTab = this.tabZjisteniAktualniVerze;
            this.linkAktualizace.Enabled = false;
            // the link of an earlier check would overlap the one read now
            this.linkAktualizace.Links.Clear();

            this.txtHTML.Text = "";
            string PageContent = "";

            // The request is built before the proxy is chosen, so the proxy can be set on it.
            System.Net.WebRequest req = System.Net.WebRequest.Create(URL);

            if (this.chProxy.Checked)
            {
                // The port box allows values up to 999999; the address text and port are passed to
                // WebProxy as they are.
                System.Net.WebProxy proxyObject = new System.Net.WebProxy(this.txtAdresaProxy.Text, (int)this.txtPort.Value);

                // A domain is passed only when one is entered; otherwise the two-argument
                // credential is used.
                if (this.txtDomena.Text != "")
                {
                    proxyObject.Credentials = new System.Net.NetworkCredential(this.txtUzivatelskeJmeno.Text, this.txtUzivatelskeHeslo.Text, this.txtDomena.Text);
                }
                else
                {
                    proxyObject.Credentials = new System.Net.NetworkCredential(this.txtUzivatelskeJmeno.Text, this.txtUzivatelskeHeslo.Text);
                }
                req.Proxy = proxyObject;
            }
            else
            {
                // A WebProxy with no address sends the request directly, bypassing the system's
                // default proxy.
                System.Net.WebProxy proxyObject = new System.Net.WebProxy();
                req.Proxy = proxyObject;
            }

            req.Method = "GET";
            // 120000 ms, i.e. a two-minute limit for GetResponse.
            req.Timeout = 120000;

            try
            {
                System.Net.WebResponse result = req.GetResponse();
                this.stPanel1.Text = "Připojení k serveru bylo úspěšné....";
                // The file is decoded as Windows code page 1250, so its text must be saved in that
                // encoding.
                System.IO.StreamReader sr = new System.IO.StreamReader(result.GetResponseStream(), System.Text.Encoding.GetEncoding(1250));
                string Line = sr.ReadLine();

                // The end marker must match the whole line exactly. If the stream ends first, Line
                // becomes null, StartsWith throws, and the catch below reports a connection
                // failure.
                while (Line != "##END")
                {
                    if (Line.StartsWith("#VER"))
                    {
                        // Replace removes the marker and Trim removes spaces, e.g. "#VER 2.0 "
                        // becomes "2.0".
                        this.updVerze = Line.Replace("#VER", "").Trim();

                        this.stPanel1.Text = "Probíhá kontrola verzí....";

                        if (updVerze == verzeFIDO)
                        {
                            this.txtHTML.Text += "\r\n";
                            this.txtHTML.Text += "Aktuální verze aplikace Firemní doprava je ve verzi " + updVerze + ".\r\n\r\n";
                            this.txtHTML.Text += "Používáte aktuální verzi.";

                            this.stPanel1.Text = "Kontrola verzí úspěšně dokončena....";

                            sr.Close();
                            // On a match the method returns before the link is enabled, so the
                            // label stays disabled and only the up-to-date message is shown.
                            return;
                        }
                    }

                    // seller.xml is read again for every line. A missing file or missing
                    // /seller/firma node throws into the catch below.
                    XmlDocument _configDoc = Execution.Xml.Document("seller.xml");
                    this.fidoDodavatel = _configDoc.SelectSingleNode("/seller/firma").InnerText;

                    // A seller name starting with "A" takes "#LNK" lines, and one starting with
                    // "E" takes "#LN2". An empty name makes Substring throw, which also ends in
                    // the catch.
                    if (Line.StartsWith("#LNK") && this.fidoDodavatel.Substring(0, 1).Equals("A"))
                    {
                        string link = Line.Replace("#LNK", "").Trim();
                        // Each link spans the whole label text, from 0 to its length, so the
                        // entire label is clickable.
                        this.linkAktualizace.Links.Add(0, this.linkAktualizace.Text.Length, link);
                    }
                    if (Line.StartsWith("#LN2") && this.fidoDodavatel.Substring(0, 1).Equals("E"))
                    {
                        string link = Line.Replace("#LN2", "").Trim();
                        this.linkAktualizace.Links.Add(0, this.linkAktualizace.Text.Length, link);
                    }
                    if (Line.StartsWith("#NFO"))
                    {
                        string link = Line.Replace("#NFO", "").Trim();
                        // Every "#NFO" line is appended in file order, one per text line.
                        this.txtHTML.Text += link + "\r\n";
                    }

                    Line = sr.ReadLine();
                }

                this.stPanel1.Text = "Kontrola aktualizaci byla dokončena.";
                // The link is enabled only when "##END" is reached without a matching version.
                this.linkAktualizace.Enabled = true;
                sr.Close();
            }
            catch
            {
                // Any failure ends up here, whether from the network, a timeout, reading the file
                // or the seller lookup, and discards any partial text.
                this.txtHTML.Text = PageContent = "";
                this.linkAktualizace.Enabled = false;

                // The message only depends on whether a proxy is in use, not on the actual
                // exception.
                if (this.chProxy.Checked)
                {
                    MessageBox.Show("Zkontrolujte nastavení proxy serveru a opakujte pokus o zjištění dostupných aktualizací.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show("Došlo k chybě při pokusu kontaktovat aktualizační server.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                this.stPanel1.Text = "Připojení k serveru se z důvodu chyby nezdařilo....";
            }
        }

		private void GetProxyRegistry()
		{
			// Each level opens only if the one before it succeeded, so a missing key leaves the
			// fields at their designer defaults.
			if (reg.OpenKey("HKEY_CURRENT_USER", "Software", false))
			{
				if (reg.OpenKeyFromCurrentKey("Selnenia", false))
				{
					if (reg.OpenKeyFromCurrentKey("Firemni doprava", false))
					{
						if (reg.GetValue("ProxyAddress") != null)
						{
							this.txtAdresaProxy.Text = reg.GetValue("ProxyAddress").ToString();
						}
						
						if (reg.GetValue("ProxyPort") != null)
						{
                            // The port is stored as text by SetProxyRegistry and converted back to
                            // a decimal here.
                            this.txtPort.Value = Convert.ToDecimal(reg.GetValue("ProxyPort")); 
						}

						if (reg.GetValue("ProxyUserName") != null)
						{
							this.txtUzivatelskeJmeno.Text = Convert.ToString(reg.GetValue("ProxyUserName"));
						}

						if (reg.GetValue("ProxyUserPass") != null)
						{
							string uzivheslo = Convert.ToString(reg.GetValue("ProxyUserPass"));

                            try
                            {
                                // A stored password that fails to decrypt leaves the password
                                // field empty and asks the user to enter the proxy settings again.
                                this.txtUzivatelskeHeslo.Text = XmlServer.Providers.CrpProvider20.Decrypt(uzivheslo);
                            }
                            catch
                            {
                                MessageBox.Show("Musíte znovu provést nastavení proxy serveru!");
                            }
						}

						if (reg.GetValue("ProxyDomain") != null)
						{
						this.txtDomena.Text = Convert.ToString(reg.GetValue("ProxyDomain"));
						}

						if (reg.GetValue("ProxyUsed") != null)
						{
							// Only the text "0" means no proxy; any other stored value, e.g. "1"
							// or "yes", turns the proxy on.
							bool stavProxy = (Convert.ToString(reg.GetValue("ProxyUsed")) == "0" ? false : true);
                            this.chProxy.Checked = stavProxy;
						}
					}
				}
			}
		}

		private void cmdZavrit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void UpdateApp_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set on the form, so Escape closes it even when a child control has
			// focus.
			if(e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

        private void ulozitNastaveniProxy_Click(object sender, System.EventArgs e)
		{
			SetProxyRegistry();
			MessageBox.Show("Nastavení proxy serveru pro aplikaci Firemní doprava bylo uloženo.", "Uložení nastavení", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void SetProxyRegistry()
		{
			// Each failure is shown, but the method carries on with the remaining writes.
			if (!reg.OpenKey("HKEY_CURRENT_USER", "Software", true))
			{
				MessageBox.Show(reg.ErrorMessage);
			}
			if (!reg.CreateKey("Selnenia", true, true))
			{
				MessageBox.Show(reg.ErrorMessage);
			}

			reg.CreateKey("Firemni doprava", true, true);
			if (reg.Error)
			{
				MessageBox.Show(reg.ErrorMessage);
			}

            reg.SetValue("ProxyAddress", this.txtAdresaProxy.Text);
			if (reg.Error)
			{
				MessageBox.Show(reg.ErrorMessage);
			}

            reg.SetValue("ProxyPort", this.txtPort.Value.ToString());
			if (reg.Error)
			{
				MessageBox.Show(reg.ErrorMessage);
			}

            reg.SetValue("ProxyUserName", this.txtUzivatelskeJmeno.Text);
			if (reg.Error)
			{
				MessageBox.Show(reg.ErrorMessage);
			}

            // Only the encrypted form of the password reaches the registry; GetProxyRegistry
            // decrypts it again.
            string uzivjmena = XmlServer.Providers.CrpProvider20.Encrypt(this.txtUzivatelskeHeslo.Text);
			reg.SetValue("ProxyUserPass", uzivjmena);

			if (reg.Error)
			{
				MessageBox.Show(reg.ErrorMessage);
			}

            reg.SetValue("ProxyDomain", this.txtDomena.Text);
			if (reg.Error)
			{
				MessageBox.Show(reg.ErrorMessage);
			}

            // Stored as "0" or "1", which GetProxyRegistry reads back as false or true.
            string stavProxy = (this.chProxy.Checked == false ? "0" : "1");
			reg.SetValue("ProxyUsed", stavProxy);

			if (reg.Error)
			{
				MessageBox.Show(reg.ErrorMessage);
			}
		}

		private void linkAktualizace_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string target = e.Link.LinkData as string;

			if (target != null && target.StartsWith("http://www"))
			{
                SOLNOVO.Utility.NewProcess proces = new SOLNOVO.Utility.NewProcess();
                proces.OpenIExploreWithStartInfo(target, System.Diagnostics.ProcessWindowStyle.Maximized);
			}
		}
	}
}
