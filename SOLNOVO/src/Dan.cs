/*
 * Edits the road-tax returns of one company for one year and prints them. Dan_Load builds a
 * FormFiller from "form.dan.xml", binds grid1 to the return rows through a DataGridWrapper, passes
 * the year and an optional preselected company, and runs the first load. Check then reads the
 * priznani_count counts and sets which create buttons, tabs, groups and inputs are available.
 * Priznani creates R, O or D returns. The row buttons open DanRadek or call danradek_delete, then
 * reload radky and celkem. Both print buttons save first, fill a Hashtable of parameters for a
 * daReport.DaPrintDocument and show every sheet in the shared preview dialog, with templates
 * picked by _rok.
 */
namespace SOLNOVO {
    using System;
    using System.Xml.XPath;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using XmlServer.Providers;
    using FlatControls;
    using SG2005;

	/// <summary>
	/// Summary description for Dan.
	/// </summary>
	public class Dan : System.Windows.Forms.Form {
        /// <summary>
        /// 0 means no preselected company. Dan_Load passes the value to the filler only when it is
        /// above 0.
        /// </summary>
        private int _firma = 0;
        /// <summary>
        /// Stays null until Dan_Load runs. Save, Check and every handler that reads it depend on
        /// the Load event having fired first.
        /// </summary>
        private FormFiller _filler = null;
        /// <summary>
        /// The constructor always overwrites this initializer. The value picks the report
        /// templates, the grid layout, the code list and several field layouts.
        /// </summary>
        private int _rok = 2005;

        private SG2005.Grid grid1;
        /// <summary>
        /// Created in Dan_Load. Its Row property gives the grid row used by the change and delete
        /// buttons.
        /// </summary>
        private DataGridWrapper wrapper;
        private TabControl tabControl1;
        private TabPage tabZahlavi;
        private TabPage tabOddil2;
        private TabPage tabOddil3;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private FlatTextBox rc;
        private FlatTextBox dic;
        private FlatTextBox fu;
        private Label label3;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private FlatTextBox prijmeni;
        private FlatTextBox rodne;
        private FlatTextBox titul;
        private FlatTextBox jmeno;
        /// <summary>
        /// The list of returns created for the selected company and year. Check and
        /// buttonDelete_Click both treat its last item as the only editable one.
        /// </summary>
        private ListBox seznamPriznani;
        private Label label21;
        private FlatButton buttonClose;
        private FlatButton buttonRadne;
        private FlatButton buttonOpravne;
        private FlatButton buttonDodatecne;
        private FlatButton buttonDelete;
        private FlatButton buttonZalohy;
        private FlatButton buttonTiskI;
        private FlatButton buttonKod;
        private FlatTextBox ulice;
        private FlatTextBox stat;
        private FlatTextBox fax;
        private FlatTextBox smerovyKod;
        private FlatTextBox cisloUctu;
        private FlatTextBox telefon;
        private FlatTextBox psc;
        private FlatTextBox obec;
        private FlatTextBox dodatek;
        private FlatTextBox obchodniJmeno;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label35;
        private FlatButton butonTiskII;
        private DateTimeSlicker datum;
        private FlatTextBox poradce;
        private FlatTextBox sestavil;
        private FlatTextBox podavatel;
        private FlatTextBox preplaceno;
        private FlatTextBox doplatit;
        private FlatTextBox zaplaceno;
        private FlatTextBox povinnost;
        private DateTimeSlicker datumZjisteni;
        private FlatTextBox zaloha5;
        private FlatTextBox zaloha4;
        private FlatTextBox zaloha3;
        private FlatTextBox zaloha2;
        private FlatTextBox zaloha1;
        private FlatTextBox datum5;
        private FlatTextBox datum4;
        private FlatTextBox datum3;
        private FlatTextBox datum2;
        private FlatTextBox datum1;
        private FlatTextBox rozdil;
        private FlatTextBox vyslednaPovinnost;
        private FlatComboBox seznamFirem;
        private Label label36;
        private Label label37;
        private FlatTextBox celkem;
        private FlatTextBox vozidel;
        private FlatButton buttonAddRow;
        private FlatButton buttonDelRow;
        private FlatButton buttonChangeRow;
        private Label label38;
        /// <summary>
        /// Hidden. Check, the print handlers and the row dialogs read its text to tell the kinds of
        /// return apart.
        /// </summary>
        private FlatTextBox typ;
        /// <summary>
        /// Read-only, so its value changes only through buttonKod_Click. CheckKod reads it to
        /// decide whether kodDatum is shown.
        /// </summary>
        private FlatTextBox kod;
        private DateTimeSlicker kodDatum;
        /// <summary>
        /// Assigned in the constructor and reused for every sheet, so each print only sets a new
        /// Document on it.
        /// </summary>
        private PrintPreviewDialog printPreviewDialog1;
        private FlatTextBox posledniPovinnost;
        private Label lprilohy;
        private FlatTextBox prilohy;
        private FlatTextBox up;
        private Label label39;

        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only the company and year are stored here. The effects of the year on labels, grid
		/// layout and data are applied later in Dan_Load.
		/// </summary>
		public Dan(int firma, int rok) {
			_firma = firma;
            _rok = rok;
            // The preview dialog is created here rather than in InitializeComponent, and it is
            // reused for every sheet printed from this form.
            printPreviewDialog1 = new PrintPreviewDialog();
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components is null unless the designer added container components, hence the check.
			// With disposing false only the base class runs.
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dan));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabZahlavi = new System.Windows.Forms.TabPage();
            this.up = new FlatControls.FlatTextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.prilohy = new FlatControls.FlatTextBox();
            this.lprilohy = new System.Windows.Forms.Label();
            this.kodDatum = new FlatControls.DateTimeSlicker();
            this.kod = new FlatControls.FlatTextBox();
            this.typ = new FlatControls.FlatTextBox();
            this.buttonTiskI = new FlatControls.FlatButton();
            this.ulice = new FlatControls.FlatTextBox();
            this.stat = new FlatControls.FlatTextBox();
            this.fax = new FlatControls.FlatTextBox();
            this.smerovyKod = new FlatControls.FlatTextBox();
            this.cisloUctu = new FlatControls.FlatTextBox();
            this.telefon = new FlatControls.FlatTextBox();
            this.psc = new FlatControls.FlatTextBox();
            this.obec = new FlatControls.FlatTextBox();
            this.dodatek = new FlatControls.FlatTextBox();
            this.obchodniJmeno = new FlatControls.FlatTextBox();
            this.jmeno = new FlatControls.FlatTextBox();
            this.titul = new FlatControls.FlatTextBox();
            this.rodne = new FlatControls.FlatTextBox();
            this.prijmeni = new FlatControls.FlatTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonKod = new FlatControls.FlatButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.rc = new FlatControls.FlatTextBox();
            this.dic = new FlatControls.FlatTextBox();
            this.fu = new FlatControls.FlatTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabOddil2 = new System.Windows.Forms.TabPage();
            this.label38 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.celkem = new FlatControls.FlatTextBox();
            this.vozidel = new FlatControls.FlatTextBox();
            this.buttonAddRow = new FlatControls.FlatButton();
            this.buttonDelRow = new FlatControls.FlatButton();
            this.buttonChangeRow = new FlatControls.FlatButton();
            this.label37 = new System.Windows.Forms.Label();
            this.tabOddil3 = new System.Windows.Forms.TabPage();
            this.butonTiskII = new FlatControls.FlatButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.datum = new FlatControls.DateTimeSlicker();
            this.poradce = new FlatControls.FlatTextBox();
            this.sestavil = new FlatControls.FlatTextBox();
            this.podavatel = new FlatControls.FlatTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.zaloha5 = new FlatControls.FlatTextBox();
            this.zaloha4 = new FlatControls.FlatTextBox();
            this.zaloha3 = new FlatControls.FlatTextBox();
            this.zaloha2 = new FlatControls.FlatTextBox();
            this.zaloha1 = new FlatControls.FlatTextBox();
            this.datum5 = new FlatControls.FlatTextBox();
            this.datum4 = new FlatControls.FlatTextBox();
            this.datum3 = new FlatControls.FlatTextBox();
            this.datum2 = new FlatControls.FlatTextBox();
            this.datum1 = new FlatControls.FlatTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.preplaceno = new FlatControls.FlatTextBox();
            this.doplatit = new FlatControls.FlatTextBox();
            this.zaplaceno = new FlatControls.FlatTextBox();
            this.povinnost = new FlatControls.FlatTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.datumZjisteni = new FlatControls.DateTimeSlicker();
            this.rozdil = new FlatControls.FlatTextBox();
            this.posledniPovinnost = new FlatControls.FlatTextBox();
            this.vyslednaPovinnost = new FlatControls.FlatTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.seznamFirem = new FlatControls.FlatComboBox();
            this.buttonRadne = new FlatControls.FlatButton();
            this.buttonOpravne = new FlatControls.FlatButton();
            this.buttonDodatecne = new FlatControls.FlatButton();
            this.buttonDelete = new FlatControls.FlatButton();
            this.seznamPriznani = new System.Windows.Forms.ListBox();
            this.buttonZalohy = new FlatControls.FlatButton();
            this.buttonClose = new FlatControls.FlatButton();
            this.label21 = new System.Windows.Forms.Label();
            this.grid1 = new SG2005.Grid();
            this.tabControl1.SuspendLayout();
            this.tabZahlavi.SuspendLayout();
            this.tabOddil2.SuspendLayout();
            this.tabOddil3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabZahlavi);
            this.tabControl1.Controls.Add(this.tabOddil2);
            this.tabControl1.Controls.Add(this.tabOddil3);
            this.tabControl1.Location = new System.Drawing.Point(8, 104);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(744, 386);
            this.tabControl1.TabIndex = 0;
            // 
            // tabZahlavi
            // 
            this.tabZahlavi.Controls.Add(this.up);
            this.tabZahlavi.Controls.Add(this.label39);
            this.tabZahlavi.Controls.Add(this.prilohy);
            this.tabZahlavi.Controls.Add(this.lprilohy);
            this.tabZahlavi.Controls.Add(this.kodDatum);
            this.tabZahlavi.Controls.Add(this.kod);
            this.tabZahlavi.Controls.Add(this.typ);
            this.tabZahlavi.Controls.Add(this.buttonTiskI);
            this.tabZahlavi.Controls.Add(this.ulice);
            this.tabZahlavi.Controls.Add(this.stat);
            this.tabZahlavi.Controls.Add(this.fax);
            this.tabZahlavi.Controls.Add(this.smerovyKod);
            this.tabZahlavi.Controls.Add(this.cisloUctu);
            this.tabZahlavi.Controls.Add(this.telefon);
            this.tabZahlavi.Controls.Add(this.psc);
            this.tabZahlavi.Controls.Add(this.obec);
            this.tabZahlavi.Controls.Add(this.dodatek);
            this.tabZahlavi.Controls.Add(this.obchodniJmeno);
            this.tabZahlavi.Controls.Add(this.jmeno);
            this.tabZahlavi.Controls.Add(this.titul);
            this.tabZahlavi.Controls.Add(this.rodne);
            this.tabZahlavi.Controls.Add(this.prijmeni);
            this.tabZahlavi.Controls.Add(this.label20);
            this.tabZahlavi.Controls.Add(this.label19);
            this.tabZahlavi.Controls.Add(this.label18);
            this.tabZahlavi.Controls.Add(this.label17);
            this.tabZahlavi.Controls.Add(this.label16);
            this.tabZahlavi.Controls.Add(this.label15);
            this.tabZahlavi.Controls.Add(this.label14);
            this.tabZahlavi.Controls.Add(this.label13);
            this.tabZahlavi.Controls.Add(this.label12);
            this.tabZahlavi.Controls.Add(this.label11);
            this.tabZahlavi.Controls.Add(this.buttonKod);
            this.tabZahlavi.Controls.Add(this.label9);
            this.tabZahlavi.Controls.Add(this.label8);
            this.tabZahlavi.Controls.Add(this.label7);
            this.tabZahlavi.Controls.Add(this.label6);
            this.tabZahlavi.Controls.Add(this.rc);
            this.tabZahlavi.Controls.Add(this.dic);
            this.tabZahlavi.Controls.Add(this.fu);
            this.tabZahlavi.Controls.Add(this.label5);
            this.tabZahlavi.Controls.Add(this.label4);
            this.tabZahlavi.Controls.Add(this.label3);
            this.tabZahlavi.Controls.Add(this.label2);
            this.tabZahlavi.Location = new System.Drawing.Point(4, 22);
            this.tabZahlavi.Name = "tabZahlavi";
            this.tabZahlavi.Size = new System.Drawing.Size(736, 360);
            this.tabZahlavi.TabIndex = 0;
            this.tabZahlavi.Text = " Záhlaví a I. oddíl  ";
            // 
            // up
            // 
            this.up.BackColor = System.Drawing.Color.White;
            this.up.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.up.Location = new System.Drawing.Point(403, 20);
            this.up.Name = "up";
            this.up.Size = new System.Drawing.Size(317, 20);
            this.up.TabIndex = 5;
            this.up.Visible = false;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(403, 4);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(182, 16);
            this.label39.TabIndex = 43;
            this.label39.Text = "01a Územnímu pracovišti v, ve, pro";
            this.label39.Visible = false;
            // 
            // prilohy
            // 
            this.prilohy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.prilohy.Location = new System.Drawing.Point(680, 309);
            this.prilohy.Name = "prilohy";
            this.prilohy.Size = new System.Drawing.Size(40, 20);
            this.prilohy.TabIndex = 42;
            // 
            // lprilohy
            // 
            this.lprilohy.Location = new System.Drawing.Point(592, 312);
            this.lprilohy.Name = "lprilohy";
            this.lprilohy.Size = new System.Drawing.Size(88, 16);
            this.lprilohy.TabIndex = 41;
            this.lprilohy.Text = "05 Počet příloh";
            // 
            // kodDatum
            // 
            this.kodDatum.Checked = false;
            this.kodDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.kodDatum.Location = new System.Drawing.Point(448, 61);
            this.kodDatum.Name = "kodDatum";
            this.kodDatum.ShowCheckBox = true;
            this.kodDatum.Size = new System.Drawing.Size(96, 20);
            this.kodDatum.TabIndex = 40;
            this.kodDatum.Value = ((object)(resources.GetObject("kodDatum.Value")));
            // 
            // kod
            // 
            this.kod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.kod.Location = new System.Drawing.Point(384, 61);
            this.kod.Name = "kod";
            this.kod.ReadOnly = true;
            this.kod.Size = new System.Drawing.Size(32, 20);
            this.kod.TabIndex = 39;
            this.kod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // typ
            // 
            this.typ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.typ.Location = new System.Drawing.Point(544, 277);
            this.typ.Name = "typ";
            this.typ.Size = new System.Drawing.Size(24, 20);
            this.typ.TabIndex = 38;
            this.typ.Visible = false;
            // 
            // buttonTiskI
            // 
            this.buttonTiskI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTiskI.Location = new System.Drawing.Point(592, 333);
            this.buttonTiskI.Name = "buttonTiskI";
            this.buttonTiskI.Size = new System.Drawing.Size(128, 24);
            this.buttonTiskI.TabIndex = 37;
            this.buttonTiskI.Text = "Tisk záhlaví a I. oddílu";
            this.buttonTiskI.Click += new System.EventHandler(this.buttonTiskI_Click);
            // 
            // ulice
            // 
            this.ulice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ulice.Location = new System.Drawing.Point(16, 245);
            this.ulice.MaxLength = 35;
            this.ulice.Name = "ulice";
            this.ulice.Size = new System.Drawing.Size(504, 20);
            this.ulice.TabIndex = 36;
            // 
            // stat
            // 
            this.stat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stat.Location = new System.Drawing.Point(528, 245);
            this.stat.MaxLength = 15;
            this.stat.Name = "stat";
            this.stat.Size = new System.Drawing.Size(192, 20);
            this.stat.TabIndex = 35;
            // 
            // fax
            // 
            this.fax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fax.Location = new System.Drawing.Point(280, 285);
            this.fax.MaxLength = 17;
            this.fax.Name = "fax";
            this.fax.Size = new System.Drawing.Size(240, 20);
            this.fax.TabIndex = 34;
            // 
            // smerovyKod
            // 
            this.smerovyKod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.smerovyKod.Location = new System.Drawing.Point(280, 333);
            this.smerovyKod.MaxLength = 17;
            this.smerovyKod.Name = "smerovyKod";
            this.smerovyKod.Size = new System.Drawing.Size(240, 20);
            this.smerovyKod.TabIndex = 33;
            // 
            // cisloUctu
            // 
            this.cisloUctu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cisloUctu.Location = new System.Drawing.Point(16, 333);
            this.cisloUctu.MaxLength = 17;
            this.cisloUctu.Name = "cisloUctu";
            this.cisloUctu.Size = new System.Drawing.Size(256, 20);
            this.cisloUctu.TabIndex = 32;
            // 
            // telefon
            // 
            this.telefon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.telefon.Location = new System.Drawing.Point(16, 285);
            this.telefon.MaxLength = 17;
            this.telefon.Name = "telefon";
            this.telefon.Size = new System.Drawing.Size(256, 20);
            this.telefon.TabIndex = 31;
            // 
            // psc
            // 
            this.psc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.psc.Location = new System.Drawing.Point(648, 205);
            this.psc.MaxLength = 5;
            this.psc.Name = "psc";
            this.psc.Size = new System.Drawing.Size(72, 20);
            this.psc.TabIndex = 30;
            // 
            // obec
            // 
            this.obec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.obec.Location = new System.Drawing.Point(16, 205);
            this.obec.MaxLength = 29;
            this.obec.Name = "obec";
            this.obec.Size = new System.Drawing.Size(624, 20);
            this.obec.TabIndex = 29;
            // 
            // dodatek
            // 
            this.dodatek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dodatek.Location = new System.Drawing.Point(464, 147);
            this.dodatek.MaxLength = 11;
            this.dodatek.Name = "dodatek";
            this.dodatek.Size = new System.Drawing.Size(256, 20);
            this.dodatek.TabIndex = 28;
            // 
            // obchodniJmeno
            // 
            this.obchodniJmeno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.obchodniJmeno.Location = new System.Drawing.Point(16, 147);
            this.obchodniJmeno.MaxLength = 35;
            this.obchodniJmeno.Name = "obchodniJmeno";
            this.obchodniJmeno.Size = new System.Drawing.Size(440, 20);
            this.obchodniJmeno.TabIndex = 27;
            // 
            // jmeno
            // 
            this.jmeno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.jmeno.Location = new System.Drawing.Point(592, 104);
            this.jmeno.MaxLength = 17;
            this.jmeno.Name = "jmeno";
            this.jmeno.Size = new System.Drawing.Size(128, 20);
            this.jmeno.TabIndex = 26;
            // 
            // titul
            // 
            this.titul.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titul.Location = new System.Drawing.Point(464, 104);
            this.titul.MaxLength = 16;
            this.titul.Name = "titul";
            this.titul.Size = new System.Drawing.Size(120, 20);
            this.titul.TabIndex = 25;
            // 
            // rodne
            // 
            this.rodne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rodne.Location = new System.Drawing.Point(240, 104);
            this.rodne.MaxLength = 35;
            this.rodne.Name = "rodne";
            this.rodne.Size = new System.Drawing.Size(216, 20);
            this.rodne.TabIndex = 24;
            // 
            // prijmeni
            // 
            this.prijmeni.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.prijmeni.Location = new System.Drawing.Point(16, 104);
            this.prijmeni.MaxLength = 35;
            this.prijmeni.Name = "prijmeni";
            this.prijmeni.Size = new System.Drawing.Size(216, 20);
            this.prijmeni.TabIndex = 23;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(16, 317);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(336, 23);
            this.label20.TabIndex = 22;
            this.label20.Text = "14 Bankovní účty: číslo účtu / směrový kód peněžního ústavu";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(280, 269);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(100, 23);
            this.label19.TabIndex = 21;
            this.label19.Text = "f) fax";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(16, 269);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(128, 16);
            this.label18.TabIndex = 20;
            this.label18.Text = "e) telefon";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(528, 229);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 23);
            this.label17.TabIndex = 19;
            this.label17.Text = "d) stát";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(16, 229);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(264, 23);
            this.label16.TabIndex = 18;
            this.label16.Text = "c) ulice a č. orientační (část obce a č. popisné)";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(648, 189);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 16);
            this.label15.TabIndex = 17;
            this.label15.Text = "b) PSČ";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(16, 189);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 23);
            this.label14.TabIndex = 16;
            this.label14.Text = "a) obec";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(16, 173);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(288, 23);
            this.label13.TabIndex = 15;
            this.label13.Text = "13 Adresa místa pobytu fyzické osoby / sídla právnické osoby";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(464, 131);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(216, 23);
            this.label12.TabIndex = 14;
            this.label12.Text = "12 Dodatek obchodního jména";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(16, 131);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(208, 16);
            this.label11.TabIndex = 13;
            this.label11.Text = "11 Název právnické osoby";
            // 
            // buttonKod
            // 
            this.buttonKod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonKod.Location = new System.Drawing.Point(415, 61);
            this.buttonKod.Name = "buttonKod";
            this.buttonKod.Size = new System.Drawing.Size(24, 20);
            this.buttonKod.TabIndex = 12;
            this.buttonKod.Text = "...";
            this.buttonKod.Click += new System.EventHandler(this.buttonKod_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(592, 88);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 10;
            this.label9.Text = "10 Jméno(-a)";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(240, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 9;
            this.label8.Text = "08 Rodné příjmení";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(464, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 16);
            this.label7.TabIndex = 8;
            this.label7.Text = "09 Titul";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 16);
            this.label6.TabIndex = 7;
            this.label6.Text = "07 Příjmení";
            // 
            // rc
            // 
            this.rc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rc.Location = new System.Drawing.Point(192, 61);
            this.rc.MaxLength = 11;
            this.rc.Name = "rc";
            this.rc.Size = new System.Drawing.Size(168, 20);
            this.rc.TabIndex = 6;
            // 
            // dic
            // 
            this.dic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dic.Location = new System.Drawing.Point(16, 61);
            this.dic.MaxLength = 12;
            this.dic.Name = "dic";
            this.dic.Size = new System.Drawing.Size(168, 20);
            this.dic.TabIndex = 5;
            this.dic.Text = "CZ";
            // 
            // fu
            // 
            this.fu.BackColor = System.Drawing.Color.White;
            this.fu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fu.Location = new System.Drawing.Point(16, 20);
            this.fu.Name = "fu";
            this.fu.Size = new System.Drawing.Size(381, 20);
            this.fu.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(384, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(152, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "06 Kód rozlišení typu přiznání";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(192, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "03 Rodné číslo (identifikační číslo)";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "02 Daňové identifikační číslo";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(381, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "01 Finančnímu úřadu v, ve, pro";
            // 
            // tabOddil2
            // 
            this.tabOddil2.Controls.Add(this.label38);
            this.tabOddil2.Controls.Add(this.label36);
            this.tabOddil2.Controls.Add(this.celkem);
            this.tabOddil2.Controls.Add(this.vozidel);
            this.tabOddil2.Controls.Add(this.buttonAddRow);
            this.tabOddil2.Controls.Add(this.buttonDelRow);
            this.tabOddil2.Controls.Add(this.buttonChangeRow);
            this.tabOddil2.Controls.Add(this.label37);
            this.tabOddil2.Controls.Add(this.grid1);
            this.tabOddil2.Location = new System.Drawing.Point(4, 22);
            this.tabOddil2.Name = "tabOddil2";
            this.tabOddil2.Size = new System.Drawing.Size(736, 360);
            this.tabOddil2.TabIndex = 1;
            this.tabOddil2.Text = " II. oddíl ";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(424, 332);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(32, 16);
            this.label38.TabIndex = 7;
            this.label38.Text = "Kč";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(8, 332);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(80, 16);
            this.label36.TabIndex = 5;
            this.label36.Text = "Počet vozidel:";
            // 
            // celkem
            // 
            this.celkem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.celkem.Location = new System.Drawing.Point(320, 329);
            this.celkem.Name = "celkem";
            this.celkem.ReadOnly = true;
            this.celkem.Size = new System.Drawing.Size(100, 20);
            this.celkem.TabIndex = 4;
            this.celkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // vozidel
            // 
            this.vozidel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vozidel.Location = new System.Drawing.Point(88, 329);
            this.vozidel.Name = "vozidel";
            this.vozidel.ReadOnly = true;
            this.vozidel.Size = new System.Drawing.Size(56, 20);
            this.vozidel.TabIndex = 3;
            this.vozidel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddRow.Location = new System.Drawing.Point(493, 329);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(75, 23);
            this.buttonAddRow.TabIndex = 2;
            this.buttonAddRow.Text = "Přidat";
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // buttonDelRow
            // 
            this.buttonDelRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDelRow.Location = new System.Drawing.Point(653, 329);
            this.buttonDelRow.Name = "buttonDelRow";
            this.buttonDelRow.Size = new System.Drawing.Size(75, 23);
            this.buttonDelRow.TabIndex = 1;
            this.buttonDelRow.Text = "Odebrat";
            this.buttonDelRow.Click += new System.EventHandler(this.buttonDelRow_Click);
            // 
            // buttonChangeRow
            // 
            this.buttonChangeRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonChangeRow.Location = new System.Drawing.Point(573, 329);
            this.buttonChangeRow.Name = "buttonChangeRow";
            this.buttonChangeRow.Size = new System.Drawing.Size(75, 23);
            this.buttonChangeRow.TabIndex = 0;
            this.buttonChangeRow.Text = "Změnit";
            this.buttonChangeRow.Click += new System.EventHandler(this.buttonChangeRow_Click);
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(176, 332);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(144, 16);
            this.label37.TabIndex = 6;
            this.label37.Text = "Celková daňová povinnost:";
            // 
            // tabOddil3
            // 
            this.tabOddil3.Controls.Add(this.butonTiskII);
            this.tabOddil3.Controls.Add(this.groupBox4);
            this.tabOddil3.Controls.Add(this.groupBox3);
            this.tabOddil3.Controls.Add(this.groupBox1);
            this.tabOddil3.Controls.Add(this.groupBox2);
            this.tabOddil3.Location = new System.Drawing.Point(4, 22);
            this.tabOddil3.Name = "tabOddil3";
            this.tabOddil3.Size = new System.Drawing.Size(736, 360);
            this.tabOddil3.TabIndex = 2;
            this.tabOddil3.Text = " III. oddíl ";
            // 
            // butonTiskII
            // 
            this.butonTiskII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butonTiskII.Location = new System.Drawing.Point(592, 325);
            this.butonTiskII.Name = "butonTiskII";
            this.butonTiskII.Size = new System.Drawing.Size(128, 24);
            this.butonTiskII.TabIndex = 4;
            this.butonTiskII.Text = "Tisk II. a III. oddílu";
            this.butonTiskII.Click += new System.EventHandler(this.butonTiskII_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.datum);
            this.groupBox4.Controls.Add(this.poradce);
            this.groupBox4.Controls.Add(this.sestavil);
            this.groupBox4.Controls.Add(this.podavatel);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.label33);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Location = new System.Drawing.Point(320, 173);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(400, 144);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Závěrečné prohlášení";
            // 
            // datum
            // 
            this.datum.Checked = false;
            this.datum.Location = new System.Drawing.Point(200, 24);
            this.datum.Name = "datum";
            this.datum.ShowCheckBox = true;
            this.datum.Size = new System.Drawing.Size(176, 20);
            this.datum.TabIndex = 8;
            this.datum.Value = ((object)(resources.GetObject("datum.Value")));
            // 
            // poradce
            // 
            this.poradce.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.poradce.Location = new System.Drawing.Point(200, 96);
            this.poradce.Name = "poradce";
            this.poradce.Size = new System.Drawing.Size(176, 20);
            this.poradce.TabIndex = 7;
            // 
            // sestavil
            // 
            this.sestavil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sestavil.Location = new System.Drawing.Point(200, 72);
            this.sestavil.Name = "sestavil";
            this.sestavil.Size = new System.Drawing.Size(176, 20);
            this.sestavil.TabIndex = 6;
            // 
            // podavatel
            // 
            this.podavatel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.podavatel.Location = new System.Drawing.Point(200, 48);
            this.podavatel.Name = "podavatel";
            this.podavatel.Size = new System.Drawing.Size(176, 20);
            this.podavatel.TabIndex = 5;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(16, 96);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 16);
            this.label35.TabIndex = 3;
            this.label35.Text = "Evidenční číslo daňového poradce";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(16, 72);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(104, 24);
            this.label34.TabIndex = 2;
            this.label34.Text = "Sestavil";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(16, 48);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(100, 23);
            this.label33.TabIndex = 1;
            this.label33.Text = "Jméno a příjmení";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(16, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(100, 23);
            this.label32.TabIndex = 0;
            this.label32.Text = "Datum";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.zaloha5);
            this.groupBox3.Controls.Add(this.zaloha4);
            this.groupBox3.Controls.Add(this.zaloha3);
            this.groupBox3.Controls.Add(this.zaloha2);
            this.groupBox3.Controls.Add(this.zaloha1);
            this.groupBox3.Controls.Add(this.datum5);
            this.groupBox3.Controls.Add(this.datum4);
            this.groupBox3.Controls.Add(this.datum3);
            this.groupBox3.Controls.Add(this.datum2);
            this.groupBox3.Controls.Add(this.datum1);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Location = new System.Drawing.Point(16, 173);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(280, 176);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "33 Na zálohách zaplaceno poplatníkem";
            // 
            // zaloha5
            // 
            this.zaloha5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaloha5.Location = new System.Drawing.Point(120, 136);
            this.zaloha5.Name = "zaloha5";
            this.zaloha5.ReadOnly = true;
            this.zaloha5.Size = new System.Drawing.Size(136, 20);
            this.zaloha5.TabIndex = 11;
            this.zaloha5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // zaloha4
            // 
            this.zaloha4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaloha4.Location = new System.Drawing.Point(120, 112);
            this.zaloha4.Name = "zaloha4";
            this.zaloha4.ReadOnly = true;
            this.zaloha4.Size = new System.Drawing.Size(136, 20);
            this.zaloha4.TabIndex = 10;
            this.zaloha4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // zaloha3
            // 
            this.zaloha3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaloha3.Location = new System.Drawing.Point(120, 88);
            this.zaloha3.Name = "zaloha3";
            this.zaloha3.ReadOnly = true;
            this.zaloha3.Size = new System.Drawing.Size(136, 20);
            this.zaloha3.TabIndex = 9;
            this.zaloha3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // zaloha2
            // 
            this.zaloha2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaloha2.Location = new System.Drawing.Point(120, 64);
            this.zaloha2.Name = "zaloha2";
            this.zaloha2.ReadOnly = true;
            this.zaloha2.Size = new System.Drawing.Size(136, 20);
            this.zaloha2.TabIndex = 8;
            this.zaloha2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // zaloha1
            // 
            this.zaloha1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaloha1.Location = new System.Drawing.Point(120, 40);
            this.zaloha1.Name = "zaloha1";
            this.zaloha1.ReadOnly = true;
            this.zaloha1.Size = new System.Drawing.Size(136, 20);
            this.zaloha1.TabIndex = 7;
            this.zaloha1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // datum5
            // 
            this.datum5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.datum5.Location = new System.Drawing.Point(16, 136);
            this.datum5.Name = "datum5";
            this.datum5.ReadOnly = true;
            this.datum5.Size = new System.Drawing.Size(80, 20);
            this.datum5.TabIndex = 6;
            this.datum5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // datum4
            // 
            this.datum4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.datum4.Location = new System.Drawing.Point(16, 112);
            this.datum4.Name = "datum4";
            this.datum4.ReadOnly = true;
            this.datum4.Size = new System.Drawing.Size(80, 20);
            this.datum4.TabIndex = 5;
            this.datum4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // datum3
            // 
            this.datum3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.datum3.Location = new System.Drawing.Point(16, 88);
            this.datum3.Name = "datum3";
            this.datum3.ReadOnly = true;
            this.datum3.Size = new System.Drawing.Size(80, 20);
            this.datum3.TabIndex = 4;
            this.datum3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // datum2
            // 
            this.datum2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.datum2.Location = new System.Drawing.Point(16, 64);
            this.datum2.Name = "datum2";
            this.datum2.ReadOnly = true;
            this.datum2.Size = new System.Drawing.Size(80, 20);
            this.datum2.TabIndex = 3;
            this.datum2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // datum1
            // 
            this.datum1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.datum1.Location = new System.Drawing.Point(16, 40);
            this.datum1.Name = "datum1";
            this.datum1.ReadOnly = true;
            this.datum1.Size = new System.Drawing.Size(80, 20);
            this.datum1.TabIndex = 2;
            this.datum1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(172, 24);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(80, 16);
            this.label31.TabIndex = 1;
            this.label31.Text = "Kč";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(37, 24);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(48, 16);
            this.label30.TabIndex = 0;
            this.label30.Text = "Datum";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.preplaceno);
            this.groupBox1.Controls.Add(this.doplatit);
            this.groupBox1.Controls.Add(this.zaplaceno);
            this.groupBox1.Controls.Add(this.povinnost);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Location = new System.Drawing.Point(16, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(704, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "31 Vyúčtování daně silniční";
            // 
            // preplaceno
            // 
            this.preplaceno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.preplaceno.Location = new System.Drawing.Point(520, 40);
            this.preplaceno.Name = "preplaceno";
            this.preplaceno.ReadOnly = true;
            this.preplaceno.Size = new System.Drawing.Size(152, 20);
            this.preplaceno.TabIndex = 7;
            this.preplaceno.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // doplatit
            // 
            this.doplatit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doplatit.Location = new System.Drawing.Point(352, 40);
            this.doplatit.Name = "doplatit";
            this.doplatit.ReadOnly = true;
            this.doplatit.Size = new System.Drawing.Size(152, 20);
            this.doplatit.TabIndex = 6;
            this.doplatit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // zaplaceno
            // 
            this.zaplaceno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaplaceno.Location = new System.Drawing.Point(184, 40);
            this.zaplaceno.Name = "zaplaceno";
            this.zaplaceno.ReadOnly = true;
            this.zaplaceno.Size = new System.Drawing.Size(152, 20);
            this.zaplaceno.TabIndex = 5;
            this.zaplaceno.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // povinnost
            // 
            this.povinnost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.povinnost.Location = new System.Drawing.Point(16, 40);
            this.povinnost.Name = "povinnost";
            this.povinnost.ReadOnly = true;
            this.povinnost.Size = new System.Drawing.Size(152, 20);
            this.povinnost.TabIndex = 4;
            this.povinnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(568, 24);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(128, 16);
            this.label25.TabIndex = 3;
            this.label25.Text = "Přeplaceno";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(384, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(120, 16);
            this.label24.TabIndex = 2;
            this.label24.Text = "Zbývá doplatit";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(200, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(152, 16);
            this.label23.TabIndex = 1;
            this.label23.Text = "Na zálohách zaplaceno";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(24, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(160, 23);
            this.label22.TabIndex = 0;
            this.label22.Text = "Celková daňová povinnost";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.datumZjisteni);
            this.groupBox2.Controls.Add(this.rozdil);
            this.groupBox2.Controls.Add(this.posledniPovinnost);
            this.groupBox2.Controls.Add(this.vyslednaPovinnost);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Location = new System.Drawing.Point(16, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(704, 120);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "34 Dodatečné daňové přiznání";
            // 
            // datumZjisteni
            // 
            this.datumZjisteni.Checked = false;
            this.datumZjisteni.Location = new System.Drawing.Point(520, 88);
            this.datumZjisteni.Name = "datumZjisteni";
            this.datumZjisteni.ShowCheckBox = true;
            this.datumZjisteni.Size = new System.Drawing.Size(152, 20);
            this.datumZjisteni.TabIndex = 8;
            this.datumZjisteni.Value = ((object)(resources.GetObject("datumZjisteni.Value")));
            // 
            // rozdil
            // 
            this.rozdil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rozdil.Location = new System.Drawing.Point(464, 56);
            this.rozdil.Name = "rozdil";
            this.rozdil.ReadOnly = true;
            this.rozdil.Size = new System.Drawing.Size(208, 20);
            this.rozdil.TabIndex = 7;
            this.rozdil.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // posledniPovinnost
            // 
            this.posledniPovinnost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.posledniPovinnost.Location = new System.Drawing.Point(240, 56);
            this.posledniPovinnost.Name = "posledniPovinnost";
            this.posledniPovinnost.ReadOnly = true;
            this.posledniPovinnost.Size = new System.Drawing.Size(208, 20);
            this.posledniPovinnost.TabIndex = 5;
            this.posledniPovinnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // vyslednaPovinnost
            // 
            this.vyslednaPovinnost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vyslednaPovinnost.Location = new System.Drawing.Point(16, 56);
            this.vyslednaPovinnost.Name = "vyslednaPovinnost";
            this.vyslednaPovinnost.ReadOnly = true;
            this.vyslednaPovinnost.Size = new System.Drawing.Size(208, 20);
            this.vyslednaPovinnost.TabIndex = 4;
            this.vyslednaPovinnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(16, 88);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(400, 16);
            this.label29.TabIndex = 3;
            this.label29.Text = "32 Datum zjištění důvodů pro podání dodatečného daňového přiznání";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(544, 40);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(100, 16);
            this.label28.TabIndex = 2;
            this.label28.Text = "Rozdíl";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(256, 40);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(184, 23);
            this.label27.TabIndex = 1;
            this.label27.Text = "Poslední známá daňová povinnost";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(48, 24);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(152, 24);
            this.label26.TabIndex = 0;
            this.label26.Text = "Výsledná daňová povinnost včetně dodatečně přiznané";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 23);
            this.label10.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Firma:";
            // 
            // seznamFirem
            // 
            this.seznamFirem.AllowDrop = true;
            this.seznamFirem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.seznamFirem.Location = new System.Drawing.Point(80, 8);
            this.seznamFirem.Name = "seznamFirem";
            this.seznamFirem.Size = new System.Drawing.Size(200, 21);
            this.seznamFirem.TabIndex = 11;
            // 
            // buttonRadne
            // 
            this.buttonRadne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRadne.Location = new System.Drawing.Point(296, 8);
            this.buttonRadne.Name = "buttonRadne";
            this.buttonRadne.Size = new System.Drawing.Size(160, 24);
            this.buttonRadne.TabIndex = 3;
            this.buttonRadne.Text = "Vytvořit řádné přiznání";
            this.buttonRadne.Click += new System.EventHandler(this.buttonRadne_Click);
            // 
            // buttonOpravne
            // 
            this.buttonOpravne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOpravne.Location = new System.Drawing.Point(296, 39);
            this.buttonOpravne.Name = "buttonOpravne";
            this.buttonOpravne.Size = new System.Drawing.Size(160, 24);
            this.buttonOpravne.TabIndex = 4;
            this.buttonOpravne.Text = "Vytvořit opravné přiznání";
            this.buttonOpravne.Click += new System.EventHandler(this.buttonOpravne_Click);
            // 
            // buttonDodatecne
            // 
            this.buttonDodatecne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDodatecne.Location = new System.Drawing.Point(296, 70);
            this.buttonDodatecne.Name = "buttonDodatecne";
            this.buttonDodatecne.Size = new System.Drawing.Size(160, 24);
            this.buttonDodatecne.TabIndex = 5;
            this.buttonDodatecne.Text = "Vytvořit dodatečné přiznání";
            this.buttonDodatecne.Click += new System.EventHandler(this.buttonDodatecne_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDelete.Location = new System.Drawing.Point(608, 8);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(144, 24);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Smazat zvolené přiznání";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // seznamPriznani
            // 
            this.seznamPriznani.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.seznamPriznani.Location = new System.Drawing.Point(80, 40);
            this.seznamPriznani.Name = "seznamPriznani";
            this.seznamPriznani.Size = new System.Drawing.Size(200, 54);
            this.seznamPriznani.TabIndex = 7;
            // 
            // buttonZalohy
            // 
            this.buttonZalohy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonZalohy.Location = new System.Drawing.Point(8, 496);
            this.buttonZalohy.Name = "buttonZalohy";
            this.buttonZalohy.Size = new System.Drawing.Size(112, 24);
            this.buttonZalohy.TabIndex = 8;
            this.buttonZalohy.Text = "Zálohy na daň";
            this.buttonZalohy.Click += new System.EventHandler(this.buttonZalohy_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(664, 496);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 24);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Zavřít";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 32);
            this.label21.TabIndex = 10;
            this.label21.Text = "Vytvořená přiznání:";
            // 
            // grid1
            // 
            this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid1.AutoSizeMinHeight = 10;
            this.grid1.AutoSizeMinWidth = 10;
            this.grid1.AutoStretchColumnsToFitWidth = false;
            this.grid1.AutoStretchRowsToFitHeight = false;
            this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.grid1.CustomSort = false;
            this.grid1.GridToolTipActive = true;
            this.grid1.Location = new System.Drawing.Point(8, 8);
            this.grid1.Name = "grid1";
            this.grid1.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.grid1.Size = new System.Drawing.Size(720, 314);
            this.grid1.TabIndex = 0;
            // 
            // Dan
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(760, 528);
            this.ControlBox = false;
            this.Controls.Add(this.label21);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonZalohy);
            this.Controls.Add(this.seznamPriznani);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonDodatecne);
            this.Controls.Add(this.buttonOpravne);
            this.Controls.Add(this.buttonRadne);
            this.Controls.Add(this.seznamFirem);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Přiznání k silniční dani za rok";
            this.Load += new System.EventHandler(this.Dan_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabZahlavi.ResumeLayout(false);
            this.tabZahlavi.PerformLayout();
            this.tabOddil2.ResumeLayout(false);
            this.tabOddil2.PerformLayout();
            this.tabOddil3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        #region Events methods
        /// <summary>
        /// Save runs before Close so edits to the selected return are written.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e) {
            // Dispose follows Close, so the form cannot be shown again after this button.
            Save();
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Nothing is written when no return is selected.
        /// </summary>
        private void Save() {
            if (seznamPriznani.SelectedIndex != -1) {
                // Only the "dan" group is written here. Rows are changed through DanRadek and
                // danradek_delete, each of which reloads radky and celkem itself.
                _filler.Update("dan");
            }
        }

        private void buttonZalohy_Click(object sender, System.EventArgs e) {
            // Without a company selected the button does nothing. The company id comes from the
            // filler value of seznamFirem rather than from _firma, so it follows the current
            // selection.
            if (seznamFirem.SelectedIndex != -1) {
                DanZalohy f = new DanZalohy(Convert.ToInt32(_filler.ControlValue("seznamFirem")), _rok);
                f.ShowDialog();
                // celkem is reloaded after the advances dialog closes so the totals reflect any
                // change made there.
                _filler.Select("celkem");
            }
        }


        private void buttonDelete_Click(object sender, System.EventArgs e) {
            // Only the last return in the list can be deleted. This matches Check, which leaves
            // only the last one editable.
            if (seznamPriznani.SelectedIndex == seznamPriznani.Items.Count - 1) {
                if (DialogResult.Yes == MessageBox.Show("Má se smazat daňové přiznání ?", "Smazat přiznání.", MessageBoxButtons.YesNo)) {
                    _filler.Delete("priznani", true);
                    // When the list holds a single item at this point, the dan, radky and celkem
                    // groups are reloaded.
                    if (seznamPriznani.Items.Count == 1) {
                        _filler.Select("dan");
                        _filler.Select("radky");
                        _filler.Select("celkem");
                    }
                    // Check runs after either a deletion or a reload, so the create buttons and
                    // editability follow the new list.
                    Check();
                }
            } else {
                MessageBox.Show("Můžete smazat pouze poslední přiznání!", "Upozornění");
            }
        }

        #endregion Events methods
        
        private void buttonRadne_Click(object sender, System.EventArgs e) {
            // R is passed for the regular return. The buttons for O and D call the same method,
            // and Check decides which of the three are enabled.
            Priznani("R");
        }

        private void Priznani(string typ) {
            // Without a company selected nothing is created.
            if (seznamFirem.SelectedIndex != -1) {
                MSSqlProvider p = Execution.Sql;
                // danauta_prepare returns the number of vehicles. When there are any, they are
                // shown in DanAuta first. If ShowRows returns false, no return is created.
                int pocetVozidel = Convert.ToInt32(p.ExecToValue("danauta_prepare", new object[] { _filler.ControlValue("seznamFirem"), _rok }));
                // A count of 0 skips DanAuta, so a return can be created without vehicles.
                if (pocetVozidel > 0) {
                    if (!new DanAuta(Convert.ToInt32(_filler.ControlValue("seznamFirem")), _rok).ShowRows()) {
                        return;
                    }
                }

                // The type is set as a parameter before Insert so the new row receives it.
                _filler.Param("typ", typ);
                _filler.Insert("priznani");
                // The new return is the last list item, and selecting it makes it the editable
                // one.
                seznamPriznani.SelectedIndex = seznamPriznani.Items.Count - 1;
                Check();
            }
        }

        private void buttonOpravne_Click(object sender, System.EventArgs e) {
                Priznani("O");
        }

        private void buttonDodatecne_Click(object sender, System.EventArgs e) {
            Priznani("D");
        }

        private void buttonTiskI_Click(object sender, System.EventArgs e) {
            // The "dan" group is written before the sheet is built, although the parameters below
            // are read from the controls.
            Save();
            daReport.DaPrintDocument report = new daReport.DaPrintDocument();
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();
            // The year goes to the template as text.
            parameters.Add("rok", _rok.ToString());
            // From 2012 the header also carries the up field, which Dan_Load shows only for those
            // years.
            if (_rok >= 2012) {
                parameters.Add("p01", fu.Text);
                parameters.Add("p01a", up.Text);
            } else if (_rok < 2012) {
                parameters.Add("p01", fu.Text);
            }
            // Upper-casing first lets Replace remove "CZ" typed in any case. Every occurrence in
            // the text is removed.
            parameters.Add("p02", MeziZnak(dic.Text.ToUpper().Replace("CZ", ""), " "));
            // The slash of the number becomes a space before spreading, so it prints as an empty
            // box.
            parameters.Add("p03", MeziZnak(rc.Text.Replace("/", " "), " "));
            // typ holds the type of the selected return (R, O or D). The two types not chosen
            // receive a line of underscores. A type outside these three adds neither.
            if (typ.Text == "R") {
                parameters.Add("p04-2", "_____________________");
                parameters.Add("p04-3", "_____________________");
            } else if (typ.Text == "O") {
                parameters.Add("p04-1", "_____________________");
                parameters.Add("p04-3", "_____________________");
            } else if (typ.Text == "D") {
                parameters.Add("p04-1", "_____________________");
                parameters.Add("p04-2", "_____________________");
            }
            // Passed as typed, without spreading into boxes.
            parameters.Add("p05", prilohy.Text);
            // Code A prints alone. Any other code gets the date from kodDatum after three spaces.
            // If that date cannot be parsed, the code prints without a date.
            string kod = " " + this.kod.Text;
            // For code A the value is " A". For any other code the three spaces and the short date
            // follow, e.g. " B   " then the date. A date that fails to parse lands in the empty
            // catch, leaving only the code.
            try {
                if (!this.kod.Text.Equals("A")) {
                    kod = kod + "   " + DateTime.Parse(kodDatum.Value.ToString()).ToShortDateString();
                }
            } catch (System.Exception) {
            }
            parameters.Add("p06", kod);
            parameters.Add("p07", MeziZnak(prijmeni.Text, " "));
            parameters.Add("p08", MeziZnak(rodne.Text, " "));
            parameters.Add("p09", MeziZnak(titul.Text, " "));
            parameters.Add("p10", MeziZnak(jmeno.Text, " "));
            parameters.Add("p11", MeziZnak(obchodniJmeno.Text, " "));
            parameters.Add("p12", MeziZnak(dodatek.Text, " "));
            parameters.Add("p13a", MeziZnak(obec.Text, " "));
            parameters.Add("p13b", MeziZnak(psc.Text, " "));
            parameters.Add("p13c", MeziZnak(ulice.Text, " "));
            parameters.Add("p13d", MeziZnak(stat.Text, " "));
            parameters.Add("p13e", MeziZnak(telefon.Text, " "));
            parameters.Add("p13f", MeziZnak(fax.Text, " "));
            parameters.Add("p14", MeziZnak(cisloUctu.Text, " "));
            parameters.Add("p14-1", MeziZnak(smerovyKod.Text, " "));

            // The parameters are handed over before the template is chosen. The switch below
            // depends only on _rok.
            report.SetParameters(parameters);

            string xmlTaxReport = "";
            // Years 2007 to 2025 map to year-specific templates, with several years sharing one.
            // Any other year falls to the template without a year suffix.
            switch (_rok) {
                case 2007:
                    xmlTaxReport = "rpt.silndan.priznani.07.xml";
                    break;
                case 2008:
                    xmlTaxReport = "rpt.silndan.priznani.08.xml";
                    break;
                case 2009:
                    xmlTaxReport = "rpt.silndan.priznani.09.xml";
                    break;
                case 2010:
                    xmlTaxReport = "rpt.silndan.priznani.10.xml";
                    break;
                case 2011:
                    xmlTaxReport = "rpt.silndan.priznani.10.xml";
                    break;
                case 2012:
                    xmlTaxReport = "rpt.silndan.priznani.12.xml";
                    break;
                case 2013:
                    xmlTaxReport = "rpt.silndan.priznani.12.xml";
                    break;
                case 2014:
                    xmlTaxReport = "rpt.silndan.priznani.14.xml";
                    break;
                case 2015:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2016:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2017:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2018:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2019:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2020:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2021:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2022:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2023:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2024:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                case 2025:
                    xmlTaxReport = "rpt.silndan.priznani.15.xml";
                    break;
                default:
                    xmlTaxReport = "rpt.silndan.priznani.xml";
                    break;
            }

            // Zoom 1 shows the sheet at full size. The maximized preview is modal and owned by
            // this form, so the handler continues only after it closes.
            report.setXML(xmlTaxReport);
            printPreviewDialog1.Document = report;
            printPreviewDialog1.PrintPreviewControl.Zoom = 1;
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
            printPreviewDialog1.ShowDialog(this);

        }

        /// <summary>
        /// Puts the filler after every character so that each character lands in its own box on the
        /// printed form. Example: ("AB1", " ") → "A B 1 ", with a trailing filler. An empty string
        /// gives "".
        /// </summary>
        private string MeziZnak(string Retezec, string RetezecProVypln) {
            // Each character is turned into a one-character string, and Insert at position 1
            // appends the filler to it. The result grows by the filler length for every character,
            // e.g. "12" with "  " gives "1  2  ".
            char[] prevodni = Retezec.ToCharArray();
            string navrat = "";
            foreach (char pismeno in prevodni) {
                navrat += pismeno.ToString().Insert(1, RetezecProVypln);
            }
            return navrat;
        }

        private void buttonKod_Click(object sender, System.EventArgs e) {
            // 2010 and 2011 use the 2010 code list. The second branch is therefore reached only
            // from 2012, and earlier years use the base list.
            if (_rok == 2010 || _rok == 2011) {
                // The current code is passed so the dialog can start on it. The same three steps
                // repeat in each branch, with only the list file differing.
                DanVolby f = new DanVolby("Kód rozlišení daňového přiznání", "type.rozliseni2010.xml", _filler.ControlValue("kod").ToString());
                string navrat = f.ShowRows();
                // An empty result leaves the code unchanged. CheckKod still runs so the date
                // visibility follows the current code.
                if (navrat != string.Empty) {
                    _filler.ControlValue("kod", navrat, "textbox");
                }
                CheckKod();
            } else if (_rok >= 2011) {
                DanVolby f = new DanVolby("Kód rozlišení daňového přiznání", "type.rozliseni2012.xml", _filler.ControlValue("kod").ToString());
                string navrat = f.ShowRows();
                if (navrat != string.Empty) {
                    _filler.ControlValue("kod", navrat, "textbox");
                }
                CheckKod();
            } else {
                // Years before 2010 reach this branch and use the list without a year suffix.
                DanVolby f = new DanVolby("Kód rozlišení daňového přiznání", "type.rozliseni.xml", _filler.ControlValue("kod").ToString());
                string navrat = f.ShowRows();
                if(navrat != string.Empty){
                    _filler.ControlValue("kod", navrat, "textbox");
                }
                CheckKod();
            }
        }

        private void Dan_Load(object sender, System.EventArgs e) {
            // The year is appended to the title, e.g. "Přiznání k silniční dani za rok 2015".
            this.Text += " " + _rok.ToString();
            // From 2012 the first header label changes and the hidden label39 and up field are
            // shown. Earlier years keep them hidden.
            if (_rok >= 2012) {
                label2.Text = "01 Finančnímu úřadu pro / Specializovanému finančnímu úřadu";
                label39.Visible = true;
                up.Visible = true;
            } else if (_rok < 2012) {
                label39.Visible = false;
                up.Visible = false;
            }

            // The filler is created here rather than in the constructor, so it binds to controls
            // that InitializeComponent has already built.
            _filler = new FormFiller(this, "form.dan.xml");
            _filler.AfterGroupSelected += new FormFiller.AfterGroupSelectedEventHandler(filler_AfterGroupSelected);
            // List changes reuse the selection handler, so Check runs after either event.
            _filler.AfterGroupListChanged += new FormFiller.AfterGroupListChangedEventHandler(filler_AfterGroupSelected);
            string settingGrid;
            // Years 2008 to 2025 have grid layouts, with 2009 onward sharing one. Any other year
            // uses the layout without a year suffix.
            switch (_rok) {
                case 2008:
                    settingGrid = "grid.danradky2008.xml";
                    break;
                case 2009:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2010:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2011:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2012:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2013:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2014:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2015:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2016:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2017:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2018:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2019:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2020:
                    settingGrid =  "grid.danradky2009.xml";
                    break;
                case 2021:
                     settingGrid = "grid.danradky2009.xml";
                     break;
                case 2022:
                     settingGrid = "grid.danradky2009.xml";
                     break;
                case 2023:
                     settingGrid = "grid.danradky2009.xml";
                     break;
                case 2024:
                     settingGrid = "grid.danradky2009.xml";
                     break;
                case 2025:
                     settingGrid = "grid.danradky2009.xml";
                     break;
                default:
                    settingGrid = "grid.danradky.xml";
                    break;
            }
            // The grid is bound to the "danradky" rows with the layout chosen above.
            // "danauta_update" is passed as the second command name.
            wrapper = new DataGridWrapper(grid1, 
                settingGrid, 
                "danradky", "danauta_update");

            // The wrapper and the year are registered before Select, so the first load already
            // fills the grid and passes _rok.
            _filler.Control("wrapper", wrapper);
            _filler.Param("rok", _rok);
            // With no preselected company the filler parameter is not set, and seznamFirem starts
            // with whatever the first load gives it.
            if (_firma > 0)
                _filler.Param("seznamFirem", _firma);
            // Select without a group name performs the first load. Check then applies the button
            // and tab state for what was loaded.
            _filler.Select();
            Check();
        }

        /// <summary>
        /// Wired to both filler events in Dan_Load, so a group reload and a list change are handled
        /// alike.
        /// </summary>
        private void filler_AfterGroupSelected(object sender, FormFillerEventArgs e) {
            // Only the firmy and priznani groups trigger a new Check.
            if (e.Group.Equals("firmy"))
                Check();

            if (e.Group.Equals("priznani"))
                Check();
        }

        private void Check() {
            // Without a company nothing is queried. The tabs are hidden and all four create and
            // delete buttons are disabled.
            if (seznamFirem.SelectedIndex == -1) {
                tabControl1.Visible = false;
                buttonRadne.Enabled = false;
                buttonOpravne.Enabled = false;
                buttonDodatecne.Enabled = false;
                buttonDelete.Enabled = false;
                return;
            }

            // The counts cr and cd for this company and year decide which create buttons are
            // enabled.
            SqlDataReader row = Execution.Sql.ExecToRow("priznani_count", new Object[] { _filler.ControlValue("seznamFirem"), _rok });
            int radne = 0;
            int dodatecne = 0;
            // When the command returns no row, both counts stay 0, which is handled like a company
            // without a regular return.
            if (row.Read()) {
                radne = Convert.ToInt32(row["cr"]);
                Convert.ToInt32(row["co"]);
                dodatecne = Convert.ToInt32(row["cd"]);
            }
            // The reader is closed before CheckKod, SetControls or any further filler call runs.
            row.Close();

            // Without an R count, only the regular button is enabled and the tabs stay hidden.
            // Once one exists, the corrective button is enabled only while cd is zero, and the
            // supplementary button is always enabled.
            if (radne > 0) {
                buttonRadne.Enabled = false;
                tabControl1.Visible = true;
                if (dodatecne > 0) {
                    buttonOpravne.Enabled = false;
                } else {
                    buttonOpravne.Enabled = true;
                }
                buttonDodatecne.Enabled = true;
            } else {
                buttonRadne.Enabled = true;
                tabControl1.Visible = false;
                buttonOpravne.Enabled = false;
                buttonDodatecne.Enabled = false;
            }
            // Delete is enabled for any selection, but buttonDelete_Click still accepts only the
            // last item.
            if (seznamPriznani.SelectedIndex == -1) {
                buttonDelete.Enabled = false;
            } else {
                buttonDelete.Enabled = true;
            }
            // Group 2 sits at the same place as groups 1 and 3, so only one set is visible at a
            // time. Type D shows group 2; any other type shows groups 1 and 3.
            if (typ.Text.Equals("D")) {
                groupBox2.Visible = true;
                groupBox1.Visible = false;
                groupBox3.Visible = false;
            } else {
                groupBox2.Visible = false;
                groupBox1.Visible = true;
                groupBox3.Visible = true;
            }
            // Called on every Check, so the date visibility follows a code loaded with a newly
            // selected return.
            CheckKod();

            // Only the last return in the list is editable; earlier ones are shown with their
            // inputs disabled.
            if (seznamPriznani.SelectedIndex < seznamPriznani.Items.Count - 1) {
                SetControls(false);
            } else {
                SetControls(true);
            }
		}

        /// <summary>
        /// kod holds the code chosen through buttonKod_Click or loaded by the filler.
        /// </summary>
        private void CheckKod() {
            // The date is shown only for codes other than A.
            if (kod.Text.Equals("A")) {
                kodDatum.Visible = false;
            } else {
                kodDatum.Visible = true;
            }
        }

        private void buttonChangeRow_Click(object sender, System.EventArgs e) {
            // Row 0 is never treated as a data row. A row without a Tag has no id to pass on.
            if (wrapper.Row == 0) {
                return;
            }
            if (grid1[wrapper.Row, 0].Tag == null) {
                return;
            }            
            if (seznamPriznani.SelectedIndex == -1) {
                return;
            }

            // The dialog gets the selected return id, the row id from the Tag, the return type and
            // the year.
            DanRadek userForm2 = new DanRadek(Convert.ToInt32(_filler.ControlValue("seznamPriznani")), Convert.ToInt32(grid1[wrapper.Row, 0].Tag), typ.Text, _rok);
            userForm2.ShowDialog();
            // Both groups are reloaded after the dialog closes, whatever the user did in it, so
            // the grid and the total match the stored rows.
            _filler.Select("radky");
            _filler.Select("celkem");
        }

        /// <summary>
        /// The main sheet takes section III and up to three vehicle rows. The remaining rows are
        /// printed on alternating attachment sheets of 11 and 14 rows, each previewed in turn.
        /// </summary>
        private void butonTiskII_Click(object sender, System.EventArgs e) {
            Save();
            daReport.DaPrintDocument report = new daReport.DaPrintDocument();
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();
            // The rows of the selected return are read from the "danradky" command and walked
            // once, shared by the main sheet and the attachments.
            XPathNodeIterator danradky = Execution.Sql.ExecToXPathIterator("danradky", "/*", new object[] { _filler.ControlValue("seznamPriznani") });
            // rc is the running order number printed beside each vehicle across all sheets. It
            // hides the rc text box, so the field is reached as this.rc. Rows 1 to 3 go on the
            // main sheet. The break at 4 leaves the iterator on row 3, so the attachment loop
            // continues with row 4.
            int rc = 1;
            // The count is taken before the first MoveNext, so it covers all rows of the return.
            int size = danradky.Count;
            while (danradky.MoveNext()) {
                // On the main sheet the running number and the sheet position are the same value,
                // 1 to 3.
                FillRow(rc.ToString(), rc.ToString(), danradky, parameters);
                rc++;
                if (rc == 4)
                    break;
            }

            // For a type D return, an unreadable discovery date prints as today's date.
            if (typ.Text.Equals("D")) {
                string datz;
                try {
                    datz = DateTime.Parse(datumZjisteni.Value.ToString()).ToShortDateString();
                } catch {
                    datz = DateTime.Now.ToShortDateString();
                }
                parameters.Add("p34-1", vyslednaPovinnost.Text);
                parameters.Add("p34-2", posledniPovinnost.Text);
                parameters.Add("p34-3", rozdil.Text);
                parameters.Add("p34-4", datz);
            } else {
                parameters.Add("p33-1", celkem.Text);
                parameters.Add("p33-2", zaplaceno.Text);
                parameters.Add("p33-3", doplatit.Text);
                parameters.Add("p33-4", preplaceno.Text);
                // Each advance prints as day.month. without the year, e.g. 15.3. An empty date
                // leaves out both the date and the amount.
                if (datum1.Text != string.Empty) {
                    DateTime datz = Convert.ToDateTime(datum1.Text);
                    parameters.Add("p36-1", datz.Day.ToString() + "." + datz.Month.ToString() + ".");
                    parameters.Add("p36-2", zaloha1.Text);
                }
                if (datum2.Text != string.Empty) {
                    DateTime datz = Convert.ToDateTime(datum2.Text);
                    parameters.Add("p36-3", datz.Day.ToString() + "." + datz.Month.ToString() + ".");
                    parameters.Add("p36-4", zaloha2.Text);
                }
                if (datum3.Text != string.Empty) {
                    DateTime datz = Convert.ToDateTime(datum3.Text);
                    parameters.Add("p36-5", datz.Day.ToString() + "." + datz.Month.ToString() + ".");
                    parameters.Add("p36-6", zaloha3.Text);
                }
                if (datum4.Text != string.Empty) {
                    DateTime datz = Convert.ToDateTime(datum4.Text);
                    parameters.Add("p36-7", datz.Day.ToString() + "." + datz.Month.ToString() + ".");
                    parameters.Add("p36-8", zaloha4.Text);
                }
                if (datum5.Text != string.Empty) {
                    DateTime datz = Convert.ToDateTime(datum5.Text);
                    parameters.Add("p36-9", datz.Day.ToString() + "." + datz.Month.ToString() + ".");
                    parameters.Add("p36-10", zaloha5.Text);
                }
            }
            // The object value of datum is printed through its own ToString, without the
            // short-date formatting used elsewhere.
            parameters.Add("p37-1", datum.Value.ToString());
            parameters.Add("p37-2", podavatel.Text);
            parameters.Add("p37-3", sestavil.Text);
            // Up to 2008 the adviser number is spread with two spaces per character. Later years
            // print it as typed.
            if (_rok > 2008) {
                parameters.Add("p37-4", poradce.Text);
            } else {
                parameters.Add("p37-4", MeziZnak(poradce.Text, "  "));
            }

            // Parameters are set before the template, as for the first sheet. The branches above
            // add either the p34 set for D or the p33 and p36 sets, never both.
            report.SetParameters(parameters);

            string xmlTaxReport = "";
            switch (_rok) {
                case 2007:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.07.xml";
                    break;
                case 2008:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.08.xml";
                    break;
                case 2009:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.09.xml";
                    break;
                case 2010:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.10.xml";
                    break;
                case 2011:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.10.xml";
                    break;
                case 2012:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.12.xml";
                    break;
                case 2013:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.12.xml";
                    break;
                case 2014:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.14.xml";
                    break;
                case 2015:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2016:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2017:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2018:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2019:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2020:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break; 
                case 2021:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2022:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2023:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2024:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                case 2025:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.15.xml";
                    break;
                default:
                    xmlTaxReport = "rpt.silndan.2.3.oddil.xml";
                    break;
            }
            report.setXML(xmlTaxReport);
            printPreviewDialog1.Document = report;
            printPreviewDialog1.PrintPreviewControl.Zoom = 1;
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
            printPreviewDialog1.ShowDialog(this);
            // The first sheet has already taken up to three rows, so size now counts the rows left
            // for attachments. Example with 30 rows: 27 are left. Attachment 1 takes rows 4 to 14
            // (27 → 16), attachment 2 takes rows 15 to 28 (16 → 2), and the next attachment 1
            // takes rows 29 and 30 (2 → -9), after which the method returns.
            size -= 3;

            // cislova numbers the attachment 1 sheets. rowCounter is the position on the current
            // sheet. The five doubles are per-sheet sums, reset before each sheet.
            int cislova = 1, rowCounter = 1;
            string strPriloha="";
            double dan24 = 0, osvobozeni27 = 0, sleva28 = 0, dan29 = 0, promDan31 = 0;
            // Each pass prints one attachment 1 of up to 11 rows and then, if rows remain, one
            // attachment 2 of up to 14 rows. The loop step subtracts the 14 rows of the second
            // sheet.
            for (; size > 0 ; size -= 14) {
                // Hashtable.Add throws on a duplicate key, and FillRow reuses the same keys for
                // each sheet position. The parameters must therefore be cleared before every
                // sheet.
                parameters.Clear();
                // Each sheet starts its positions at 1, while rc keeps counting across all sheets.
                // For example, the first attachment 1 prints running numbers 4 to 14 at positions
                // 1 to 11.
                rowCounter = 1;
                dan24 = 0; osvobozeni27 = 0; sleva28 = 0; dan29 = 0; promDan31 = 0;
                // MoveNext continues from where the previous loop stopped, so no row is printed
                // twice.
                while (danradky.MoveNext()) {
                    FillRow(rc.ToString(), rowCounter.ToString(), danradky, parameters);
                    dan24 += ValueD(danradky, "Dan24");
                    osvobozeni27 += ValueD(danradky, "Osvobozeni27");
                    sleva28 += ValueD(danradky, "Sleva28");
                    dan29 += ValueD(danradky, "Dan29");
                    // The totals for columns 24, 27, 28, 29 and 31 cover only the rows on this
                    // sheet. An empty attribute adds 0.
                    promDan31 += ValueD(danradky, "PromDan31");
                    rc++;
                    rowCounter++;
                    // Attachment 1 rows are numbered 1 to 11 on the sheet.
                    if (rowCounter == 12)
                        break;
                }
                // Attachment number as two digits with a leading zero, e.g. 1 → "01". It counts
                // only attachment 1 sheets, because cislova rises once per pass.
                strPriloha = cislova < 10 ? "0" + cislova.ToString() : cislova.ToString();
                // Only attachment 1 sheets get the header fields dic, ic, priloha and rok.
                // Attachment 2 sheets get only their rows and sums.
                parameters.Add("dic", MeziZnak(dic.Text.ToUpper().Replace("CZ", ""), " "));
                // this.rc is needed because the local rc counter hides the field.
                parameters.Add("ic", MeziZnak(this.rc.Text.Replace("/", " "), " "));
                parameters.Add("priloha", MeziZnak(strPriloha, " "));
                parameters.Add("rok", _rok.ToString());
                // The format "#0.00" always gives two decimals and at least one integer digit,
                // e.g. 0 prints as 0.00, or 0,00 in a comma culture.
                parameters.Add("p24-soucet", dan24.ToString("#0.00"));
                parameters.Add("p27-soucet", osvobozeni27.ToString("#0.00"));
                parameters.Add("p28-soucet", sleva28.ToString("#0.00"));
                parameters.Add("p29-soucet", dan29.ToString("#0.00"));
                parameters.Add("p31-soucet", promDan31.ToString("#0.00"));
                report.SetParameters(parameters);
                switch (_rok) {
                    case 2007: xmlTaxReport = "rpt.silndan.priloha1.07.xml";
                        break;
                    case 2008: xmlTaxReport = "rpt.silndan.priloha1.08.xml";
                        break;
                    case 2009: xmlTaxReport = "rpt.silndan.priloha1.09.xml";
                        break;
                    case 2010: xmlTaxReport = "rpt.silndan.priloha1.10.xml";
                        break;
                    case 2011: xmlTaxReport = "rpt.silndan.priloha1.10.xml";
                        break;
                    case 2012: xmlTaxReport = "rpt.silndan.priloha1.12.xml";
                        break;
                    case 2013: xmlTaxReport = "rpt.silndan.priloha1.12.xml";
                        break;
                    case 2014: xmlTaxReport = "rpt.silndan.priloha1.14.xml";
                        break;
                    case 2015: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2016: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2017: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2018: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2019: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2020: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2021: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2022: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2023: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2024: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    case 2025: xmlTaxReport = "rpt.silndan.priloha1.15.xml";
                        break;
                    default: xmlTaxReport = "rpt.silndan.priloha1.xml";
                        break;
                }
                
                report.setXML(xmlTaxReport);
                printPreviewDialog1.Document = report;
                printPreviewDialog1.PrintPreviewControl.Zoom = 1;
                printPreviewDialog1.WindowState = FormWindowState.Maximized;
                printPreviewDialog1.ShowDialog(this);
                // The 11 rows of this sheet are subtracted. When nothing is left, no attachment 2
                // is printed and the handler returns here.
                size -= 11;
                if(size <= 0)
                    return;
                // cislova rises only here, so the next pass numbers its attachment 1 one higher.
                cislova++;
                rowCounter = 1;
                parameters.Clear();
                dan24 = 0; osvobozeni27 = 0; sleva28 = 0; dan29 = 0; promDan31 = 0;
                // The parameters and sums are cleared again before this loop, so the attachment 2
                // sheet holds only its own up to 14 rows.
                while (danradky.MoveNext()) {
                    FillRow(rc.ToString(), rowCounter.ToString(), danradky, parameters);
                    dan24 += ValueD(danradky, "Dan24");
                    osvobozeni27 += ValueD(danradky, "Osvobozeni27");
                    sleva28 += ValueD(danradky, "Sleva28");
                    dan29 += ValueD(danradky, "Dan29");
                    promDan31 += ValueD(danradky, "PromDan31");
                    rc++;
                    rowCounter++;
                    // Attachment 2 rows are numbered 1 to 14 on the sheet.
                    if (rowCounter == 15)
                        break;
                }
                // Attachment 2 receives the sheet sums but no header fields.
                parameters.Add("p24-soucet", dan24.ToString("#0.00"));
                parameters.Add("p27-soucet", osvobozeni27.ToString("#0.00"));
                parameters.Add("p28-soucet", sleva28.ToString("#0.00"));
                parameters.Add("p29-soucet", dan29.ToString("#0.00"));
                parameters.Add("p31-soucet", promDan31.ToString("#0.00"));
                report.SetParameters(parameters);
                switch (_rok) {
                    case 2007: xmlTaxReport = "rpt.silndan.priloha2.07.xml";
                        break;
                    case 2008: xmlTaxReport = "rpt.silndan.priloha2.08.xml";
                        break;
                    case 2009: xmlTaxReport = "rpt.silndan.priloha2.09.xml";
                        break;
                    case 2010: xmlTaxReport = "rpt.silndan.priloha2.10.xml";
                        break;
                    case 2011: xmlTaxReport = "rpt.silndan.priloha2.10.xml";
                        break;
                    case 2012: xmlTaxReport = "rpt.silndan.priloha2.12.xml";
                        break;
                    case 2013: xmlTaxReport = "rpt.silndan.priloha2.12.xml";
                        break;
                    case 2014: xmlTaxReport = "rpt.silndan.priloha2.14.xml";
                        break;
                    case 2015: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2016: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2017: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2018: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2019: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2020: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2021: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2022: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2023: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2024: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    case 2025: xmlTaxReport = "rpt.silndan.priloha2.15.xml";
                        break;
                    default: xmlTaxReport = "rpt.silndan.priloha2.xml";
                        break;
                }

                report.setXML(xmlTaxReport);
                printPreviewDialog1.Document = report;
                printPreviewDialog1.PrintPreviewControl.Zoom = 1;
                printPreviewDialog1.WindowState = FormWindowState.Maximized;
                printPreviewDialog1.ShowDialog(this);
            }
            
        }
        /// <summary>
        /// Naplní hashTable parametry z XpathIteratoru pro tiskovou sestavu
        /// </summary>
        /// <param name="rc">radka ve slecontu</param>
        /// <param name="r">radek v tabulce</param>
        private void FillRow(string rc, string r, XPathNodeIterator row, Hashtable p) {
            // rc is the running number printed in the pcr column. r is the position on the sheet
            // and is used as the suffix of every key, so keys repeat across sheets. Only the
            // registration date is inside a try, so an amount that does not parse throws out of
            // the print handler.
            try {
                // A missing or unparsable registration date leaves p15a out for that row.
                // Otherwise it prints as month/year, e.g. 3/2015.
                DateTime reg1 = DateTime.Parse(XValue(row,"registrace15a"));
                p.Add("p15a-" + r, reg1.Month.ToString() + "/" + reg1.Year.ToString());
            } catch (Exception) { }
            // The running number is added for every row, even when the registration date above was
            // left out.
            p.Add("pcr-" + r, rc);
            p.Add("p15-" + r, XValue(row, "SPZ"));
            p.Add("p16-" + r, XValue(row, "Druh"));
            p.Add("p16a-" + r, XValue(row, "D270"));
            p.Add("p17-" + r, XValue(row, "Objem"));
            p.Add("p18-" + r, XValue(row, "Naprav"));
            // Weight prints with one decimal, e.g. "3.75" becomes 3.8 in a dot culture. The other
            // amounts use two.
            p.Add("p19-" + r, XValueD(row, "tuny", "#0.0"));
            p.Add("p20-" + r, XValueD(row, "Sazba20"));
            p.Add("p21-" + r, XValue(row, "Snizeni21"));
            p.Add("p22-" + r, XValueD(row, "SazbaSniz22"));
            // Exactly this combination of Denni and Pocet1 to Pocet5 prints a single "R" in column
            // 23 instead of the five counts. Any other combination prints the counts.
            if (XValue(row, "Denni").Equals("0") &&
                XValue(row, "Pocet1").Equals("3") &&
                XValue(row, "Pocet2").Equals("3") &&
                XValue(row, "Pocet3").Equals("3") &&
                XValue(row, "Pocet4").Equals("2") &&
                XValue(row, "Pocet5").Equals("1")) {
                    p.Add("p23-1-" + r, "R");
            } else {
                // After 2007, columns 1 to 4 come from the lower-case pocet1m to pocet4m
                // attributes, while column 5 still comes from Pocet5.
                if (_rok > 2007) {
                    p.Add("p23-1-" + r, XValue(row, "pocet1m"));
                    p.Add("p23-2-" + r, XValue(row, "pocet2m"));
                    p.Add("p23-3-" + r, XValue(row, "pocet3m"));
                    p.Add("p23-4-" + r, XValue(row, "pocet4m"));
                    p.Add("p23-5-" + r, XValue(row, "Pocet5"));
                } else {
                    p.Add("p23-1-" + r, XValue(row, "Pocet1"));
                    p.Add("p23-2-" + r, XValue(row, "Pocet2"));
                    p.Add("p23-3-" + r, XValue(row, "Pocet3"));
                    p.Add("p23-4-" + r, XValue(row, "Pocet4"));
                    p.Add("p23-5-" + r, XValue(row, "Pocet5"));
                }
            }
            // The tax amount uses the two-decimal overload, so an empty attribute leaves the cell
            // blank instead of printing 0.00.
            p.Add("p24-" + r, XValueD(row, "Dan24"));
            p.Add("p25-" + r, XValue(row, "OsvobPism25"));
            p.Add("p26-" + r, XValue(row, "OsvobPocet26"));
            p.Add("p27-" + r, XValueD(row, "Osvobozeni27"));
            p.Add("p28-" + r, XValueD(row, "Sleva28"));
            p.Add("p29-" + r, XValueD(row, "Dan29"));
            // After 2007, column 30 carries the registrace attribute and column 31 is not filled
            // per row. The sheet sums in the print loop still add PromDan31 for every year.
            if (_rok > 2007) {
                p.Add("p30-" + r, XValue(row, "registrace"));
            } else {
                p.Add("p30-" + r, XValue(row, "PromPocet30"));
                p.Add("p31-" + r, XValueD(row, "PromDan31"));
            }
            // The Typ attribute of the row fills column 32 as stored.
            p.Add("p32-" + r, XValue(row, "Typ"));
        }

        /// <summary>
        /// GetAttribute returns an empty string for a missing attribute, so callers test for empty
        /// rather than null.
        /// </summary>
        private string XValue(XPathNodeIterator iterator, string column) {
            // The empty namespace URI matches attributes without a namespace, which is how all the
            // attributes are read here.
            return iterator.Current.GetAttribute(column, "");
        }

        private string XValueD(XPathNodeIterator iterator, string column) {
            // Two decimals are the default for every amount except weight.
            return XValueD(iterator, column, "#0.00");
        }

        /// <summary>
        /// Attributes use a dot as the decimal separator, so they are parsed with en-US and then
        /// formatted in the current culture. For example, "1234.5" prints as 1234,50 under a comma
        /// culture. An empty attribute returns an empty string, so the cell stays blank.
        /// </summary>
        private string XValueD(XPathNodeIterator iterator, string column, string format) {
            string value = iterator.Current.GetAttribute(column, "");
            if (value == string.Empty)
                return value;
            // en-US is created on every call. Parsing with it accepts "1234.5" whatever the user
            // culture, and the result is then formatted in the current culture.
            System.Globalization.CultureInfo en = new System.Globalization.CultureInfo("en-US");
            return Double.Parse(value, en).ToString(format);
        }

        /// <summary>
        /// Used only for the sheet sums, so an empty attribute adds 0 to the total instead of
        /// leaving a gap.
        /// </summary>
        private double ValueD(XPathNodeIterator iterator, string column) {
            string value = iterator.Current.GetAttribute(column, "");
            if (value == string.Empty)
                return 0;
            System.Globalization.CultureInfo en = new System.Globalization.CultureInfo("en-US");
            return Double.Parse(value, en);
        }

        /// <summary>
        /// Switches the header fields, the code picker, the row buttons and the section III inputs
        /// together. The print buttons, the create buttons and the returns list are not touched, so
        /// an older return can still be selected and printed.
        /// </summary>
        private void SetControls(bool ed) {
            fu.Enabled = ed;
            dic.Enabled = ed;
            rc.Enabled = ed;
            buttonKod.Enabled = ed;
            kodDatum.Enabled = ed;
            prijmeni.Enabled = ed;
            rodne.Enabled = ed;
            titul.Enabled = ed;
            jmeno.Enabled = ed;
            obchodniJmeno.Enabled = ed;
            dodatek.Enabled = ed;
            obec.Enabled = ed;
            psc.Enabled = ed;
            ulice.Enabled = ed;
            stat.Enabled = ed;
            telefon.Enabled = ed;
            fax.Enabled = ed;
            cisloUctu.Enabled = ed;
            smerovyKod.Enabled = ed;
            buttonAddRow.Enabled = ed;
            buttonChangeRow.Enabled = ed;
            buttonDelRow.Enabled = ed;
            datumZjisteni.Enabled = ed;
            datum.Enabled = ed;
            podavatel.Enabled = ed;
            sestavil.Enabled = ed;
            poradce.Enabled = ed;
            prilohy.Enabled = ed;
        }
        
        private void buttonAddRow_Click(object sender, System.EventArgs e) {
            // Row id 0 opens the row dialog for a new row. Reloading radky and celkem afterwards
            // keeps the grid and the total in step.
            DanRadek userForm2 = new DanRadek(Convert.ToInt32(_filler.ControlValue("seznamPriznani")), 0, typ.Text, _rok);
            userForm2.ShowDialog();
            _filler.Select("radky");
            _filler.Select("celkem");
        }

        private void buttonDelRow_Click(object sender, System.EventArgs e) {
            // The same three guards as buttonChangeRow_Click apply: row 0, a row without a Tag and
            // no selected return all end the handler before the question is asked.
            if (wrapper.Row == 0)
                return;
            if (grid1[wrapper.Row, 0].Tag == null)
                return;
            if (seznamPriznani.SelectedIndex == -1)
                return;
            if (DialogResult.Yes != MessageBox.Show("Chcete smazat zvolený řádek ?", "Smazat řadek.", MessageBoxButtons.YesNo))
                return;
            // The Tag of column 0 holds the row id passed to danradek_delete.
            Execution.Sql.Execute("danradek_delete", new object[] { Convert.ToInt32(grid1[wrapper.Row, 0].Tag) });
            // Both groups are reloaded so the grid drops the deleted row and the total is
            // recomputed.
            _filler.Select("radky");
            _filler.Select("celkem");
        }
	}
}
