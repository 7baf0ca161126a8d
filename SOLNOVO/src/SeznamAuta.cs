/*
 * A modal dialog for choosing a vehicle and editing its settings on twelve tabs: general and
 * ownership data, consumption norms, fuel, tank, odometer, other and road-tax data, costs,
 * warnings, non-use periods, forbidden periods, fuel cards and documents. SeznamAuta_Load builds a
 * FormFiller from the form and "form.auta.xml". It then registers one DataGridWrapper per grid,
 * each with a grid file and its command names, and only after that calls Select to load data.
 * Whenever the "auta" group is selected or its list changes, filler_AfterGroupSelected recomputes
 * which controls are shown or enabled through CheckTypAuta, CheckLPG, CheckDruh and CheckNormy,
 * which single control events also call. OK saves through the filler and closes, while the
 * documents tab stores a file's folder and name through SQL commands and opens files through the
 * shell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using FlatControls;
using static SOLNOVO.Execution;
using SG2005;

namespace SOLNOVO
{
    /// <summary>
    /// Summary description for SeznamAuta.
    /// </summary>
    public class SeznamAuta : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabObecne;
        private System.Windows.Forms.TabPage tabSpotreba;
        private System.Windows.Forms.TabPage tabPHM;
        private System.Windows.Forms.TabPage tabTachometr;
        private System.Windows.Forms.TabPage tabOstatni;
        private System.Windows.Forms.TabPage tabNaklady;
        private System.Windows.Forms.TabPage tabZakazanaObdobi;
        private System.Windows.Forms.TabPage tabNeuzivani;

        private FlatControls.FlatButton fbuttSmazatAuto;
        private FlatControls.FlatComboBox fcmbSeznamAut;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private FlatControls.FlatTextBox ftxtNazev;
        private FlatControls.FlatTextBox ftxtSPZ;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private FlatControls.FlatComboBox fcmdAutoZarazenoDo;
        private System.Windows.Forms.Label label5;
        private FlatControls.FlatComboBox fcmbDruh;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grpTyp;
        private FlatControls.FlatButton fcmdStorno;
        private FlatControls.FlatButton fcmdOK;
        private FlatControls.FlatRadioButton fradioTyp1;
        private FlatControls.FlatRadioButton fradioTyp2;
        private FlatControls.FlatRadioButton fradioTyp3;
        private System.Windows.Forms.Label label7;
        private FlatControls.FlatComboBox fcmbVMajetkuFirmy;
        private FlatControls.FlatButton fcmdFirmy;
        private System.Windows.Forms.Label label8;
        private FlatControls.FlatComboBox fcmdUrcenyRidic;
        private FlatControls.DateTimeSlicker dtpUzaverkaKeDni;
        private System.Windows.Forms.Label label11;
        private FlatControls.FlatTextBox ftxtSpotreba1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private FlatControls.FlatTextBox ftxtSpotreba2;
        private System.Windows.Forms.Label label14;
        private FlatControls.FlatTextBox ftxtSpotreba3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private FlatControls.FlatTextBox ftxtSpotrebaTotal;
        private FlatControls.FlatTextBox ftxtSpotreba5;
        private FlatControls.FlatTextBox ftxtSpotreba4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private FlatControls.FlatRadioButton fradioPalivo1;
        private FlatControls.FlatRadioButton fradioPalivo2;
        private FlatControls.FlatRadioButton fradioPalivo4;
        private FlatControls.FlatRadioButton fradioPalivo6;
        private FlatControls.FlatRadioButton fradioPalivo7;
        private FlatControls.FlatRadioButton fradioPalivo3;
        private FlatControls.FlatRadioButton fradioPalivo5;
        private FlatControls.FlatCheckBox fcheckLPG;
        private System.Windows.Forms.Panel panelSpotreba1;
        private System.Windows.Forms.TabPage tabNadrz;
        private SG2005.Grid gridNadrz;
        private System.Windows.Forms.Panel panelNadrz;
        private System.Windows.Forms.GroupBox groupBox1;
        private FlatControls.DateTimeSlicker dtpCasVyjezdu;
        private FlatControls.DateTimeSlicker dtpCasPrestavky;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private FlatControls.FlatCheckBox fcheckPrivesneZarizeni;
        private FlatControls.FlatCheckBox fcheckUcelovaModifikace;
        private FlatControls.FlatCheckBox fcheckAutomatickaPrevodovka;
        private FlatControls.FlatCheckBox fcheckPocitatBezpPrestavky;
        private System.Windows.Forms.GroupBox groupBox2;
        private FlatControls.FlatTextBox ftxtCisloPojistky;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private FlatControls.FlatComboBox fcmbLimityEuro;
        private FlatControls.FlatButton fcmdLimityEuroHelp;
        private SG2005.Grid gridNaklady;
        private FlatControls.FlatButton fcmdNakladyTisk;
        private SG2005.Grid gridTachometr;
        private SG2005.Grid gridNeuzivani;
        private FlatControls.FlatButton fbuttNoveAuto;
		/// <summary>
		/// Created in SeznamAuta_Load, so every handler that calls it (OK, delete, new vehicle,
		/// other companies) relies on Load having run first.
		/// </summary>
		private FormFiller _filler;
		/// <summary>
		/// Each wrapper ties one grid to an xml grid file and to command names for listing, update,
		/// insert and delete. It is registered with _filler under a key equal to its field name.
		/// </summary>
		private DataGridWrapper wrapperTacho;
        private DataGridWrapper wrapperNadrz;
        private DataGridWrapper wrapperUpozorneni;
		private DataGridWrapper wrapperZakazy;
        private DataGridWrapper wrapperJizda;
        private DataGridWrapper wrapperPrechody;
        private DataGridWrapper wrapperMotohodiny;
		private DataGridWrapper wrapperNeuzivani;
		private DataGridWrapper wrapperNaklady;
        private FlatControls.DateTimeSlicker dtpUkonceniProvozu;
        private System.Windows.Forms.Label label10;
        private FlatControls.DateTimeSlicker dtpZahajeniProvozu;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panelTypOsoby;
        private System.Windows.Forms.RadioButton radioPodnikatel;
        private System.Windows.Forms.RadioButton radioZamestnanec;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.CheckBox chViceFirem;
        private FlatControls.FlatButton fcmdOdebrat;
        private FlatControls.FlatButton fcmdPridat;
        private System.Windows.Forms.ListBox lbSeznamFirem;
        private System.Windows.Forms.GroupBox groupSeznamFirem;
        private System.Windows.Forms.Label label20;
        private FlatControls.FlatRadioButton fradioSledovatPrumSpotrebu;
        private FlatControls.FlatRadioButton fradioSledovatStavNadrze;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label28;
        private FlatControls.FlatRadioButton radioStavMeziNakupy;
        private FlatControls.FlatRadioButton radioCenyMF;
        private FlatControls.FlatRadioButton radioCenyDoklad;
        private FlatControls.FlatTextBox cenaZaLitr;
        private System.Windows.Forms.Label label29;
        private FlatControls.FlatTextBox kapacitaNadrze;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.GroupBox groupLPG;
        private FlatControls.FlatTextBox cenaLPG;
        private FlatControls.FlatTextBox kmNaBenzin;
        private FlatControls.FlatRadioButton radioLPGporucha;
        private FlatControls.FlatRadioButton radioLPGbenzin;
        private System.Windows.Forms.Label labelObjem;
        private System.Windows.Forms.Label labelNapravy;
        private System.Windows.Forms.Label labelHmotnost;
        private System.Windows.Forms.Label labelKg;
        private FlatControls.FlatTextBox pocetNaprav;
        private FlatControls.FlatTextBox hmotnost;
        private System.Windows.Forms.TabPage tabKarta;
        private System.Windows.Forms.TabPage tabUpozorneni;
        private System.Windows.Forms.Label labelCCM;
        private FlatControls.FlatCheckBox fcheckPred1989;
        private FlatControls.FlatTextBox ftxtObjemMotoru;
        private SG2005.Grid gridUpozorneni;
        private SG2005.Grid gridZakazy;
        
		/// <summary>
		/// Vehicle id from the constructor; SeznamAuta_Load reads it, and only a value above zero
		/// is passed on to the vehicle list.
		/// </summary>
		private int _auto;

		private SG2005.Grid gridJizda;
		private SG2005.Grid gridPrechody;
		private SG2005.Grid gridMotohodiny;
		private System.Windows.Forms.Label labelLetniZimni;
		
		private FlatControls.FlatRadioButton radioJednoducha;
		private FlatControls.FlatRadioButton radioRozsirena;
		private System.Windows.Forms.Panel panelTypSpotreby;
		private System.Windows.Forms.Panel panelRozsirena;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label40;
		private FlatControls.FlatCheckBox checkLetniZimni;
        private System.Windows.Forms.Panel panelTachoTyp;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.RadioButton tachoKm;
        private System.Windows.Forms.RadioButton tachoMoto;
        private System.Windows.Forms.GroupBox groupBox3;
        private FlatControls.FlatCheckBox chPondeli;
        private FlatControls.FlatCheckBox chUtery;
        private FlatControls.FlatCheckBox chStreda;
        private FlatControls.FlatCheckBox chCtvrtek;
        private FlatControls.FlatCheckBox chPatek;
        private FlatControls.FlatCheckBox chSobota;
        private FlatControls.FlatCheckBox chNedele;
        private SG2005.Grid grid1;
		/// <summary>
		/// Fuel-card wrapper for grid1; it uses one command name for update, insert and delete and
		/// has inserting switched off in SeznamAuta_Load.
		/// </summary>
		private DataGridWrapper wrapperKarty;
        private System.Windows.Forms.TabPage tabDoc;
        private SG2005.Grid gridDoc;
		/// <summary>
		/// Documents wrapper; unlike the others it gets its update and delete commands through
		/// properties, and new rows come from SaveDocument rather than from the grid.
		/// </summary>
		private DataGridWrapper wrapperDoc;
        private FlatControls.FlatButton buttonNewDoc;
        private System.Windows.Forms.Label label25;
        private FlatControls.DateTimeSlicker datumRegistrace;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SeznamAuta(int auto)
        {
			// Only stored here; nothing uses it until the Load event, after the filler exists.
			_auto = auto;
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
              new System.ComponentModel.ComponentResourceManager(typeof(SeznamAuta));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabObecne = new System.Windows.Forms.TabPage();
            this.groupSeznamFirem = new System.Windows.Forms.GroupBox();
            this.fcmdOdebrat = new FlatControls.FlatButton();
            this.fcmdPridat = new FlatControls.FlatButton();
            this.lbSeznamFirem = new System.Windows.Forms.ListBox();
            this.dtpUkonceniProvozu = new FlatControls.DateTimeSlicker();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpZahajeniProvozu = new FlatControls.DateTimeSlicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpUzaverkaKeDni = new FlatControls.DateTimeSlicker();
            this.grpTyp = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.fcmdUrcenyRidic = new FlatControls.FlatComboBox();
            this.fcmdFirmy = new FlatControls.FlatButton();
            this.label7 = new System.Windows.Forms.Label();
            this.fcmbVMajetkuFirmy = new FlatControls.FlatComboBox();
            this.fradioTyp2 = new FlatControls.FlatRadioButton();
            this.fradioTyp1 = new FlatControls.FlatRadioButton();
            this.fradioTyp3 = new FlatControls.FlatRadioButton();
            this.chViceFirem = new System.Windows.Forms.CheckBox();
            this.panelTypOsoby = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.radioZamestnanec = new System.Windows.Forms.RadioButton();
            this.radioPodnikatel = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.fcmbDruh = new FlatControls.FlatComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fcmdAutoZarazenoDo = new FlatControls.FlatComboBox();
            this.ftxtSPZ = new FlatControls.FlatTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ftxtNazev = new FlatControls.FlatTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabSpotreba = new System.Windows.Forms.TabPage();
            this.panelTypSpotreby = new System.Windows.Forms.Panel();
            this.radioRozsirena = new FlatControls.FlatRadioButton();
            this.radioJednoducha = new FlatControls.FlatRadioButton();
            this.panelRozsirena = new System.Windows.Forms.Panel();
            this.gridMotohodiny = new SG2005.Grid();
            this.gridPrechody = new SG2005.Grid();
            this.gridJizda = new SG2005.Grid();
            this.checkLetniZimni = new FlatControls.FlatCheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.labelLetniZimni = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.panelSpotreba1 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ftxtSpotrebaTotal = new FlatControls.FlatTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ftxtSpotreba5 = new FlatControls.FlatTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.ftxtSpotreba4 = new FlatControls.FlatTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ftxtSpotreba3 = new FlatControls.FlatTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ftxtSpotreba2 = new FlatControls.FlatTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ftxtSpotreba1 = new FlatControls.FlatTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPHM = new System.Windows.Forms.TabPage();
            this.groupLPG = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cenaLPG = new FlatControls.FlatTextBox();
            this.kmNaBenzin = new FlatControls.FlatTextBox();
            this.radioLPGporucha = new FlatControls.FlatRadioButton();
            this.radioLPGbenzin = new FlatControls.FlatRadioButton();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.cenaZaLitr = new FlatControls.FlatTextBox();
            this.radioCenyDoklad = new FlatControls.FlatRadioButton();
            this.radioCenyMF = new FlatControls.FlatRadioButton();
            this.label28 = new System.Windows.Forms.Label();
            this.fcheckLPG = new FlatControls.FlatCheckBox();
            this.fradioPalivo3 = new FlatControls.FlatRadioButton();
            this.fradioPalivo1 = new FlatControls.FlatRadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.fradioPalivo2 = new FlatControls.FlatRadioButton();
            this.fradioPalivo4 = new FlatControls.FlatRadioButton();
            this.fradioPalivo6 = new FlatControls.FlatRadioButton();
            this.fradioPalivo7 = new FlatControls.FlatRadioButton();
            this.fradioPalivo5 = new FlatControls.FlatRadioButton();
            this.tabNadrz = new System.Windows.Forms.TabPage();
            this.panelNadrz = new System.Windows.Forms.Panel();
            this.kapacitaNadrze = new FlatControls.FlatTextBox();
            this.radioStavMeziNakupy = new FlatControls.FlatRadioButton();
            this.fradioSledovatStavNadrze = new FlatControls.FlatRadioButton();
            this.fradioSledovatPrumSpotrebu = new FlatControls.FlatRadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.gridNadrz = new SG2005.Grid();
            this.tabTachometr = new System.Windows.Forms.TabPage();
            this.panelTachoTyp = new System.Windows.Forms.Panel();
            this.tachoMoto = new System.Windows.Forms.RadioButton();
            this.tachoKm = new System.Windows.Forms.RadioButton();
            this.label39 = new System.Windows.Forms.Label();
            this.gridTachometr = new SG2005.Grid();
            this.tabOstatni = new System.Windows.Forms.TabPage();
            this.ftxtCisloPojistky = new FlatControls.FlatTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.hmotnost = new FlatControls.FlatTextBox();
            this.pocetNaprav = new FlatControls.FlatTextBox();
            this.labelKg = new System.Windows.Forms.Label();
            this.labelNapravy = new System.Windows.Forms.Label();
            this.fcheckPred1989 = new FlatControls.FlatCheckBox();
            this.labelCCM = new System.Windows.Forms.Label();
            this.ftxtObjemMotoru = new FlatControls.FlatTextBox();
            this.labelObjem = new System.Windows.Forms.Label();
            this.fcmdLimityEuroHelp = new FlatControls.FlatButton();
            this.fcmbLimityEuro = new FlatControls.FlatComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.labelHmotnost = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dtpCasVyjezdu = new FlatControls.DateTimeSlicker();
            this.dtpCasPrestavky = new FlatControls.DateTimeSlicker();
            this.label22 = new System.Windows.Forms.Label();
            this.fcheckPrivesneZarizeni = new FlatControls.FlatCheckBox();
            this.fcheckUcelovaModifikace = new FlatControls.FlatCheckBox();
            this.fcheckAutomatickaPrevodovka = new FlatControls.FlatCheckBox();
            this.fcheckPocitatBezpPrestavky = new FlatControls.FlatCheckBox();
            this.tabNaklady = new System.Windows.Forms.TabPage();
            this.gridNaklady = new SG2005.Grid();
            this.fcmdNakladyTisk = new FlatControls.FlatButton();
            this.tabUpozorneni = new System.Windows.Forms.TabPage();
            this.gridUpozorneni = new SG2005.Grid();
            this.tabNeuzivani = new System.Windows.Forms.TabPage();
            this.gridNeuzivani = new SG2005.Grid();
            this.tabZakazanaObdobi = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chNedele = new FlatControls.FlatCheckBox();
            this.chSobota = new FlatControls.FlatCheckBox();
            this.chPatek = new FlatControls.FlatCheckBox();
            this.chCtvrtek = new FlatControls.FlatCheckBox();
            this.chStreda = new FlatControls.FlatCheckBox();
            this.chUtery = new FlatControls.FlatCheckBox();
            this.chPondeli = new FlatControls.FlatCheckBox();
            this.gridZakazy = new SG2005.Grid();
            this.tabKarta = new System.Windows.Forms.TabPage();
            this.grid1 = new SG2005.Grid();
            this.tabDoc = new System.Windows.Forms.TabPage();
            this.buttonNewDoc = new FlatControls.FlatButton();
            this.gridDoc = new SG2005.Grid();
            this.fbuttNoveAuto = new FlatControls.FlatButton();
            this.fbuttSmazatAuto = new FlatControls.FlatButton();
            this.fcmbSeznamAut = new FlatControls.FlatComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fcmdStorno = new FlatControls.FlatButton();
            this.fcmdOK = new FlatControls.FlatButton();
            this.label25 = new System.Windows.Forms.Label();
            this.datumRegistrace = new FlatControls.DateTimeSlicker();
            this.tabControl1.SuspendLayout();
            this.tabObecne.SuspendLayout();
            this.groupSeznamFirem.SuspendLayout();
            this.grpTyp.SuspendLayout();
            this.panelTypOsoby.SuspendLayout();
            this.tabSpotreba.SuspendLayout();
            this.panelTypSpotreby.SuspendLayout();
            this.panelRozsirena.SuspendLayout();
            this.panelSpotreba1.SuspendLayout();
            this.tabPHM.SuspendLayout();
            this.groupLPG.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabNadrz.SuspendLayout();
            this.panelNadrz.SuspendLayout();
            this.tabTachometr.SuspendLayout();
            this.panelTachoTyp.SuspendLayout();
            this.tabOstatni.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabNaklady.SuspendLayout();
            this.tabUpozorneni.SuspendLayout();
            this.tabNeuzivani.SuspendLayout();
            this.tabZakazanaObdobi.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabKarta.SuspendLayout();
            this.tabDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabObecne);
            this.tabControl1.Controls.Add(this.tabSpotreba);
            this.tabControl1.Controls.Add(this.tabPHM);
            this.tabControl1.Controls.Add(this.tabNadrz);
            this.tabControl1.Controls.Add(this.tabTachometr);
            this.tabControl1.Controls.Add(this.tabOstatni);
            this.tabControl1.Controls.Add(this.tabNaklady);
            this.tabControl1.Controls.Add(this.tabUpozorneni);
            this.tabControl1.Controls.Add(this.tabNeuzivani);
            this.tabControl1.Controls.Add(this.tabZakazanaObdobi);
            this.tabControl1.Controls.Add(this.tabKarta);
            this.tabControl1.Controls.Add(this.tabDoc);
            this.tabControl1.Location = new System.Drawing.Point(4, 59);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(724, 349);
            this.tabControl1.TabIndex = 0;
            // 
            // tabObecne
            // 
            this.tabObecne.Controls.Add(this.groupSeznamFirem);
            this.tabObecne.Controls.Add(this.dtpUkonceniProvozu);
            this.tabObecne.Controls.Add(this.label10);
            this.tabObecne.Controls.Add(this.dtpZahajeniProvozu);
            this.tabObecne.Controls.Add(this.label9);
            this.tabObecne.Controls.Add(this.dtpUzaverkaKeDni);
            this.tabObecne.Controls.Add(this.grpTyp);
            this.tabObecne.Controls.Add(this.label6);
            this.tabObecne.Controls.Add(this.label5);
            this.tabObecne.Controls.Add(this.fcmbDruh);
            this.tabObecne.Controls.Add(this.label4);
            this.tabObecne.Controls.Add(this.fcmdAutoZarazenoDo);
            this.tabObecne.Controls.Add(this.ftxtSPZ);
            this.tabObecne.Controls.Add(this.label3);
            this.tabObecne.Controls.Add(this.ftxtNazev);
            this.tabObecne.Controls.Add(this.label2);
            this.tabObecne.Location = new System.Drawing.Point(4, 22);
            this.tabObecne.Name = "tabObecne";
            this.tabObecne.Size = new System.Drawing.Size(716, 323);
            this.tabObecne.TabIndex = 0;
            this.tabObecne.Text = "Obecné";
            // 
            // groupSeznamFirem
            //
            this.groupSeznamFirem.Controls.Add(this.fcmdOdebrat);
            this.groupSeznamFirem.Controls.Add(this.fcmdPridat);
            this.groupSeznamFirem.Controls.Add(this.lbSeznamFirem);
            this.groupSeznamFirem.Location = new System.Drawing.Point(280, 232);
            this.groupSeznamFirem.Name = "groupSeznamFirem";
            this.groupSeznamFirem.Size = new System.Drawing.Size(344, 88);
            this.groupSeznamFirem.TabIndex = 26;
            this.groupSeznamFirem.TabStop = false;
            this.groupSeznamFirem.Text = "Seznam dalších firem, pro které auto jezdí";
            this.groupSeznamFirem.Visible = false;
            // 
            // fcmdOdebrat
            // 
            this.fcmdOdebrat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdOdebrat.Location = new System.Drawing.Point(256, 45);
            this.fcmdOdebrat.Name = "fcmdOdebrat";
            this.fcmdOdebrat.Size = new System.Drawing.Size(75, 23);
            this.fcmdOdebrat.TabIndex = 15;
            this.fcmdOdebrat.Text = "Odebrat";
            this.fcmdOdebrat.Click += new System.EventHandler(this.fcmdOdebrat_Click);
            // 
            // fcmdPridat
            // 
            this.fcmdPridat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdPridat.Location = new System.Drawing.Point(256, 16);
            this.fcmdPridat.Name = "fcmdPridat";
            this.fcmdPridat.Size = new System.Drawing.Size(75, 23);
            this.fcmdPridat.TabIndex = 13;
            this.fcmdPridat.Text = "Přidat";
            this.fcmdPridat.Click += new System.EventHandler(this.fcmdPridat_Click);
            // 
            // lbSeznamFirem
            // 
            this.lbSeznamFirem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSeznamFirem.Location = new System.Drawing.Point(8, 15);
            this.lbSeznamFirem.Name = "lbSeznamFirem";
            this.lbSeznamFirem.Size = new System.Drawing.Size(240, 67);
            this.lbSeznamFirem.TabIndex = 0;
            // 
            // dtpUkonceniProvozu
            // 
            this.dtpUkonceniProvozu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpUkonceniProvozu.Location = new System.Drawing.Point(136, 232);
            this.dtpUkonceniProvozu.Name = "dtpUkonceniProvozu";
            this.dtpUkonceniProvozu.ShowCheckBox = true;
            this.dtpUkonceniProvozu.Size = new System.Drawing.Size(104, 20);
            this.dtpUkonceniProvozu.TabIndex = 25;
            this.dtpUkonceniProvozu.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(136, 216);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 16);
            this.label10.TabIndex = 24;
            this.label10.Text = "Ukončení provozu:";
            // 
            // dtpZahajeniProvozu
            // 
            this.dtpZahajeniProvozu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpZahajeniProvozu.Location = new System.Drawing.Point(8, 232);
            this.dtpZahajeniProvozu.Name = "dtpZahajeniProvozu";
            this.dtpZahajeniProvozu.ShowCheckBox = true;
            this.dtpZahajeniProvozu.Size = new System.Drawing.Size(104, 20);
            this.dtpZahajeniProvozu.TabIndex = 23;
            this.dtpZahajeniProvozu.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 216);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 22;
            this.label9.Text = "Zahájení provozu:";
            // 
            // dtpUzaverkaKeDni
            // 
            this.dtpUzaverkaKeDni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpUzaverkaKeDni.Location = new System.Drawing.Point(8, 184);
            this.dtpUzaverkaKeDni.Name = "dtpUzaverkaKeDni";
            this.dtpUzaverkaKeDni.ShowCheckBox = true;
            this.dtpUzaverkaKeDni.Size = new System.Drawing.Size(104, 20);
            this.dtpUzaverkaKeDni.TabIndex = 21;
            this.dtpUzaverkaKeDni.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
            // 
            // grpTyp
            // 
            this.grpTyp.Controls.Add(this.label8);
            this.grpTyp.Controls.Add(this.fcmdUrcenyRidic);
            this.grpTyp.Controls.Add(this.fcmdFirmy);
            this.grpTyp.Controls.Add(this.label7);
            this.grpTyp.Controls.Add(this.fcmbVMajetkuFirmy);
            this.grpTyp.Controls.Add(this.fradioTyp2);
            this.grpTyp.Controls.Add(this.fradioTyp1);
            this.grpTyp.Controls.Add(this.fradioTyp3);
            this.grpTyp.Controls.Add(this.chViceFirem);
            this.grpTyp.Controls.Add(this.panelTypOsoby);
            this.grpTyp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpTyp.Location = new System.Drawing.Point(280, 8);
            this.grpTyp.Name = "grpTyp";
            this.grpTyp.Size = new System.Drawing.Size(344, 216);
            this.grpTyp.TabIndex = 15;
            this.grpTyp.TabStop = false;
            this.grpTyp.Text = " Typ ";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 145);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 16);
            this.label8.TabIndex = 15;
            this.label8.Text = "&Určený řidič :";
            // 
            // fcmdUrcenyRidic
            // 
            this.fcmdUrcenyRidic.AllowDrop = true;
            this.fcmdUrcenyRidic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcmdUrcenyRidic.Location = new System.Drawing.Point(16, 163);
            this.fcmdUrcenyRidic.Name = "fcmdUrcenyRidic";
            this.fcmdUrcenyRidic.Size = new System.Drawing.Size(232, 21);
            this.fcmdUrcenyRidic.TabIndex = 14;
            this.fcmdUrcenyRidic.SelectedIndexChanged += new System.EventHandler(this.fcmdUrcenyRidic_SelectedIndexChanged);
            this.fcmdUrcenyRidic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fcmdUrcenyRidic_KeyDown);
            // 
            // fcmdFirmy
            // 
            this.fcmdFirmy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdFirmy.Location = new System.Drawing.Point(255, 96);
            this.fcmdFirmy.Name = "fcmdFirmy";
            this.fcmdFirmy.Size = new System.Drawing.Size(73, 23);
            this.fcmdFirmy.TabIndex = 13;
            this.fcmdFirmy.Text = "Firmy";
            this.fcmdFirmy.Visible = false;
            this.fcmdFirmy.Click += new System.EventHandler(this.fcmdFirmy_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(144, 16);
            this.label7.TabIndex = 12;
            this.label7.Text = "V majetku firmy:";
            // 
            // fcmbVMajetkuFirmy
            // 
            this.fcmbVMajetkuFirmy.AllowDrop = true;
            this.fcmbVMajetkuFirmy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcmbVMajetkuFirmy.Location = new System.Drawing.Point(16, 96);
            this.fcmbVMajetkuFirmy.Name = "fcmbVMajetkuFirmy";
            this.fcmbVMajetkuFirmy.Size = new System.Drawing.Size(232, 21);
            this.fcmbVMajetkuFirmy.TabIndex = 11;
            this.fcmbVMajetkuFirmy.SelectedIndexChanged += new System.EventHandler(this.fcmbVMajetkuFirmy_SelectedIndexChanged);
            this.fcmbVMajetkuFirmy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fcmbVMajetkuFirmy_KeyDown);
            // 
            // fradioTyp2
            // 
            this.fradioTyp2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioTyp2.Location = new System.Drawing.Point(16, 34);
            this.fradioTyp2.Name = "fradioTyp2";
            this.fradioTyp2.Size = new System.Drawing.Size(304, 24);
            this.fradioTyp2.TabIndex = 1;
            this.fradioTyp2.Text = "Soukromé auto bez nároku na základní náhradu";
            this.fradioTyp2.CheckedChanged += new System.EventHandler(this.fradioTyp2_CheckedChanged);
            // 
            // fradioTyp1
            // 
            this.fradioTyp1.Checked = true;
            this.fradioTyp1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioTyp1.Location = new System.Drawing.Point(16, 16);
            this.fradioTyp1.Name = "fradioTyp1";
            this.fradioTyp1.Size = new System.Drawing.Size(192, 24);
            this.fradioTyp1.TabIndex = 0;
            this.fradioTyp1.TabStop = true;
            this.fradioTyp1.Text = "&Soukromé auto";
            this.fradioTyp1.CheckedChanged += new System.EventHandler(this.fradioTyp1_CheckedChanged);
            // 
            // fradioTyp3
            // 
            this.fradioTyp3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioTyp3.Location = new System.Drawing.Point(16, 52);
            this.fradioTyp3.Name = "fradioTyp3";
            this.fradioTyp3.Size = new System.Drawing.Size(192, 24);
            this.fradioTyp3.TabIndex = 0;
            this.fradioTyp3.Text = "&Firemní auto";
            this.fradioTyp3.CheckedChanged += new System.EventHandler(this.fradioTyp3_CheckedChanged);
            // 
            // chViceFirem
            // 
            this.chViceFirem.Location = new System.Drawing.Point(19, 116);
            this.chViceFirem.Name = "chViceFirem";
            this.chViceFirem.Size = new System.Drawing.Size(144, 24);
            this.chViceFirem.TabIndex = 17;
            this.chViceFirem.Text = "Auto jezdí pro více firem";
            this.chViceFirem.Visible = false;
            this.chViceFirem.CheckedChanged += new System.EventHandler(this.chViceFirem_CheckedChanged);
            // 
            // panelTypOsoby
            // 
            this.panelTypOsoby.Controls.Add(this.label27);
            this.panelTypOsoby.Controls.Add(this.radioZamestnanec);
            this.panelTypOsoby.Controls.Add(this.radioPodnikatel);
            this.panelTypOsoby.Location = new System.Drawing.Point(8, 181);
            this.panelTypOsoby.Name = "panelTypOsoby";
            this.panelTypOsoby.Size = new System.Drawing.Size(328, 32);
            this.panelTypOsoby.TabIndex = 16;
            this.panelTypOsoby.Visible = false;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 8);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 16);
            this.label27.TabIndex = 2;
            this.label27.Text = "Majitel je:";
            // 
            // radioZamestnanec
            // 
            this.radioZamestnanec.Location = new System.Drawing.Point(224, 4);
            this.radioZamestnanec.Name = "radioZamestnanec";
            this.radioZamestnanec.Size = new System.Drawing.Size(96, 24);
            this.radioZamestnanec.TabIndex = 1;
            this.radioZamestnanec.Text = "Zaměstnanec";
            // 
            // radioPodnikatel
            // 
            this.radioPodnikatel.Location = new System.Drawing.Point(64, 4);
            this.radioPodnikatel.Name = "radioPodnikatel";
            this.radioPodnikatel.Size = new System.Drawing.Size(160, 24);
            this.radioPodnikatel.TabIndex = 0;
            this.radioPodnikatel.Text = "Podnikatel (fyzická osoba)";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 168);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 14;
            this.label6.Text = "&Uzávěrka ke dni:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Druh:";
            // 
            // fcmbDruh
            // 
            this.fcmbDruh.AllowDrop = true;
            this.fcmbDruh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcmbDruh.Location = new System.Drawing.Point(8, 144);
            this.fcmbDruh.Name = "fcmbDruh";
            this.fcmbDruh.Size = new System.Drawing.Size(232, 21);
            this.fcmbDruh.TabIndex = 11;
            this.fcmbDruh.SelectedIndexChanged += new System.EventHandler(this.fcmbDruh_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Auto zařazeno do útvaru, divize firmy:";
            // 
            // fcmdAutoZarazenoDo
            // 
            this.fcmdAutoZarazenoDo.AllowDrop = true;
            this.fcmdAutoZarazenoDo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcmdAutoZarazenoDo.Location = new System.Drawing.Point(8, 104);
            this.fcmdAutoZarazenoDo.Name = "fcmdAutoZarazenoDo";
            this.fcmdAutoZarazenoDo.Size = new System.Drawing.Size(232, 21);
            this.fcmdAutoZarazenoDo.TabIndex = 9;
            this.fcmdAutoZarazenoDo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fcmdAutoZarazenoDo_KeyDown);
            // 
            // ftxtSPZ
            // 
            this.ftxtSPZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtSPZ.Location = new System.Drawing.Point(8, 64);
            this.ftxtSPZ.Name = "ftxtSPZ";
            this.ftxtSPZ.Size = new System.Drawing.Size(104, 20);
            this.ftxtSPZ.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "S&PZ:";
            // 
            // ftxtNazev
            // 
            this.ftxtNazev.BackColor = System.Drawing.Color.White;
            this.ftxtNazev.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtNazev.Location = new System.Drawing.Point(8, 24);
            this.ftxtNazev.Name = "ftxtNazev";
            this.ftxtNazev.Size = new System.Drawing.Size(232, 20);
            this.ftxtNazev.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Ná&zev:";
            // 
            // tabSpotreba
            // 
            this.tabSpotreba.Controls.Add(this.panelTypSpotreby);
            this.tabSpotreba.Controls.Add(this.panelRozsirena);
            this.tabSpotreba.Controls.Add(this.panelSpotreba1);
            this.tabSpotreba.Location = new System.Drawing.Point(4, 22);
            this.tabSpotreba.Name = "tabSpotreba";
            this.tabSpotreba.Size = new System.Drawing.Size(716, 323);
            this.tabSpotreba.TabIndex = 1;
            this.tabSpotreba.Text = "Spotřeba";
            // 
            // panelTypSpotreby
            // 
            this.panelTypSpotreby.Controls.Add(this.radioRozsirena);
            this.panelTypSpotreby.Controls.Add(this.radioJednoducha);
            this.panelTypSpotreby.Location = new System.Drawing.Point(8, 8);
            this.panelTypSpotreby.Name = "panelTypSpotreby";
            this.panelTypSpotreby.Size = new System.Drawing.Size(520, 32);
            this.panelTypSpotreby.TabIndex = 10;
            // 
            // radioRozsirena
            // 
            this.radioRozsirena.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioRozsirena.Location = new System.Drawing.Point(192, 8);
            this.radioRozsirena.Name = "radioRozsirena";
            this.radioRozsirena.Size = new System.Drawing.Size(240, 16);
            this.radioRozsirena.TabIndex = 1;
            this.radioRozsirena.Text = "Rozšířené normy spotřeby";
            // 
            // radioJednoducha
            // 
            this.radioJednoducha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioJednoducha.Location = new System.Drawing.Point(8, 8);
            this.radioJednoducha.Name = "radioJednoducha";
            this.radioJednoducha.Size = new System.Drawing.Size(176, 16);
            this.radioJednoducha.TabIndex = 0;
            this.radioJednoducha.Text = "Jednoduchá norma spotřeby";
            this.radioJednoducha.CheckedChanged += new System.EventHandler(this.radioJednoducha_CheckedChanged);
            // 
            // panelRozsirena
            // 
            this.panelRozsirena.Controls.Add(this.gridMotohodiny);
            this.panelRozsirena.Controls.Add(this.gridPrechody);
            this.panelRozsirena.Controls.Add(this.gridJizda);
            this.panelRozsirena.Controls.Add(this.checkLetniZimni);
            this.panelRozsirena.Controls.Add(this.label40);
            this.panelRozsirena.Controls.Add(this.labelLetniZimni);
            this.panelRozsirena.Controls.Add(this.label38);
            this.panelRozsirena.Controls.Add(this.label37);
            this.panelRozsirena.Location = new System.Drawing.Point(8, 45);
            this.panelRozsirena.Name = "panelRozsirena";
            this.panelRozsirena.Size = new System.Drawing.Size(624, 267);
            this.panelRozsirena.TabIndex = 11;
            // 
            // gridMotohodiny
            // 
            this.gridMotohodiny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.gridMotohodiny.AutoSizeMinHeight = 10;
            this.gridMotohodiny.AutoSizeMinWidth = 10;
            this.gridMotohodiny.AutoStretchColumnsToFitWidth = false;
            this.gridMotohodiny.AutoStretchRowsToFitHeight = false;
            this.gridMotohodiny.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridMotohodiny.CustomSort = false;
            this.gridMotohodiny.GridToolTipActive = true;
            this.gridMotohodiny.Location = new System.Drawing.Point(314, 24);
            this.gridMotohodiny.Name = "gridMotohodiny";
            this.gridMotohodiny.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridMotohodiny.Size = new System.Drawing.Size(304, 120);
            this.gridMotohodiny.TabIndex = 8;
            // 
            // gridPrechody
            // 
            this.gridPrechody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.gridPrechody.AutoSizeMinHeight = 10;
            this.gridPrechody.AutoSizeMinWidth = 10;
            this.gridPrechody.AutoStretchColumnsToFitWidth = false;
            this.gridPrechody.AutoStretchRowsToFitHeight = false;
            this.gridPrechody.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridPrechody.CustomSort = false;
            this.gridPrechody.GridToolTipActive = true;
            this.gridPrechody.Location = new System.Drawing.Point(314, 168);
            this.gridPrechody.Name = "gridPrechody";
            this.gridPrechody.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridPrechody.Size = new System.Drawing.Size(304, 96);
            this.gridPrechody.TabIndex = 0;
            // 
            // gridJizda
            // 
            this.gridJizda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.gridJizda.AutoSizeMinHeight = 10;
            this.gridJizda.AutoSizeMinWidth = 10;
            this.gridJizda.AutoStretchColumnsToFitWidth = false;
            this.gridJizda.AutoStretchRowsToFitHeight = false;
            this.gridJizda.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridJizda.CustomSort = false;
            this.gridJizda.GridToolTipActive = true;
            this.gridJizda.Location = new System.Drawing.Point(7, 24);
            this.gridJizda.Name = "gridJizda";
            this.gridJizda.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridJizda.Size = new System.Drawing.Size(304, 120);
            this.gridJizda.TabIndex = 0;
            // 
            // checkLetniZimni
            // 
            this.checkLetniZimni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkLetniZimni.Location = new System.Drawing.Point(16, 168);
            this.checkLetniZimni.Name = "checkLetniZimni";
            this.checkLetniZimni.Size = new System.Drawing.Size(192, 24);
            this.checkLetniZimni.TabIndex = 4;
            this.checkLetniZimni.Text = "Rozlišovat letní a zimní normy";
            this.checkLetniZimni.CheckedChanged += new System.EventHandler(this.checkLetniZimni_CheckedChanged);
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(16, 200);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(232, 48);
            this.label40.TabIndex = 3;
            this.label40.Text = "V případě, že nerozlišujete letní a zimní normy, vyplňujte pouze sloupec letní.";
            // 
            // labelLetniZimni
            // 
            this.labelLetniZimni.Location = new System.Drawing.Point(312, 152);
            this.labelLetniZimni.Name = "labelLetniZimni";
            this.labelLetniZimni.Size = new System.Drawing.Size(288, 16);
            this.labelLetniZimni.TabIndex = 2;
            this.labelLetniZimni.Text = "Přechod na letní a zimní normu v rámci jednotlivých let :";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(312, 8);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(224, 16);
            this.label38.TabIndex = 1;
            this.label38.Text = "Normy spotřeby pro motohodiny (l / mth) :";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(8, 8);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(136, 16);
            this.label37.TabIndex = 0;
            this.label37.Text = "Normy spotřeby pro jízdu :";
            // 
            // panelSpotreba1
            // 
            this.panelSpotreba1.Controls.Add(this.label18);
            this.panelSpotreba1.Controls.Add(this.label17);
            this.panelSpotreba1.Controls.Add(this.ftxtSpotrebaTotal);
            this.panelSpotreba1.Controls.Add(this.label16);
            this.panelSpotreba1.Controls.Add(this.ftxtSpotreba5);
            this.panelSpotreba1.Controls.Add(this.label15);
            this.panelSpotreba1.Controls.Add(this.ftxtSpotreba4);
            this.panelSpotreba1.Controls.Add(this.label14);
            this.panelSpotreba1.Controls.Add(this.ftxtSpotreba3);
            this.panelSpotreba1.Controls.Add(this.label13);
            this.panelSpotreba1.Controls.Add(this.ftxtSpotreba2);
            this.panelSpotreba1.Controls.Add(this.label12);
            this.panelSpotreba1.Controls.Add(this.ftxtSpotreba1);
            this.panelSpotreba1.Controls.Add(this.label11);
            this.panelSpotreba1.Location = new System.Drawing.Point(8, 48);
            this.panelSpotreba1.Name = "panelSpotreba1";
            this.panelSpotreba1.Size = new System.Drawing.Size(504, 248);
            this.panelSpotreba1.TabIndex = 9;
            this.panelSpotreba1.Visible = false;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 168);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(408, 32);
            this.label18.TabIndex = 22;
            this.label18.Text = "(Vyplňte všechny normy, které máte uvedeny v technickém průkazu, bez rozlišení pr" +
                "o jaký provoz jsou určeny.)";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(112, 146);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(216, 16);
            this.label17.TabIndex = 21;
            this.label17.Text = "l/100 Km - průměrná norma spotřeby";
            // 
            // ftxtSpotrebaTotal
            // 
            this.ftxtSpotrebaTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtSpotrebaTotal.Enabled = false;
            this.ftxtSpotrebaTotal.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.ftxtSpotrebaTotal.Location = new System.Drawing.Point(8, 144);
            this.ftxtSpotrebaTotal.Name = "ftxtSpotrebaTotal";
            this.ftxtSpotrebaTotal.Size = new System.Drawing.Size(100, 20);
            this.ftxtSpotrebaTotal.TabIndex = 20;
            this.ftxtSpotrebaTotal.Text = "";
            this.ftxtSpotrebaTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(112, 122);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 16);
            this.label16.TabIndex = 19;
            this.label16.Text = "l/100 Km";
            // 
            // ftxtSpotreba5
            // 
            this.ftxtSpotreba5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtSpotreba5.Location = new System.Drawing.Point(8, 120);
            this.ftxtSpotreba5.Name = "ftxtSpotreba5";
            this.ftxtSpotreba5.Size = new System.Drawing.Size(100, 20);
            this.ftxtSpotreba5.TabIndex = 18;
            this.ftxtSpotreba5.Text = "";
            this.ftxtSpotreba5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(112, 98);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 16);
            this.label15.TabIndex = 17;
            this.label15.Text = "l/100 Km";
            // 
            // ftxtSpotreba4
            // 
            this.ftxtSpotreba4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtSpotreba4.Location = new System.Drawing.Point(8, 96);
            this.ftxtSpotreba4.Name = "ftxtSpotreba4";
            this.ftxtSpotreba4.Size = new System.Drawing.Size(100, 20);
            this.ftxtSpotreba4.TabIndex = 16;
            this.ftxtSpotreba4.Text = "";
            this.ftxtSpotreba4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(112, 74);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 16);
            this.label14.TabIndex = 15;
            this.label14.Text = "l/100 Km";
            // 
            // ftxtSpotreba3
            // 
            this.ftxtSpotreba3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtSpotreba3.Location = new System.Drawing.Point(8, 72);
            this.ftxtSpotreba3.Name = "ftxtSpotreba3";
            this.ftxtSpotreba3.Size = new System.Drawing.Size(100, 20);
            this.ftxtSpotreba3.TabIndex = 14;
            this.ftxtSpotreba3.Text = "";
            this.ftxtSpotreba3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(112, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 16);
            this.label13.TabIndex = 13;
            this.label13.Text = "l/100 Km";
            // 
            // ftxtSpotreba2
            // 
            this.ftxtSpotreba2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtSpotreba2.Location = new System.Drawing.Point(8, 48);
            this.ftxtSpotreba2.Name = "ftxtSpotreba2";
            this.ftxtSpotreba2.Size = new System.Drawing.Size(100, 20);
            this.ftxtSpotreba2.TabIndex = 12;
            this.ftxtSpotreba2.Text = "";
            this.ftxtSpotreba2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(113, 27);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 16);
            this.label12.TabIndex = 11;
            this.label12.Text = "l/100 Km";
            // 
            // ftxtSpotreba1
            // 
            this.ftxtSpotreba1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtSpotreba1.Location = new System.Drawing.Point(8, 24);
            this.ftxtSpotreba1.Name = "ftxtSpotreba1";
            this.ftxtSpotreba1.Size = new System.Drawing.Size(100, 20);
            this.ftxtSpotreba1.TabIndex = 10;
            this.ftxtSpotreba1.Text = "";
            this.ftxtSpotreba1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(216, 16);
            this.label11.TabIndex = 9;
            this.label11.Text = "Normy spotřeby uvedené v TP :";
            // 
            // tabPHM
            // 
            this.tabPHM.Controls.Add(this.groupLPG);
            this.tabPHM.Controls.Add(this.panel1);
            this.tabPHM.Controls.Add(this.fcheckLPG);
            this.tabPHM.Controls.Add(this.fradioPalivo3);
            this.tabPHM.Controls.Add(this.fradioPalivo1);
            this.tabPHM.Controls.Add(this.label19);
            this.tabPHM.Controls.Add(this.fradioPalivo2);
            this.tabPHM.Controls.Add(this.fradioPalivo4);
            this.tabPHM.Controls.Add(this.fradioPalivo6);
            this.tabPHM.Controls.Add(this.fradioPalivo7);
            this.tabPHM.Controls.Add(this.fradioPalivo5);
            this.tabPHM.Location = new System.Drawing.Point(4, 22);
            this.tabPHM.Name = "tabPHM";
            this.tabPHM.Size = new System.Drawing.Size(716, 323);
            this.tabPHM.TabIndex = 2;
            this.tabPHM.Text = "PHM";
            // 
            // groupLPG
            // 
            this.groupLPG.Controls.Add(this.label33);
            this.groupLPG.Controls.Add(this.label32);
            this.groupLPG.Controls.Add(this.cenaLPG);
            this.groupLPG.Controls.Add(this.kmNaBenzin);
            this.groupLPG.Controls.Add(this.radioLPGporucha);
            this.groupLPG.Controls.Add(this.radioLPGbenzin);
            this.groupLPG.Controls.Add(this.label31);
            this.groupLPG.Controls.Add(this.label30);
            this.groupLPG.Location = new System.Drawing.Point(294, 112);
            this.groupLPG.Name = "groupLPG";
            this.groupLPG.Size = new System.Drawing.Size(264, 136);
            this.groupLPG.TabIndex = 14;
            this.groupLPG.TabStop = false;
            this.groupLPG.Text = "Nastavení pro LPG";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(178, 104);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(40, 16);
            this.label33.TabIndex = 9;
            this.label33.Text = "Kč / l";
            this.label33.Visible = false;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(8, 104);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(112, 23);
            this.label32.TabIndex = 8;
            this.label32.Text = "Cenu za nákup LPG :";
            this.label32.Visible = false;
            // 
            // cenaLPG
            // 
            this.cenaLPG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cenaLPG.Location = new System.Drawing.Point(121, 100);
            this.cenaLPG.Name = "cenaLPG";
            this.cenaLPG.Size = new System.Drawing.Size(48, 20);
            this.cenaLPG.TabIndex = 7;
            this.cenaLPG.Text = "";
            this.cenaLPG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cenaLPG.Visible = false;
            // 
            // kmNaBenzin
            // 
            this.kmNaBenzin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.kmNaBenzin.Location = new System.Drawing.Point(179, 40);
            this.kmNaBenzin.Name = "kmNaBenzin";
            this.kmNaBenzin.Size = new System.Drawing.Size(48, 20);
            this.kmNaBenzin.TabIndex = 6;
            this.kmNaBenzin.Text = "";
            this.kmNaBenzin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radioLPGporucha
            // 
            this.radioLPGporucha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioLPGporucha.Location = new System.Drawing.Point(16, 64);
            this.radioLPGporucha.Name = "radioLPGporucha";
            this.radioLPGporucha.Size = new System.Drawing.Size(240, 24);
            this.radioLPGporucha.TabIndex = 5;
            this.radioLPGporucha.Text = "Celá jízda projeta na benzin (porucha LPG)";
            // 
            // radioLPGbenzin
            // 
            this.radioLPGbenzin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioLPGbenzin.Location = new System.Drawing.Point(16, 40);
            this.radioLPGbenzin.Name = "radioLPGbenzin";
            this.radioLPGbenzin.Size = new System.Drawing.Size(168, 24);
            this.radioLPGbenzin.TabIndex = 4;
            this.radioLPGbenzin.Text = "Počet km ujetých na benzin :";
            this.radioLPGbenzin.CheckedChanged += new System.EventHandler(this.radioLPGbenzin_CheckedChanged);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(233, 44);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(23, 16);
            this.label31.TabIndex = 3;
            this.label31.Text = "km";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(8, 24);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(168, 23);
            this.label30.TabIndex = 0;
            this.label30.Text = "V každé nové jízdě uvést :";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.cenaZaLitr);
            this.panel1.Controls.Add(this.radioCenyDoklad);
            this.panel1.Controls.Add(this.radioCenyMF);
            this.panel1.Controls.Add(this.label28);
            this.panel1.Location = new System.Drawing.Point(295, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 96);
            this.panel1.TabIndex = 13;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(210, 62);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(32, 23);
            this.label29.TabIndex = 4;
            this.label29.Text = "Kč / l";
            // 
            // cenaZaLitr
            // 
            this.cenaZaLitr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cenaZaLitr.Location = new System.Drawing.Point(148, 57);
            this.cenaZaLitr.Name = "cenaZaLitr";
            this.cenaZaLitr.Size = new System.Drawing.Size(57, 20);
            this.cenaZaLitr.TabIndex = 3;
            this.cenaZaLitr.Text = "";
            this.cenaZaLitr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radioCenyDoklad
            // 
            this.radioCenyDoklad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCenyDoklad.Location = new System.Drawing.Point(17, 56);
            this.radioCenyDoklad.Name = "radioCenyDoklad";
            this.radioCenyDoklad.Size = new System.Drawing.Size(134, 24);
            this.radioCenyDoklad.TabIndex = 2;
            this.radioCenyDoklad.Text = "Použít cenu z dokladu";
            this.radioCenyDoklad.CheckedChanged += new System.EventHandler(this.radioCenyDoklad_CheckedChanged);
            // 
            // radioCenyMF
            // 
            this.radioCenyMF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCenyMF.Location = new System.Drawing.Point(17, 31);
            this.radioCenyMF.Name = "radioCenyMF";
            this.radioCenyMF.Size = new System.Drawing.Size(239, 24);
            this.radioCenyMF.TabIndex = 1;
            this.radioCenyMF.Text = "Použít ceny PHM stanovené MF a MPaSV";
            this.radioCenyMF.CheckedChanged += new System.EventHandler(this.radioCenyMF_CheckedChanged);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(8, 13);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(184, 16);
            this.label28.TabIndex = 0;
            this.label28.Text = "V každé nové jízdě :";
            // 
            // fcheckLPG
            // 
            this.fcheckLPG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcheckLPG.Location = new System.Drawing.Point(16, 229);
            this.fcheckLPG.Name = "fcheckLPG";
            this.fcheckLPG.Size = new System.Drawing.Size(104, 24);
            this.fcheckLPG.TabIndex = 12;
            this.fcheckLPG.Text = "LPG";
            this.fcheckLPG.CheckedChanged += new System.EventHandler(this.fcheckLPG_CheckedChanged);
            // 
            // fradioPalivo3
            // 
            this.fradioPalivo3.Checked = true;
            this.fradioPalivo3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioPalivo3.Location = new System.Drawing.Point(16, 83);
            this.fradioPalivo3.Name = "fradioPalivo3";
            this.fradioPalivo3.Size = new System.Drawing.Size(160, 27);
            this.fradioPalivo3.TabIndex = 11;
            this.fradioPalivo3.TabStop = true;
            this.fradioPalivo3.Text = "Natural BA 95 (Super 95)";
            // 
            // fradioPalivo1
            // 
            this.fradioPalivo1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioPalivo1.Location = new System.Drawing.Point(16, 29);
            this.fradioPalivo1.Name = "fradioPalivo1";
            this.fradioPalivo1.Size = new System.Drawing.Size(104, 24);
            this.fradioPalivo1.TabIndex = 11;
            this.fradioPalivo1.Text = "Special BA 91";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(216, 16);
            this.label19.TabIndex = 10;
            this.label19.Text = "Druh pohonných hmot pro vozidlo :";
            // 
            // fradioPalivo2
            // 
            this.fradioPalivo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioPalivo2.Location = new System.Drawing.Point(16, 54);
            this.fradioPalivo2.Name = "fradioPalivo2";
            this.fradioPalivo2.Size = new System.Drawing.Size(160, 31);
            this.fradioPalivo2.TabIndex = 11;
            this.fradioPalivo2.Text = "Special BA 91 (Normal 91)";
            // 
            // fradioPalivo4
            // 
            this.fradioPalivo4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioPalivo4.Location = new System.Drawing.Point(16, 110);
            this.fradioPalivo4.Name = "fradioPalivo4";
            this.fradioPalivo4.Size = new System.Drawing.Size(104, 24);
            this.fradioPalivo4.TabIndex = 11;
            this.fradioPalivo4.Text = "Super BA 96";
            // 
            // fradioPalivo6
            // 
            this.fradioPalivo6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioPalivo6.Location = new System.Drawing.Point(16, 162);
            this.fradioPalivo6.Name = "fradioPalivo6";
            this.fradioPalivo6.Size = new System.Drawing.Size(104, 24);
            this.fradioPalivo6.TabIndex = 11;
            this.fradioPalivo6.Text = "Nafta";
            this.fradioPalivo6.CheckedChanged += new System.EventHandler(this.fradioPalivo6_CheckedChanged);
            // 
            // fradioPalivo7
            // 
            this.fradioPalivo7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioPalivo7.Location = new System.Drawing.Point(16, 185);
            this.fradioPalivo7.Name = "fradioPalivo7";
            this.fradioPalivo7.Size = new System.Drawing.Size(104, 24);
            this.fradioPalivo7.TabIndex = 11;
            this.fradioPalivo7.Text = "Bionafta";
            this.fradioPalivo7.CheckedChanged += new System.EventHandler(this.fradioPalivo7_CheckedChanged);
            // 
            // fradioPalivo5
            // 
            this.fradioPalivo5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioPalivo5.Location = new System.Drawing.Point(16, 135);
            this.fradioPalivo5.Name = "fradioPalivo5";
            this.fradioPalivo5.Size = new System.Drawing.Size(240, 27);
            this.fradioPalivo5.TabIndex = 11;
            this.fradioPalivo5.Text = "Super Plus BA 98 (Natural 98, Super 98)";
            // 
            // tabNadrz
            // 
            this.tabNadrz.Controls.Add(this.panelNadrz);
            this.tabNadrz.Location = new System.Drawing.Point(4, 22);
            this.tabNadrz.Name = "tabNadrz";
            this.tabNadrz.Size = new System.Drawing.Size(716, 323);
            this.tabNadrz.TabIndex = 4;
            this.tabNadrz.Text = "Nádrž";
            // 
            // panelNadrz
            // 
            this.panelNadrz.Controls.Add(this.kapacitaNadrze);
            this.panelNadrz.Controls.Add(this.radioStavMeziNakupy);
            this.panelNadrz.Controls.Add(this.fradioSledovatStavNadrze);
            this.panelNadrz.Controls.Add(this.fradioSledovatPrumSpotrebu);
            this.panelNadrz.Controls.Add(this.label20);
            this.panelNadrz.Controls.Add(this.gridNadrz);
            this.panelNadrz.Enabled = false;
            this.panelNadrz.Location = new System.Drawing.Point(0, 0);
            this.panelNadrz.Name = "panelNadrz";
            this.panelNadrz.Size = new System.Drawing.Size(632, 304);
            this.panelNadrz.TabIndex = 13;
            // 
            // kapacitaNadrze
            // 
            this.kapacitaNadrze.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.kapacitaNadrze.Location = new System.Drawing.Point(108, 14);
            this.kapacitaNadrze.Name = "kapacitaNadrze";
            this.kapacitaNadrze.Size = new System.Drawing.Size(72, 20);
            this.kapacitaNadrze.TabIndex = 13;
            this.kapacitaNadrze.Text = "";
            this.kapacitaNadrze.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radioStavMeziNakupy
            // 
            this.radioStavMeziNakupy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioStavMeziNakupy.Location = new System.Drawing.Point(20, 80);
            this.radioStavMeziNakupy.Name = "radioStavMeziNakupy";
            this.radioStavMeziNakupy.Size = new System.Drawing.Size(284, 24);
            this.radioStavMeziNakupy.TabIndex = 12;
            this.radioStavMeziNakupy.Text = "Sledovat stav nádrže mezi jednotlivými nákupy PHM";
            this.radioStavMeziNakupy.Visible = false;
            this.radioStavMeziNakupy.CheckedChanged += new System.EventHandler(this.radioStavMeziNakupy_CheckedChanged);
            // 
            // fradioSledovatStavNadrze
            // 
            this.fradioSledovatStavNadrze.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioSledovatStavNadrze.Location = new System.Drawing.Point(20, 60);
            this.fradioSledovatStavNadrze.Name = "fradioSledovatStavNadrze";
            this.fradioSledovatStavNadrze.Size = new System.Drawing.Size(304, 24);
            this.fradioSledovatStavNadrze.TabIndex = 11;
            this.fradioSledovatStavNadrze.Text = "Sledovat stav nádrže podle předpokládané spotřeby";
            this.fradioSledovatStavNadrze.CheckedChanged += new System.EventHandler(this.fradioSledovatStavNadrze_CheckedChanged);
            // 
            // fradioSledovatPrumSpotrebu
            // 
            this.fradioSledovatPrumSpotrebu.Checked = true;
            this.fradioSledovatPrumSpotrebu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fradioSledovatPrumSpotrebu.Location = new System.Drawing.Point(20, 40);
            this.fradioSledovatPrumSpotrebu.Name = "fradioSledovatPrumSpotrebu";
            this.fradioSledovatPrumSpotrebu.Size = new System.Drawing.Size(248, 24);
            this.fradioSledovatPrumSpotrebu.TabIndex = 10;
            this.fradioSledovatPrumSpotrebu.TabStop = true;
            this.fradioSledovatPrumSpotrebu.Text = "Sledovat průměrnou spotřebu za měsíc";
            this.fradioSledovatPrumSpotrebu.CheckedChanged += new System.EventHandler(this.fradioSledovatPrumSpotrebu_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(16, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 16);
            this.label20.TabIndex = 8;
            this.label20.Text = "Kapacita nádrže :";
            // 
            // gridNadrz
            // 
            this.gridNadrz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridNadrz.AutoSizeMinHeight = 10;
            this.gridNadrz.AutoSizeMinWidth = 10;
            this.gridNadrz.AutoStretchColumnsToFitWidth = false;
            this.gridNadrz.AutoStretchRowsToFitHeight = false;
            this.gridNadrz.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridNadrz.CustomSort = false;
            this.gridNadrz.GridToolTipActive = true;
            this.gridNadrz.Location = new System.Drawing.Point(16, 112);
            this.gridNadrz.Name = "gridNadrz";
            this.gridNadrz.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridNadrz.Size = new System.Drawing.Size(608, 176);
            this.gridNadrz.TabIndex = 0;
            // 
            // tabTachometr
            // 
            this.tabTachometr.Controls.Add(this.panelTachoTyp);
            this.tabTachometr.Controls.Add(this.gridTachometr);
            this.tabTachometr.Location = new System.Drawing.Point(4, 22);
            this.tabTachometr.Name = "tabTachometr";
            this.tabTachometr.Size = new System.Drawing.Size(716, 323);
            this.tabTachometr.TabIndex = 3;
            this.tabTachometr.Text = "Tachometr";
            // 
            // panelTachoTyp
            // 
            this.panelTachoTyp.Controls.Add(this.tachoMoto);
            this.panelTachoTyp.Controls.Add(this.tachoKm);
            this.panelTachoTyp.Controls.Add(this.label39);
            this.panelTachoTyp.Location = new System.Drawing.Point(8, 296);
            this.panelTachoTyp.Name = "panelTachoTyp";
            this.panelTachoTyp.Size = new System.Drawing.Size(488, 24);
            this.panelTachoTyp.TabIndex = 1;
            // 
            // tachoMoto
            // 
            this.tachoMoto.Location = new System.Drawing.Point(208, 2);
            this.tachoMoto.Name = "tachoMoto";
            this.tachoMoto.Size = new System.Drawing.Size(144, 17);
            this.tachoMoto.TabIndex = 2;
            this.tachoMoto.Text = "v motohodinách";
            // 
            // tachoKm
            // 
            this.tachoKm.Location = new System.Drawing.Point(120, 4);
            this.tachoKm.Name = "tachoKm";
            this.tachoKm.Size = new System.Drawing.Size(96, 14);
            this.tachoKm.TabIndex = 1;
            this.tachoKm.Text = "v kilometrech";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(1, 4);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(111, 16);
            this.label39.TabIndex = 0;
            this.label39.Text = "Tachometr je veden :";
            // 
            // gridTachometr
            // 
            this.gridTachometr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridTachometr.AutoSizeMinHeight = 10;
            this.gridTachometr.AutoSizeMinWidth = 10;
            this.gridTachometr.AutoStretchColumnsToFitWidth = false;
            this.gridTachometr.AutoStretchRowsToFitHeight = false;
            this.gridTachometr.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridTachometr.CustomSort = false;
            this.gridTachometr.GridToolTipActive = true;
            this.gridTachometr.Location = new System.Drawing.Point(8, 8);
            this.gridTachometr.Name = "gridTachometr";
            this.gridTachometr.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridTachometr.Size = new System.Drawing.Size(698, 288);
            this.gridTachometr.TabIndex = 0;
            // 
            // tabOstatni
            // 
            this.tabOstatni.Controls.Add(this.ftxtCisloPojistky);
            this.tabOstatni.Controls.Add(this.label23);
            this.tabOstatni.Controls.Add(this.groupBox2);
            this.tabOstatni.Controls.Add(this.groupBox1);
            this.tabOstatni.Controls.Add(this.fcheckPrivesneZarizeni);
            this.tabOstatni.Controls.Add(this.fcheckUcelovaModifikace);
            this.tabOstatni.Controls.Add(this.fcheckAutomatickaPrevodovka);
            this.tabOstatni.Controls.Add(this.fcheckPocitatBezpPrestavky);
            this.tabOstatni.Location = new System.Drawing.Point(4, 22);
            this.tabOstatni.Name = "tabOstatni";
            this.tabOstatni.Size = new System.Drawing.Size(716, 323);
            this.tabOstatni.TabIndex = 5;
            this.tabOstatni.Text = "Ostatní";
            // 
            // ftxtCisloPojistky
            // 
            this.ftxtCisloPojistky.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtCisloPojistky.Location = new System.Drawing.Point(96, 262);
            this.ftxtCisloPojistky.Name = "ftxtCisloPojistky";
            this.ftxtCisloPojistky.Size = new System.Drawing.Size(312, 20);
            this.ftxtCisloPojistky.TabIndex = 8;
            this.ftxtCisloPojistky.Text = "";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 265);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(80, 16);
            this.label23.TabIndex = 7;
            this.label23.Text = "Číslo pojistky :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.datumRegistrace);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.hmotnost);
            this.groupBox2.Controls.Add(this.pocetNaprav);
            this.groupBox2.Controls.Add(this.labelKg);
            this.groupBox2.Controls.Add(this.labelNapravy);
            this.groupBox2.Controls.Add(this.fcheckPred1989);
            this.groupBox2.Controls.Add(this.labelCCM);
            this.groupBox2.Controls.Add(this.ftxtObjemMotoru);
            this.groupBox2.Controls.Add(this.labelObjem);
            this.groupBox2.Controls.Add(this.fcmdLimityEuroHelp);
            this.groupBox2.Controls.Add(this.fcmbLimityEuro);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.labelHmotnost);
            this.groupBox2.Location = new System.Drawing.Point(8, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(634, 152);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Silniční daň";
            // 
            // hmotnost
            // 
            this.hmotnost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hmotnost.Location = new System.Drawing.Point(194, 93);
            this.hmotnost.Name = "hmotnost";
            this.hmotnost.Size = new System.Drawing.Size(54, 20);
            this.hmotnost.TabIndex = 20;
            this.hmotnost.Text = "";
            // 
            // pocetNaprav
            // 
            this.pocetNaprav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pocetNaprav.Location = new System.Drawing.Point(136, 69);
            this.pocetNaprav.Name = "pocetNaprav";
            this.pocetNaprav.Size = new System.Drawing.Size(56, 20);
            this.pocetNaprav.TabIndex = 19;
            this.pocetNaprav.Text = "";
            // 
            // labelKg
            // 
            this.labelKg.Location = new System.Drawing.Point(257, 96);
            this.labelKg.Name = "labelKg";
            this.labelKg.Size = new System.Drawing.Size(32, 16);
            this.labelKg.TabIndex = 18;
            this.labelKg.Text = "kg";
            // 
            // labelNapravy
            // 
            this.labelNapravy.Location = new System.Drawing.Point(54, 72);
            this.labelNapravy.Name = "labelNapravy";
            this.labelNapravy.Size = new System.Drawing.Size(82, 16);
            this.labelNapravy.TabIndex = 16;
            this.labelNapravy.Text = "Počet náprav :";
            // 
            // fcheckPred1989
            // 
            this.fcheckPred1989.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcheckPred1989.Location = new System.Drawing.Point(8, 120);
            this.fcheckPred1989.Name = "fcheckPred1989";
            this.fcheckPred1989.Size = new System.Drawing.Size(344, 29);
            this.fcheckPred1989.TabIndex = 15;
            this.fcheckPred1989.Text = "Vozidlo bylo v ČR registrováno před rokem 1989";
            // 
            // labelCCM
            // 
            this.labelCCM.Location = new System.Drawing.Point(201, 44);
            this.labelCCM.Name = "labelCCM";
            this.labelCCM.Size = new System.Drawing.Size(48, 16);
            this.labelCCM.TabIndex = 14;
            this.labelCCM.Text = "ccm";
            // 
            // ftxtObjemMotoru
            // 
            this.ftxtObjemMotoru.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtObjemMotoru.Location = new System.Drawing.Point(136, 42);
            this.ftxtObjemMotoru.Name = "ftxtObjemMotoru";
            this.ftxtObjemMotoru.Size = new System.Drawing.Size(56, 20);
            this.ftxtObjemMotoru.TabIndex = 13;
            this.ftxtObjemMotoru.Text = "";
            this.ftxtObjemMotoru.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelObjem
            // 
            this.labelObjem.Location = new System.Drawing.Point(8, 45);
            this.labelObjem.Name = "labelObjem";
            this.labelObjem.Size = new System.Drawing.Size(128, 16);
            this.labelObjem.TabIndex = 12;
            this.labelObjem.Text = "Zdvihový objem motoru :";
            // 
            // fcmdLimityEuroHelp
            // 
            this.fcmdLimityEuroHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdLimityEuroHelp.Location = new System.Drawing.Point(296, 16);
            this.fcmdLimityEuroHelp.Name = "fcmdLimityEuroHelp";
            this.fcmdLimityEuroHelp.Size = new System.Drawing.Size(24, 23);
            this.fcmdLimityEuroHelp.TabIndex = 11;
            this.fcmdLimityEuroHelp.Text = "?";
            this.fcmdLimityEuroHelp.Visible = false;
            // 
            // fcmbLimityEuro
            // 
            this.fcmbLimityEuro.AllowDrop = true;
            this.fcmbLimityEuro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcmbLimityEuro.Location = new System.Drawing.Point(56, 16);
            this.fcmbLimityEuro.Name = "fcmbLimityEuro";
            this.fcmbLimityEuro.Size = new System.Drawing.Size(232, 21);
            this.fcmbLimityEuro.TabIndex = 10;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(48, 16);
            this.label24.TabIndex = 8;
            this.label24.Text = "Vozidlo :";
            // 
            // labelHmotnost
            // 
            this.labelHmotnost.Location = new System.Drawing.Point(7, 96);
            this.labelHmotnost.Name = "labelHmotnost";
            this.labelHmotnost.Size = new System.Drawing.Size(192, 16);
            this.labelHmotnost.TabIndex = 17;
            this.labelHmotnost.Text = "Největší povolená hmotnost vozidla :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.dtpCasVyjezdu);
            this.groupBox1.Controls.Add(this.dtpCasPrestavky);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Location = new System.Drawing.Point(256, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 80);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Automatické nastavení času odjezdu";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(208, 16);
            this.label21.TabIndex = 5;
            this.label21.Text = "Obvyklý čas odjezdu na první jízdu dne :";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpCasVyjezdu
            // 
            this.dtpCasVyjezdu.Checked = false;
            this.dtpCasVyjezdu.CustomFormat = "HH:mm";
            this.dtpCasVyjezdu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCasVyjezdu.Location = new System.Drawing.Point(224, 24);
            this.dtpCasVyjezdu.Name = "dtpCasVyjezdu";
            this.dtpCasVyjezdu.ShowCheckBox = true;
            this.dtpCasVyjezdu.ShowUpDown = true;
            this.dtpCasVyjezdu.Size = new System.Drawing.Size(88, 20);
            this.dtpCasVyjezdu.TabIndex = 0;
            this.dtpCasVyjezdu.Value = resources.GetObject("dtpCasVyjezdu.Value");
            // 
            // dtpCasPrestavky
            // 
            this.dtpCasPrestavky.Checked = false;
            this.dtpCasPrestavky.CustomFormat = "HH:mm";
            this.dtpCasPrestavky.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCasPrestavky.Location = new System.Drawing.Point(224, 48);
            this.dtpCasPrestavky.Name = "dtpCasPrestavky";
            this.dtpCasPrestavky.ShowCheckBox = true;
            this.dtpCasPrestavky.ShowUpDown = true;
            this.dtpCasPrestavky.Size = new System.Drawing.Size(88, 20);
            this.dtpCasPrestavky.TabIndex = 0;
            this.dtpCasPrestavky.Value = resources.GetObject("dtpCasPrestavky.Value");
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(16, 48);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(200, 16);
            this.label22.TabIndex = 5;
            this.label22.Text = "Obvyklá délka přestávky mezi jízdami :";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fcheckPrivesneZarizeni
            // 
            this.fcheckPrivesneZarizeni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcheckPrivesneZarizeni.Location = new System.Drawing.Point(8, 8);
            this.fcheckPrivesneZarizeni.Name = "fcheckPrivesneZarizeni";
            this.fcheckPrivesneZarizeni.Size = new System.Drawing.Size(232, 24);
            this.fcheckPrivesneZarizeni.TabIndex = 0;
            this.fcheckPrivesneZarizeni.Text = "Přívěsné zařízení";
            // 
            // fcheckUcelovaModifikace
            // 
            this.fcheckUcelovaModifikace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcheckUcelovaModifikace.Location = new System.Drawing.Point(8, 32);
            this.fcheckUcelovaModifikace.Name = "fcheckUcelovaModifikace";
            this.fcheckUcelovaModifikace.Size = new System.Drawing.Size(232, 24);
            this.fcheckUcelovaModifikace.TabIndex = 0;
            this.fcheckUcelovaModifikace.Text = "Účelová modifikace (Combi, Pick Up...)";
            // 
            // fcheckAutomatickaPrevodovka
            // 
            this.fcheckAutomatickaPrevodovka.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcheckAutomatickaPrevodovka.Location = new System.Drawing.Point(8, 56);
            this.fcheckAutomatickaPrevodovka.Name = "fcheckAutomatickaPrevodovka";
            this.fcheckAutomatickaPrevodovka.Size = new System.Drawing.Size(232, 24);
            this.fcheckAutomatickaPrevodovka.TabIndex = 0;
            this.fcheckAutomatickaPrevodovka.Text = "Automatická převodovka";
            // 
            // fcheckPocitatBezpPrestavky
            // 
            this.fcheckPocitatBezpPrestavky.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcheckPocitatBezpPrestavky.Location = new System.Drawing.Point(8, 80);
            this.fcheckPocitatBezpPrestavky.Name = "fcheckPocitatBezpPrestavky";
            this.fcheckPocitatBezpPrestavky.Size = new System.Drawing.Size(232, 24);
            this.fcheckPocitatBezpPrestavky.TabIndex = 0;
            this.fcheckPocitatBezpPrestavky.Text = "Počítat bezpečnostní přestávky";
            // 
            // tabNaklady
            // 
            this.tabNaklady.Controls.Add(this.gridNaklady);
            this.tabNaklady.Controls.Add(this.fcmdNakladyTisk);
            this.tabNaklady.Location = new System.Drawing.Point(4, 22);
            this.tabNaklady.Name = "tabNaklady";
            this.tabNaklady.Size = new System.Drawing.Size(716, 323);
            this.tabNaklady.TabIndex = 6;
            this.tabNaklady.Text = "Náklady";
            // 
            // gridNaklady
            // 
            this.gridNaklady.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridNaklady.AutoSizeMinHeight = 10;
            this.gridNaklady.AutoSizeMinWidth = 10;
            this.gridNaklady.AutoStretchColumnsToFitWidth = false;
            this.gridNaklady.AutoStretchRowsToFitHeight = false;
            this.gridNaklady.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridNaklady.CustomSort = false;
            this.gridNaklady.GridToolTipActive = true;
            this.gridNaklady.Location = new System.Drawing.Point(8, 8);
            this.gridNaklady.Name = "gridNaklady";
            this.gridNaklady.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridNaklady.Size = new System.Drawing.Size(698, 280);
            this.gridNaklady.TabIndex = 0;
            // 
            // fcmdNakladyTisk
            // 
            this.fcmdNakladyTisk.Enabled = false;
            this.fcmdNakladyTisk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdNakladyTisk.Location = new System.Drawing.Point(560, 296);
            this.fcmdNakladyTisk.Name = "fcmdNakladyTisk";
            this.fcmdNakladyTisk.Size = new System.Drawing.Size(75, 23);
            this.fcmdNakladyTisk.TabIndex = 13;
            this.fcmdNakladyTisk.Text = "Tisk";
            this.fcmdNakladyTisk.Visible = false;
            // 
            // tabUpozorneni
            // 
            this.tabUpozorneni.Controls.Add(this.gridUpozorneni);
            this.tabUpozorneni.Location = new System.Drawing.Point(4, 22);
            this.tabUpozorneni.Name = "tabUpozorneni";
            this.tabUpozorneni.Size = new System.Drawing.Size(716, 323);
            this.tabUpozorneni.TabIndex = 10;
            this.tabUpozorneni.Text = "Upozornění";
            // 
            // gridUpozorneni
            // 
            this.gridUpozorneni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridUpozorneni.AutoSizeMinHeight = 10;
            this.gridUpozorneni.AutoSizeMinWidth = 10;
            this.gridUpozorneni.AutoStretchColumnsToFitWidth = false;
            this.gridUpozorneni.AutoStretchRowsToFitHeight = false;
            this.gridUpozorneni.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridUpozorneni.CustomSort = false;
            this.gridUpozorneni.GridToolTipActive = true;
            this.gridUpozorneni.Location = new System.Drawing.Point(8, 8);
            this.gridUpozorneni.Name = "gridUpozorneni";
            this.gridUpozorneni.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridUpozorneni.Size = new System.Drawing.Size(698, 304);
            this.gridUpozorneni.TabIndex = 0;
            // 
            // tabNeuzivani
            // 
            this.tabNeuzivani.Controls.Add(this.gridNeuzivani);
            this.tabNeuzivani.Location = new System.Drawing.Point(4, 22);
            this.tabNeuzivani.Name = "tabNeuzivani";
            this.tabNeuzivani.Size = new System.Drawing.Size(716, 323);
            this.tabNeuzivani.TabIndex = 8;
            this.tabNeuzivani.Text = "Neužívání";
            // 
            // gridNeuzivani
            // 
            this.gridNeuzivani.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridNeuzivani.AutoSizeMinHeight = 10;
            this.gridNeuzivani.AutoSizeMinWidth = 10;
            this.gridNeuzivani.AutoStretchColumnsToFitWidth = false;
            this.gridNeuzivani.AutoStretchRowsToFitHeight = false;
            this.gridNeuzivani.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridNeuzivani.CustomSort = false;
            this.gridNeuzivani.GridToolTipActive = true;
            this.gridNeuzivani.Location = new System.Drawing.Point(8, 8);
            this.gridNeuzivani.Name = "gridNeuzivani";
            this.gridNeuzivani.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridNeuzivani.Size = new System.Drawing.Size(698, 304);
            this.gridNeuzivani.TabIndex = 0;
            // 
            // tabZakazanaObdobi
            // 
            this.tabZakazanaObdobi.Controls.Add(this.groupBox3);
            this.tabZakazanaObdobi.Controls.Add(this.gridZakazy);
            this.tabZakazanaObdobi.Location = new System.Drawing.Point(4, 22);
            this.tabZakazanaObdobi.Name = "tabZakazanaObdobi";
            this.tabZakazanaObdobi.Size = new System.Drawing.Size(716, 323);
            this.tabZakazanaObdobi.TabIndex = 7;
            this.tabZakazanaObdobi.Text = "Zakázaná období";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chNedele);
            this.groupBox3.Controls.Add(this.chSobota);
            this.groupBox3.Controls.Add(this.chPatek);
            this.groupBox3.Controls.Add(this.chCtvrtek);
            this.groupBox3.Controls.Add(this.chStreda);
            this.groupBox3.Controls.Add(this.chUtery);
            this.groupBox3.Controls.Add(this.chPondeli);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(704, 40);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Zakázat každý týden";
            // 
            // chNedele
            // 
            this.chNedele.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chNedele.Location = new System.Drawing.Point(440, 16);
            this.chNedele.Name = "chNedele";
            this.chNedele.Size = new System.Drawing.Size(64, 16);
            this.chNedele.TabIndex = 25;
            this.chNedele.Text = "Neděle";
            // 
            // chSobota
            // 
            this.chSobota.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chSobota.Location = new System.Drawing.Point(376, 16);
            this.chSobota.Name = "chSobota";
            this.chSobota.Size = new System.Drawing.Size(64, 16);
            this.chSobota.TabIndex = 24;
            this.chSobota.Text = "Sobota";
            // 
            // chPatek
            // 
            this.chPatek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chPatek.Location = new System.Drawing.Point(312, 16);
            this.chPatek.Name = "chPatek";
            this.chPatek.Size = new System.Drawing.Size(56, 16);
            this.chPatek.TabIndex = 23;
            this.chPatek.Text = "Pátek";
            // 
            // chCtvrtek
            // 
            this.chCtvrtek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chCtvrtek.Location = new System.Drawing.Point(248, 16);
            this.chCtvrtek.Name = "chCtvrtek";
            this.chCtvrtek.Size = new System.Drawing.Size(56, 16);
            this.chCtvrtek.TabIndex = 22;
            this.chCtvrtek.Text = "Čtvrtek";
            // 
            // chStreda
            // 
            this.chStreda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chStreda.Location = new System.Drawing.Point(176, 16);
            this.chStreda.Name = "chStreda";
            this.chStreda.Size = new System.Drawing.Size(56, 16);
            this.chStreda.TabIndex = 21;
            this.chStreda.Text = "Středa";
            // 
            // chUtery
            // 
            this.chUtery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chUtery.Location = new System.Drawing.Point(112, 16);
            this.chUtery.Name = "chUtery";
            this.chUtery.Size = new System.Drawing.Size(64, 16);
            this.chUtery.TabIndex = 20;
            this.chUtery.Text = "Úterý";
            // 
            // chPondeli
            // 
            this.chPondeli.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chPondeli.Location = new System.Drawing.Point(48, 16);
            this.chPondeli.Name = "chPondeli";
            this.chPondeli.Size = new System.Drawing.Size(64, 16);
            this.chPondeli.TabIndex = 19;
            this.chPondeli.Text = "Pondělí";
            // 
            // gridZakazy
            // 
            this.gridZakazy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridZakazy.AutoSizeMinHeight = 10;
            this.gridZakazy.AutoSizeMinWidth = 10;
            this.gridZakazy.AutoStretchColumnsToFitWidth = false;
            this.gridZakazy.AutoStretchRowsToFitHeight = false;
            this.gridZakazy.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridZakazy.CustomSort = false;
            this.gridZakazy.GridToolTipActive = true;
            this.gridZakazy.Location = new System.Drawing.Point(8, 56);
            this.gridZakazy.Name = "gridZakazy";
            this.gridZakazy.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridZakazy.Size = new System.Drawing.Size(698, 256);
            this.gridZakazy.TabIndex = 0;
            // 
            // tabKarta
            // 
            this.tabKarta.Controls.Add(this.grid1);
            this.tabKarta.Location = new System.Drawing.Point(4, 22);
            this.tabKarta.Name = "tabKarta";
            this.tabKarta.Size = new System.Drawing.Size(716, 323);
            this.tabKarta.TabIndex = 9;
            this.tabKarta.Text = "Karty PHM";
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
            this.grid1.Location = new System.Drawing.Point(9, 8);
            this.grid1.Name = "grid1";
            this.grid1.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.grid1.Size = new System.Drawing.Size(698, 312);
            this.grid1.TabIndex = 1;
            // 
            // tabDoc
            // 
            this.tabDoc.Controls.Add(this.buttonNewDoc);
            this.tabDoc.Controls.Add(this.gridDoc);
            this.tabDoc.Location = new System.Drawing.Point(4, 22);
            this.tabDoc.Name = "tabDoc";
            this.tabDoc.Size = new System.Drawing.Size(716, 323);
            this.tabDoc.TabIndex = 11;
            this.tabDoc.Text = "Dokumenty";
            // 
            // buttonNewDoc
            // 
            this.buttonNewDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewDoc.Location = new System.Drawing.Point(578, 296);
            this.buttonNewDoc.Name = "buttonNewDoc";
            this.buttonNewDoc.Size = new System.Drawing.Size(128, 23);
            this.buttonNewDoc.TabIndex = 2;
            this.buttonNewDoc.Text = "Přidat nový dokument";
            this.buttonNewDoc.Click += new System.EventHandler(this.buttonNewDoc_Click);
            // 
            // gridDoc
            // 
            this.gridDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDoc.AutoSizeMinHeight = 10;
            this.gridDoc.AutoSizeMinWidth = 10;
            this.gridDoc.AutoStretchColumnsToFitWidth = false;
            this.gridDoc.AutoStretchRowsToFitHeight = false;
            this.gridDoc.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.gridDoc.CustomSort = false;
            this.gridDoc.GridToolTipActive = true;
            this.gridDoc.Location = new System.Drawing.Point(9, 8);
            this.gridDoc.Name = "gridDoc";
            this.gridDoc.SpecialKeys = SG2005.GridSpecialKeys.Default;
            this.gridDoc.Size = new System.Drawing.Size(698, 280);
            this.gridDoc.TabIndex = 1;
            // 
            // fbuttNoveAuto
            // 
            this.fbuttNoveAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fbuttNoveAuto.Location = new System.Drawing.Point(424, 24);
            this.fbuttNoveAuto.Name = "fbuttNoveAuto";
            this.fbuttNoveAuto.Size = new System.Drawing.Size(80, 22);
            this.fbuttNoveAuto.TabIndex = 1;
            this.fbuttNoveAuto.Text = "&Nové auto";
            this.fbuttNoveAuto.Click += new System.EventHandler(this.fbuttNoveAuto_Click);
            // 
            // fbuttSmazatAuto
            // 
            this.fbuttSmazatAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fbuttSmazatAuto.Location = new System.Drawing.Point(511, 24);
            this.fbuttSmazatAuto.Name = "fbuttSmazatAuto";
            this.fbuttSmazatAuto.Size = new System.Drawing.Size(81, 22);
            this.fbuttSmazatAuto.TabIndex = 2;
            this.fbuttSmazatAuto.Text = "&Smazat auto";
            this.fbuttSmazatAuto.Click += new System.EventHandler(this.fbuttSmazatAuto_Click);
            // 
            // fcmbSeznamAut
            // 
            this.fcmbSeznamAut.AllowDrop = true;
            this.fcmbSeznamAut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fcmbSeznamAut.Location = new System.Drawing.Point(8, 24);
            this.fcmbSeznamAut.Name = "fcmbSeznamAut";
            this.fcmbSeznamAut.Size = new System.Drawing.Size(408, 21);
            this.fcmbSeznamAut.TabIndex = 3;
            this.fcmbSeznamAut.SelectedIndexChanged += new System.EventHandler(this.fcmbSeznamAut_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Seznam aut :";
            // 
            // fcmdStorno
            // 
            this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdStorno.Location = new System.Drawing.Point(648, 416);
            this.fcmdStorno.Name = "fcmdStorno";
            this.fcmdStorno.Size = new System.Drawing.Size(75, 23);
            this.fcmdStorno.TabIndex = 5;
            this.fcmdStorno.Text = "Storno";
            this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
            // 
            // fcmdOK
            // 
            this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdOK.Location = new System.Drawing.Point(568, 416);
            this.fcmdOK.Name = "fcmdOK";
            this.fcmdOK.Size = new System.Drawing.Size(75, 23);
            this.fcmdOK.TabIndex = 6;
            this.fcmdOK.Text = "OK";
            this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(337, 21);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(165, 16);
            this.label25.TabIndex = 21;
            this.label25.Text = "Datum první registrace vozidla :";
            // 
            // datumRegistrace
            // 
            this.datumRegistrace.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datumRegistrace.Location = new System.Drawing.Point(495, 17);
            this.datumRegistrace.Name = "datumRegistrace";
            this.datumRegistrace.ShowCheckBox = true;
            this.datumRegistrace.Size = new System.Drawing.Size(104, 20);
            this.datumRegistrace.TabIndex = 24;
            this.datumRegistrace.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
            // 
            // SeznamAuta
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(730, 448);
            this.Controls.Add(this.fcmdOK);
            this.Controls.Add(this.fcmdStorno);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fcmbSeznamAut);
            this.Controls.Add(this.fbuttSmazatAuto);
            this.Controls.Add(this.fbuttNoveAuto);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeznamAuta";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seznam a vlastnosti aut";
            this.Load += new System.EventHandler(this.SeznamAuta_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SeznamAuta_KeyPress);
            this.tabControl1.ResumeLayout(false);
            this.tabObecne.ResumeLayout(false);
            this.tabObecne.PerformLayout();
            this.groupSeznamFirem.ResumeLayout(false);
            this.grpTyp.ResumeLayout(false);
            this.panelTypOsoby.ResumeLayout(false);
            this.tabSpotreba.ResumeLayout(false);
            this.panelTypSpotreby.ResumeLayout(false);
            this.panelRozsirena.ResumeLayout(false);
            this.panelSpotreba1.ResumeLayout(false);
            this.panelSpotreba1.PerformLayout();
            this.tabPHM.ResumeLayout(false);
            this.groupLPG.ResumeLayout(false);
            this.groupLPG.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabNadrz.ResumeLayout(false);
            this.panelNadrz.ResumeLayout(false);
            this.panelNadrz.PerformLayout();
            this.tabTachometr.ResumeLayout(false);
            this.panelTachoTyp.ResumeLayout(false);
            this.tabOstatni.ResumeLayout(false);
            this.tabOstatni.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabNaklady.ResumeLayout(false);
            this.tabUpozorneni.ResumeLayout(false);
            this.tabNeuzivani.ResumeLayout(false);
            this.tabZakazanaObdobi.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabKarta.ResumeLayout(false);
            this.tabDoc.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Udalosti

		/// <summary>
		/// KeyPreview is set on the form, so ESC closes it even while a child control has focus.
		/// </summary>
		private void SeznamAuta_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			formsUtility.CloseFormWhenPressESC(e, this);
		}

		private void fcmdFirmy_Click(object sender, System.EventArgs e) {

		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			// Close ends ShowDialog; disposing the modal form would keep Mono's dialog loop waiting.
			this.Close();
		}

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// Saves the "auto" group before closing; Storno closes without this call.
			_filler.Update("auto");
            this.Close();
        }

        /// <summary>
        /// Does nothing when no vehicle is selected in the list or the user answers No to the
        /// confirmation.
        /// </summary>
        private void fbuttSmazatAuto_Click(object sender, System.EventArgs e)
        {
            if (fcmbSeznamAut.SelectedIndex != -1)
            {
                if (MessageBox.Show("Má se vybrané auto smazat ?",
                    "Smazat auto", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
					// Any failure while deleting closes the whole form, as the message tells the
					// user.
					try {
						// Deletes through the "auta" group, the same group NoveAuto inserts into;
						// OK, by contrast, updates the "auto" group.
						_filler.Delete("auta", true);

						// Returns to the first tab for whichever vehicle is shown after the
						// delete.
						tabControl1.SelectedTab = tabObecne;
					}
					catch {
						MessageBox.Show("Došlo k chybám. Formulář nyní musí být uzavřen.", "Upozornění");
						// Reuses the Storno handler, which ignores its arguments, so passing nulls
						// is enough to close the form.
						fcmdStorno_Click(null, null);
					}
                }
            }
        }

		private void SeznamAuta_Load(object sender, System.EventArgs e)
		{
			// Handlers are attached before _filler.Select, so the first load already updates the
			// layout.
			_filler = new FormFiller(this, "form.auta.xml");
			_filler.AfterGroupSelected += new FormFiller.AfterGroupSelectedEventHandler(filler_AfterGroupSelected);
			_filler.AfterGroupListChanged += new FormFiller.AfterGroupListChangedEventHandler(filler_AfterGroupSelected);
			
			// A positive id preselects that vehicle; otherwise the list's own first choice
			// applies.
			if (_auto > 0)
			{
				// Set before _filler.Select further down, so the chosen vehicle is the one loaded
				// first.
				_filler.Param("fcmbSeznamAut", _auto);
			}			

            //Tachometr
			wrapperTacho =  new DataGridWrapper(gridTachometr, "grid.tachometr.xml",
				"tacho_grid", "tacho_grid_update", "tacho_grid_insert", "tacho_grid_delete");
			// The key string matches the field name; the other grid wrappers below follow the same
			// pattern.
			_filler.Control("wrapperTacho", wrapperTacho);
            

			// Nádrž
			wrapperNadrz = new DataGridWrapper(gridNadrz, "grid.nadrz.xml",
				"nadrz_grid", "nadrz_grid_update", "nadrz_grid_insert", "nadrz_grid_delete");
			_filler.Control("wrapperNadrz", wrapperNadrz);

		    // Neobcejne
			wrapperZakazy = new DataGridWrapper(gridZakazy, "grid.zakazy.xml",
				"zakazy_grid", "zakazy_grid_update", "zakazy_grid_insert", "zakazy_grid_delete");
			_filler.Control("wrapperZakazy", wrapperZakazy);

			// Neužívání
			wrapperNeuzivani = new DataGridWrapper(gridNeuzivani, "grid.neuzivani.xml",
				"vyluky_grid", "vyluky_grid_update", "vyluky_grid_insert", "vyluky_grid_delete");
			_filler.Control("wrapperNeuzivani", wrapperNeuzivani);

			// Náklady
			wrapperNaklady = new DataGridWrapper(gridNaklady, "grid.naklady.xml",
				"naklady_grid", "naklady_grid_update", "naklady_grid_insert", "naklady_grid_delete");
			_filler.Control("wrapperNaklady", wrapperNaklady);

			// Upozornění
			wrapperUpozorneni = new DataGridWrapper(gridUpozorneni, "grid.upozorneni.xml",
				"upozornit_grid", "upozornit_grid_update", "upozornit_grid_insert", "upozornit_grid_delete");
			_filler.Control("wrapperUpozorneni", wrapperUpozorneni);

			// Normy jízda
			wrapperJizda = new DataGridWrapper(gridJizda, "grid.normy.xml",
				"normy_grid", "normy_grid_update", "normy_grid_insert", "normy_grid_delete");
			_filler.Control("wrapperJizda", wrapperJizda);

			// Normy motohodiny
			wrapperMotohodiny = new DataGridWrapper(gridMotohodiny, "grid.normy.xml",
				"normymoto_grid", "normy_grid_update", "normymoto_grid_insert", "normy_grid_delete");
			// The engine-hour norms share the layout file and the update and delete procedures
			// with the driving norms; only listing and inserting differ.
			_filler.Control("wrapperMotohodiny", wrapperMotohodiny);

			// Normy zima
			wrapperPrechody = new DataGridWrapper(gridPrechody, "grid.letozima.xml",
				"prechody_grid", "prechody_grid_update", "prechody_grid_insert", "prechody_grid_delete");
			_filler.Control("wrapperPrechody", wrapperPrechody);

            // Karty PHM
            wrapperKarty = new DataGridWrapper(grid1, "grid.autokarty.xml",
                "auto_kartyphm", "auto_karty", "auto_karty", "auto_karty");
            // Fuel cards can be edited and removed here but not added.
            wrapperKarty.InsertEnabled = false;
            _filler.Control("wrapperKarty", wrapperKarty);
			// The parameter is set on this wrapper only and after it has been registered with the
			// filler.
			wrapperKarty.Param("provider", "CCS");

            // SPZ+Dokumenty
            wrapperDoc = new DataGridWrapper(gridDoc, "grid.dokumenty.xml",
                "dokumenty", true);
            // Only the listing command "dokumenty" and a flag go to this constructor; update and
            // delete are assigned right after, and no insert command is given.
            _filler.Control("wrapperDoc", wrapperDoc);
            wrapperDoc.RowHeight = 30;
			wrapperDoc.UpdateCommand = "dokumenty_update";
			wrapperDoc.DeleteCommand = "dokumenty_delete";
            // A link click opens the stored document; a button click replaces it with another
            // file.
            wrapperDoc.OnLink += new DataGridWrapper.OnLinkHandler(link_Click);
			wrapperDoc.OnButton += new DataGridWrapper.OnButtonHandler(button_Click);

            // Data is loaded only after every grid wrapper has been registered with the filler.
            _filler.Select();

			// With no vehicle to show, the user is asked to create one, and cancelling that closes
			// the form.
			if (fcmbSeznamAut.SelectedIndex == -1 
				&& NoveAuto() == false)
			{
				fcmdStorno_Click(null, null);
			}

			// Shown on every load in the demo, whatever the number of vehicles already entered.
			if (MainForm._limity.Demo) {
				MessageBox.Show("V demoverzi je možné pracovat pouze s jedním vozidlem.\nPřidáte-li více vozidel, nezobrazí se Kniha jízd.", "Upozornění");
			}
            
		}
        private void Inicializace()
        {
        }

		private void fradioSledovatPrumSpotrebu_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the radio that becomes checked acts; its unchecking event does nothing, so each
			// radio sets the grid for its own mode.
			if (fradioSledovatPrumSpotrebu.Checked)
			{
				gridNadrz.Visible = false;
			}
		}

		private void fradioSledovatStavNadrze_CheckedChanged(object sender, System.EventArgs e)
		{
			if (fradioSledovatStavNadrze.Checked)
			{
				gridNadrz.Visible = true;
			}
		}

		/// <summary>
		/// Funkce zavede nové auto - zadá název a SPZ
		/// </summary>
		/// <returns></returns>
		private bool NoveAuto() {
			// Only the name's Changed flag decides whether to insert. The plate is passed as
			// entered, even when empty. Returns true once the row is inserted.
			AddItem  add = new AddItem();
			// The array order fixes the meaning of the result: index 0 is the name, index 1 the
			// plate.
			NewItem[] item = new NewItem[] {new NewItem("Název"),
										   new NewItem("SPZ")};
			item = add.Setup("Zavedení nového auta", item);
			
			if (item[0].Changed) {
				// Both parameters are put on the filler before Insert("auta") runs, so the new row
				// receives them.
				_filler.Param("znacka", item[0].Name);
				_filler.Param("spz", item[1].Name);

				_filler.Insert("auta");
				return true;
			}

			return false;

		}

		private void fbuttNoveAuto_Click(object sender, System.EventArgs e)
		{
			// The result is ignored, so the first tab is selected even when the user cancels the
			// prompt.
			NoveAuto();

			tabControl1.SelectedTab = tabObecne;

		}


		#endregion

		private void fcmbSeznamAut_SelectedIndexChanged(object sender, System.EventArgs e) {
		
		}

		private void fcmbVMajetkuFirmy_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Delete)
			{
				// Delete clears the owner company. The second assignment repeats the clear if the
				// first left an item selected.
				fcmbVMajetkuFirmy.SelectedIndex = -1;

				if (fcmbVMajetkuFirmy.SelectedIndex != -1)
				{
					fcmbVMajetkuFirmy.SelectedIndex = -1;
				}
			}
		}

		private void fcmbVMajetkuFirmy_SelectedIndexChanged(object sender, System.EventArgs e) {
			// A new or cleared owner company re-runs the layout; CheckFirma inside it decides the
			// driver and person-type controls.
			CheckTypAuta();
		}

		/// <summary>
		/// This also handles AfterGroupListChanged, so the form state is recomputed both when
		/// another vehicle is picked and when the vehicle list changes. Only the "auta" group is
		/// handled.
		/// </summary>
		private void filler_AfterGroupSelected(object sender, FormFillerEventArgs e) {
			// Events for any other group leave the controls as they are.
			if (e.Group.Equals("auta")) {
				
				CheckTypAuta();

				if (fcmbSeznamAut.SelectedIndex != -1) {
                    // A vehicle that already has trips may not change its type or be deleted. The
                    // radios and the delete button are enabled again as soon as a vehicle with no
                    // trips is shown.
                    System.Data.SqlClient.SqlDataReader reader =
						Execution.Sql.ExecToRow("count_jizdy", fcmbSeznamAut.SelectedValue);

					// Stays 0 when the query returns no row, which counts as no trips.
					int pocet = 0;
					if (reader.Read()) {
						// GetInt32 expects the count column to be an int.
						pocet = reader.GetInt32(0);
					}
					// Closed right after the one value is read, before the layout calls below.
					reader.Close();
					
					if (pocet > 0) {
						fradioTyp1.Enabled = false;
						fradioTyp2.Enabled = false;
						fradioTyp3.Enabled = false;
						fbuttSmazatAuto.Enabled = false;

					} else {
						fradioTyp1.Enabled = true;
						fradioTyp2.Enabled = true;
						fradioTyp3.Enabled = true;
						fbuttSmazatAuto.Enabled = true;
					}
				}

				// A radio that keeps its state while a vehicle loads raises no CheckedChanged, so
				// the grid visibility is set explicitly here.
				if (fradioSledovatStavNadrze.Checked)
				{
					gridNadrz.Visible = true;
				} else {
					gridNadrz.Visible = false;
				}

				// CheckLPG runs before CheckNormy. An extended norm then clears and disables LPG
				// again, so the norm type wins over the fuel type.
				CheckLPG();
				// Same explicit sync for the kilometres-on-petrol box as the tank grid above,
				// since loading a value equal to the current one raises no radio event.
				if (radioLPGbenzin.Checked) {
					kmNaBenzin.Enabled = true;
				} else {
					kmNaBenzin.Enabled = false;
				}

				// CheckDruh touches only the road-tax fields, which no other check here changes,
				// so its position does not affect the result.
				CheckDruh();
				CheckNormy();

			}
		}

		private void CheckSeznamFirem()
		{
		    // Reads only chViceFirem.Checked, not whether the box is visible.
		    if (chViceFirem.Checked)
			{
				groupSeznamFirem.Visible = true;
			} else {
				groupSeznamFirem.Visible = false;
			}
		}

		/// <summary>
		/// Called only from the non-company branch of CheckTypAuta. Example: owner company set and
		/// no driver chosen gives visible driver list, person-type panel and multi-company box.
		/// </summary>
		private void CheckFirma()
		{
			// With no owner company there is no driver to choose, so the owner's person type is
			// asked instead.
			if (this.fcmbVMajetkuFirmy.SelectedIndex == -1)
			{
				label8.Visible = false;
				fcmdUrcenyRidic.Visible = false;
			    panelTypOsoby.Visible = true;
			    chViceFirem.Visible = false;
				groupSeznamFirem.Visible = false;
			} else {
				// The person type is asked only while no driver is chosen.
				if (this.fcmdUrcenyRidic.SelectedIndex == -1)
			    {
			        panelTypOsoby.Visible = true;
			    } else {
			        panelTypOsoby.Visible = false;
			    }

				label8.Visible = true;
				fcmdUrcenyRidic.Visible = true;

			    chViceFirem.Visible = true;
			}
		}

		/// <summary>
		/// The single place that derives the layout from vehicle type, owner company and assigned
		/// driver. It is called from each of those controls' change events and after a vehicle
		/// loads.
		/// </summary>
		private void CheckTypAuta()
		{
			// fradioTyp3 is the company vehicle. Both other types share the private-vehicle
			// layout, including the fuel price choice and the LPG price.
			if (fradioTyp3.Checked)
			{
				// Label texts are rewritten on each branch, so switching the vehicle type back and
				// forth always restores them.
				label7.Text = "V majetku firmy:";

				label8.Text = "Určený řidič:";
                label8.Visible = true;
				fcmdUrcenyRidic.Visible = true;
			    chViceFirem.Visible = false;

                panelTypOsoby.Visible = false;
				groupSeznamFirem.Visible = false;

				// panelNadrz starts disabled in the designer; this branch is the only place that
				// enables it.
				panelNadrz.Enabled = true;
				// The per-trip fuel price choice is hidden for company vehicles.
				panel1.Visible = false;
				panelTypSpotreby.Enabled = true;
				label32.Visible = false;
				label33.Visible = false;
				cenaLPG.Visible = false;

			} else {
				label7.Text = "Majitel auta je z firmy:";
				
				label8.Text = "Majitel:";
				

				// Tank tracking and the choice of norm type are available only for the company
				// vehicle.
				panelNadrz.Enabled = false;
				panel1.Visible = true;
				// Showing panel1 raises no radio event, so the price box is synced with the radios
				// here.
				if (radioCenyDoklad.Checked)
				{
					cenaZaLitr.Enabled = true;
				} else {
					cenaZaLitr.Enabled = false;
				}
				// Non-company vehicles are forced to the simple norm. This assignment raises
				// radioJednoducha_CheckedChanged, and through it CheckNormy, only when the value
				// actually changes.
				radioJednoducha.Checked = true;
				panelTypSpotreby.Enabled = false;
				label32.Visible = true;
				label33.Visible = true;
				cenaLPG.Visible = true;

				// CheckFirma and CheckSeznamFirem run last, so their visibility for the driver and
				// other-company controls overrides anything set above.
				CheckFirma();

			    CheckSeznamFirem();
			}
		}

		private void fradioTyp1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching radios raises CheckedChanged on both the old and the new one, so
			// CheckTypAuta runs twice. It reads only current state, and the second run assigns
			// radioJednoducha a value it already has, so the result is the same.
			CheckTypAuta();
		}

		private void fradioTyp2_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckTypAuta();
		}

		private void fradioTyp3_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckTypAuta();
		}

	    private void chViceFirem_CheckedChanged(object sender, System.EventArgs e)
	    {
	        CheckSeznamFirem();
	    }

	    private void fcmdPridat_Click(object sender, System.EventArgs e)
		{
            VyberFirmy vyb = new VyberFirmy(); 
			// The string argument is passed as it stands; the return value is the chosen company
			// id.
			int id = vyb.Setup("neni pouzito");
			
			// An id of 0 means no company was chosen, so nothing is inserted.
			if (id != 0)
			{
				// The parameter is set on the filler before Insert("jinefirmy") uses it.
				_filler.Param("dalsifirma", id);
				_filler.Insert("jinefirmy");
			}
		}

		private void fcmdOdebrat_Click(object sender, System.EventArgs e)
		{
			// Unlike vehicle deletion there is no confirmation prompt here.
			_filler.Delete("jinefirmy", true);
		}

		private void radioStavMeziNakupy_CheckedChanged(object sender, System.EventArgs e)
		{
			// This radio starts hidden in the designer; when checked it hides the tank grid like
			// the monthly-average option.
			if (radioStavMeziNakupy.Checked)
			{
				gridNadrz.Visible = false;
			}
		}

		private void radioCenyMF_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioCenyMF.Checked)
			{
				// Only the checked side acts; radioCenyDoklad_CheckedChanged handles enabling the
				// price box.
				cenaZaLitr.Enabled = false;
			}
		}

		private void radioCenyDoklad_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioCenyDoklad.Checked)
			{
				cenaZaLitr.Enabled = true;
			}
		}

		private void fradioPalivo6_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckLPG();
		}

		private void fradioPalivo7_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckLPG();
		}

		private void fcheckLPG_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the LPG settings group visible exactly while the LPG box is checked.
			if (this.fcheckLPG.Checked)
			{
				groupLPG.Visible = true;
			} else {
				groupLPG.Visible = false;
			}
		}

		private void CheckLPG()
		{
			// By their labels, fradioPalivo6 and fradioPalivo7 are the diesel fuels, and these
			// exclude LPG. Their CheckedChanged fires on unchecking as well, so moving to any
			// other fuel enables the box again.
			if (fradioPalivo6.Checked || fradioPalivo7.Checked)
			{
				fcheckLPG.Checked = false;
				fcheckLPG.Enabled = false;
			} else {
				fcheckLPG.Enabled = true;
			}
			
			// Visibility is also set directly, because unchecking raises fcheckLPG_CheckedChanged
			// only when the box was checked before.
			if (fcheckLPG.Checked)
			{
				groupLPG.Visible = true;
			} else {
				groupLPG.Visible = false;
			}
		}

		private void radioLPGbenzin_CheckedChanged(object sender, System.EventArgs e)
		{
			// The petrol kilometres box is editable only while its radio is chosen; the porucha
			// radio needs no own handler because this one fires on unchecking.
			if (this.radioLPGbenzin.Checked)
			{
				kmNaBenzin.Enabled = true;
			} else {
				kmNaBenzin.Enabled = false;
			}
		}

		private void fcmbDruh_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckDruh();
		}
		
		public void CheckDruh()
		{
			// Kinds "1" and "10" show the engine volume field; every other kind, and no kind, shows
			// axle count and weight instead.
			if (Convert.ToString(fcmbDruh.SelectedValue).Equals("1") || Convert.ToString(fcmbDruh.SelectedValue).Equals("10"))
			{
				labelNapravy.Visible = false;
				labelHmotnost.Visible = false;
				labelKg.Visible = false;
				hmotnost.Visible = false;
				pocetNaprav.Visible = false;
				labelObjem.Visible = true;
				labelCCM.Visible = true;
				ftxtObjemMotoru.Visible = true;
			}else{
				labelNapravy.Visible = true;
				labelHmotnost.Visible = true;
				labelKg.Visible = true;
				hmotnost.Visible = true;
				pocetNaprav.Visible = true;
				labelObjem.Visible = false;
				labelCCM.Visible = false;
				ftxtObjemMotoru.Visible = false;
			}
		}
		
		public void CheckNormy()
		{
			// radioJednoducha and radioRozsirena share panelTypSpotreby, so exactly one of the two
			// panels is shown.
			if (this.radioJednoducha.Checked)
			{
				panelSpotreba1.Visible = true;
				panelRozsirena.Visible = false;
				fcheckLPG.Enabled = true;
				// The odometer unit choice, kilometres or engine hours, exists only for extended
				// norms.
				panelTachoTyp.Visible = false;
				fradioSledovatStavNadrze.Visible = true;
			} else {
				panelSpotreba1.Visible = false;
				panelRozsirena.Visible = true;
				// Extended norms allow only monthly average consumption. Checking this radio
				// raises its handler, which hides the tank grid.
				fradioSledovatPrumSpotrebu.Checked = true;
				fradioSledovatStavNadrze.Visible = false;
				// LPG is not offered with extended norms.
				fcheckLPG.Checked = false;
				fcheckLPG.Enabled = false;
				panelTachoTyp.Visible = true;
				// The seasonal grid is refreshed only on this branch; on the simple norm it sits
				// inside the hidden panelRozsirena anyway.
				CheckLetniZimni();
			}
		}

		private void radioJednoducha_CheckedChanged(object sender, System.EventArgs e)
		{
			// radioRozsirena has no handler, but choosing it unchecks radioJednoducha, whose event
			// still reaches CheckNormy.
			CheckNormy();
		}

		public void CheckLetniZimni()
		{
			// The seasonal transition grid and its label are shown only while summer and winter
			// norms are distinguished.
			if (this.checkLetniZimni.Checked)
			{
				gridPrechody.Visible = true;
				labelLetniZimni.Visible = true;
			} else 
			{
				gridPrechody.Visible = false;
				labelLetniZimni.Visible = false;
			}		
		}

		private void checkLetniZimni_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckLetniZimni();
		}

		private void fcmdUrcenyRidic_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// Same clearing on Delete as for the owner company; the change then re-runs
				// CheckTypAuta.
				fcmdUrcenyRidic.SelectedIndex = -1;

				if (fcmdUrcenyRidic.SelectedIndex != -1)
				{
					fcmdUrcenyRidic.SelectedIndex = -1;
				}
			}
		}

		private void fcmdAutoZarazenoDo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// Same clearing on Delete for the department list.
				fcmdAutoZarazenoDo.SelectedIndex = -1;

				if (fcmdAutoZarazenoDo.SelectedIndex != -1)
				{
					fcmdAutoZarazenoDo.SelectedIndex = -1;
				}
			}
		}

		private void fcmdUrcenyRidic_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Choosing or clearing the driver re-runs CheckTypAuta, where CheckFirma shows the
			// person-type panel only while no driver is chosen.
			CheckTypAuta();
		}

        private void buttonNewDoc_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            openFileDialog1.Title = "Vyberte dokument ke zvolenému vozidlu";

            // With no remembered folder the dialog starts at the C: root; otherwise it opens in
            // the folder SaveDocument stored last.
            if (MainForm._docDirectory == string.Empty) {
                openFileDialog1.InitialDirectory = "c:\\";
            } else {
                openFileDialog1.InitialDirectory = MainForm._docDirectory;
            }

            openFileDialog1.Filter = "Všechny soubory (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A docID of 0 makes SaveDocument insert a new document row for the selected
                // vehicle.
                SaveDocument(openFileDialog1.FileName, 0);
            }
        }

		private void link_Click(object sender, SG2005.PositionEventArgs e) {
			// Column 2 holds the folder with its trailing backslash and column 1 the file name, as
			// SaveDocument writes them.
			string fFileSource = gridDoc[e.Position.Row, 2].ToString() + gridDoc[e.Position.Row, 1].ToString();
			// The path is rebuilt from the grid cells, so a file moved or renamed outside this
			// form makes Process.Start fail and show the message below.
			System.Diagnostics.ProcessStartInfo infoPro = new System.Diagnostics.ProcessStartInfo();

            infoPro.FileName = fFileSource;
            // Shell execution opens the file in the program associated with its extension. Any
            // failure is shown to the user instead of leaving the handler.
            infoPro.UseShellExecute = true;
			try {
                System.Diagnostics.Process.Start(infoPro);
			}
			catch (Exception exc) {
				MessageBox.Show(exc.Message, "Chyba při otevírání souboru");
			}
		}

		private void button_Click(object sender, SG2005.PositionEventArgs e) {
			// Column 0's Tag carries the document id; rows without it are ignored.
			if (gridDoc[e.Position.Row, 0].Tag != null) {
				// The Tag is converted with Convert.ToInt32, so it must hold a numeric id.
				int docID = Convert.ToInt32(gridDoc[e.Position.Row, 0].Tag);
                string fFileSource = gridDoc[e.Position.Row, 2].ToString() + gridDoc[e.Position.Row, 1].ToString();
				
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

				openFileDialog1.Title = "Vyberte dokument ke zvolenému vozidlu";
				openFileDialog1.Filter = "Všechny soubory (*.*)|*.*";
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.RestoreDirectory = true;
				// Presets the dialog to the current file, so the user picks the replacement
				// starting from its folder.
				openFileDialog1.FileName = fFileSource;

				if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// The nonzero id makes SaveDocument update this row's name and folder instead
					// of adding one.
					SaveDocument(openFileDialog1.FileName, docID);
				}
			}
		}

		/// <summary>
		/// Splits a full path at the last backslash. The directory keeps its trailing backslash, so
		/// link_Click can rebuild the path by plain concatenation. For example, "C:\Docs\tp.pdf"
		/// gives directory "C:\Docs\" and name "tp.pdf". A path with no backslash gives an empty
		/// directory and the whole string as the name. A docID of 0 inserts a new document row; any
		/// other value rewrites that document's name and folder.
		/// </summary>
		private void SaveDocument(string file, int docID) {
			string fileName = "", directory = "";
			fileName = file;
			int j = fileName.LastIndexOf("\\");
			// For "C:\Docs\tp.pdf" the last backslash is at index 7, so Substring(0, 8) gives
			// "C:\Docs\" and Substring(8) gives "tp.pdf". With no backslash j is -1, giving "" and
			// the whole string.
			directory = fileName.Substring(0, j + 1);
			fileName = fileName.Substring(j + 1);

			// Remembered so the next new-document dialog opens in the folder used last.
			MainForm._docDirectory = directory;

			if (docID == 0) {

				// A new document is stored only while a vehicle is selected; otherwise the chosen
				// file is dropped without a message.
				if (fcmbSeznamAut.SelectedIndex != -1) {
					Sql.Execute("dokumenty_insert", fcmbSeznamAut.SelectedValue, fileName, directory);
					// Reloads the documents grid for the current vehicle so the new row appears.
					wrapperDoc.Select(fcmbSeznamAut.SelectedValue);
				}
					
			}else{
				// The update runs without checking the vehicle selection; the grid is then
				// reloaded for whichever vehicle is selected.
				Sql.Execute("dokumenty_updatedoc", fileName, directory, docID);
				wrapperDoc.Select(fcmbSeznamAut.SelectedValue);
			}
		}
	}
}
