/*
 * Lets the user preview or print blank trip-log sheets for one vehicle, producing one report for
 * each ticked month of the chosen year. The caller fills the write-only properties before showing
 * the form, and Load turns them into the header labels and ticks the current month. The radio
 * buttons, the month checkboxes and the netisknout měsíc option decide which months stay ticked.
 * Tisk and Náhled both go through NahledTisk, which calls VytvoritNahled once for each ticked
 * month with that month's first and last day. VytvoritNahled reads the vehicle summary from the
 * KnihaJizd_Set procedure, fills a report with empty rows, then shows or prints it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using FlatControls;

namespace SOLNOVO.Tisk {
    public class frmTiskPrazdnaKnihaJizd : System.Windows.Forms.Form {

        /// <summary>
        /// Used only for the header labels at Load: the vehicle appears as "_vozidlo (_spz)" and
        /// the firm on the line below.
        /// </summary>
        string _vozidlo="";
        string _firma="";
        string _spz="";

        private FlatControls.FlatButton fcmdTisk;
        private FlatControls.FlatButton fcmdZavrit;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private FlatControls.FlatRadioButton radioProCelyRok;
        private FlatControls.FlatRadioButton radioProMesic;
        private FlatControls.FlatRadioButton flatRadioButton1;
        private FlatControls.DateTimeSlicker obdobiOd;
        private FlatControls.DateTimeSlicker obdobiDo;
        private System.Windows.Forms.Label lblVozidlo;
        private System.Windows.Forms.Label lblFirma;
        private System.Windows.Forms.Label lblFirmaHodnota;
        private System.Windows.Forms.Label lblVozidloHodnota;

        /// <summary>
        /// _mesic (1–12) chooses which month checkbox NastavitAktualniMesic ticks; with _rok and
        /// _mesicnazev it also extends the hidden radio texts at Load.
        /// </summary>
        private int _mesic;
        private string _mesicnazev;
        private int _rok;
        private string _adresa1;
        private string _adresa2;
        private string _spotreba;
        private double _ujeto;
        private double _nakoupeno;
        private double _prumspotreba;
        private double _procnormy;
        /// <summary>
        /// _idauto and _idridic go unchanged to KnihaJizd_Set for every month printed.
        /// </summary>
        private int _idauto;
        private int _idridic;
        private string _datumod;
        private string _datumdo;
        /// <summary>
        /// Set by NahledTisk before any month is built; VytvoritNahled prints directly when true
        /// and opens the preview when false.
        /// </summary>
        private bool _primyTisk;
        private System.Windows.Forms.Label lblDo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblPozadovanyRok;
        private FlatControls.FlatCheckBox chLeden;
        private FlatControls.FlatCheckBox chUnor;
        private FlatControls.FlatCheckBox chBrezen;
        private FlatControls.FlatCheckBox chDuben;
        private FlatControls.FlatCheckBox chKveten;
        private FlatControls.FlatCheckBox chCerven;
        private FlatControls.FlatCheckBox chCervenec;
        private FlatControls.FlatCheckBox chSrpen;
        private FlatControls.FlatCheckBox chZari;
        private FlatControls.FlatCheckBox chRijen;
        private FlatControls.FlatCheckBox chListopad;
        private FlatControls.FlatCheckBox chProsinec;
        private FlatControls.FlatComboBox cmbRok;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelMesice;
        private FlatControls.FlatRadioButton chCelyRok;
        private FlatControls.FlatRadioButton chAktMesic;
        private FlatControls.FlatRadioButton chVlastniVyber;
        private FlatControls.FlatButton fcmdNahled;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Number of blank rows in each report, from 1 to 1000, starting at 50.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numRadku;
        private FlatControls.FlatCheckBox chNetisknoutMesic;
        private System.ComponentModel.Container components = null;

        public frmTiskPrazdnaKnihaJizd() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // A fresh dialog replaces the one built in InitializeComponent; VytvoritNahled sets
            // its document, zoom and window state on every call.
            this.printPreviewDialog1=new System.Windows.Forms.PrintPreviewDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTiskPrazdnaKnihaJizd));
            this.fcmdTisk = new FlatControls.FlatButton();
            this.fcmdZavrit = new FlatControls.FlatButton();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioProCelyRok = new FlatControls.FlatRadioButton();
            this.radioProMesic = new FlatControls.FlatRadioButton();
            this.obdobiOd = new FlatControls.DateTimeSlicker();
            this.flatRadioButton1 = new FlatControls.FlatRadioButton();
            this.obdobiDo = new FlatControls.DateTimeSlicker();
            this.lblDo = new System.Windows.Forms.Label();
            this.lblVozidlo = new System.Windows.Forms.Label();
            this.lblFirma = new System.Windows.Forms.Label();
            this.lblVozidloHodnota = new System.Windows.Forms.Label();
            this.lblFirmaHodnota = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelMesice = new System.Windows.Forms.Panel();
            this.chKveten = new FlatControls.FlatCheckBox();
            this.chCerven = new FlatControls.FlatCheckBox();
            this.chCervenec = new FlatControls.FlatCheckBox();
            this.chSrpen = new FlatControls.FlatCheckBox();
            this.chZari = new FlatControls.FlatCheckBox();
            this.chRijen = new FlatControls.FlatCheckBox();
            this.chListopad = new FlatControls.FlatCheckBox();
            this.chProsinec = new FlatControls.FlatCheckBox();
            this.chLeden = new FlatControls.FlatCheckBox();
            this.chUnor = new FlatControls.FlatCheckBox();
            this.chBrezen = new FlatControls.FlatCheckBox();
            this.chDuben = new FlatControls.FlatCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chCelyRok = new FlatControls.FlatRadioButton();
            this.chAktMesic = new FlatControls.FlatRadioButton();
            this.chVlastniVyber = new FlatControls.FlatRadioButton();
            this.cmbRok = new FlatControls.FlatComboBox();
            this.lblPozadovanyRok = new System.Windows.Forms.Label();
            this.fcmdNahled = new FlatControls.FlatButton();
            this.label1 = new System.Windows.Forms.Label();
            this.numRadku = new System.Windows.Forms.NumericUpDown();
            this.chNetisknoutMesic = new FlatControls.FlatCheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelMesice.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRadku)).BeginInit();
            this.SuspendLayout();
            // 
            // fcmdTisk
            // 
            this.fcmdTisk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdTisk.Location = new System.Drawing.Point(336, 178);
            this.fcmdTisk.Name = "fcmdTisk";
            this.fcmdTisk.Size = new System.Drawing.Size(75, 23);
            this.fcmdTisk.TabIndex = 0;
            this.fcmdTisk.Text = "Tisk";
            this.fcmdTisk.Click += new System.EventHandler(this.fcmdTisk_Click);
            // 
            // fcmdZavrit
            // 
            this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdZavrit.Location = new System.Drawing.Point(424, 178);
            this.fcmdZavrit.Name = "fcmdZavrit";
            this.fcmdZavrit.Size = new System.Drawing.Size(75, 23);
            this.fcmdZavrit.TabIndex = 0;
            this.fcmdZavrit.Text = "Zavřít";
            this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioProCelyRok);
            this.groupBox1.Controls.Add(this.radioProMesic);
            this.groupBox1.Controls.Add(this.obdobiOd);
            this.groupBox1.Controls.Add(this.flatRadioButton1);
            this.groupBox1.Controls.Add(this.obdobiDo);
            this.groupBox1.Controls.Add(this.lblDo);
            this.groupBox1.Location = new System.Drawing.Point(8, 304);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 96);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rozsah období pro tisk knihy jízd";
            this.groupBox1.Visible = false;
            // 
            // radioProCelyRok
            // 
            this.radioProCelyRok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioProCelyRok.Location = new System.Drawing.Point(8, 16);
            this.radioProCelyRok.Name = "radioProCelyRok";
            this.radioProCelyRok.Size = new System.Drawing.Size(480, 24);
            this.radioProCelyRok.TabIndex = 0;
            this.radioProCelyRok.Text = "Pro celý rok ";
            // 
            // radioProMesic
            // 
            this.radioProMesic.Checked = true;
            this.radioProMesic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioProMesic.Location = new System.Drawing.Point(8, 40);
            this.radioProMesic.Name = "radioProMesic";
            this.radioProMesic.Size = new System.Drawing.Size(480, 24);
            this.radioProMesic.TabIndex = 0;
            this.radioProMesic.TabStop = true;
            this.radioProMesic.Text = "Pro měsíc ";
            // 
            // obdobiOd
            // 
            this.obdobiOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.obdobiOd.Location = new System.Drawing.Point(104, 66);
            this.obdobiOd.Name = "obdobiOd";
            this.obdobiOd.ShowCheckBox = true;
            this.obdobiOd.Size = new System.Drawing.Size(93, 20);
            this.obdobiOd.TabIndex = 24;
            this.obdobiOd.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
            // 
            // flatRadioButton1
            // 
            this.flatRadioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatRadioButton1.Location = new System.Drawing.Point(8, 64);
            this.flatRadioButton1.Name = "flatRadioButton1";
            this.flatRadioButton1.Size = new System.Drawing.Size(99, 24);
            this.flatRadioButton1.TabIndex = 0;
            this.flatRadioButton1.Text = "Pro období od :";
            // 
            // obdobiDo
            // 
            this.obdobiDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.obdobiDo.Location = new System.Drawing.Point(232, 66);
            this.obdobiDo.Name = "obdobiDo";
            this.obdobiDo.ShowCheckBox = true;
            this.obdobiDo.Size = new System.Drawing.Size(93, 20);
            this.obdobiDo.TabIndex = 24;
            this.obdobiDo.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
            // 
            // lblDo
            // 
            this.lblDo.Location = new System.Drawing.Point(204, 70);
            this.lblDo.Name = "lblDo";
            this.lblDo.Size = new System.Drawing.Size(24, 23);
            this.lblDo.TabIndex = 25;
            this.lblDo.Text = "do :";
            // 
            // lblVozidlo
            // 
            this.lblVozidlo.Location = new System.Drawing.Point(8, 16);
            this.lblVozidlo.Name = "lblVozidlo";
            this.lblVozidlo.Size = new System.Drawing.Size(80, 23);
            this.lblVozidlo.TabIndex = 2;
            this.lblVozidlo.Text = "Vozidlo (SPZ) :";
            this.lblVozidlo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFirma
            // 
            this.lblFirma.Location = new System.Drawing.Point(8, 40);
            this.lblFirma.Name = "lblFirma";
            this.lblFirma.Size = new System.Drawing.Size(80, 23);
            this.lblFirma.TabIndex = 2;
            this.lblFirma.Text = "Firma :";
            this.lblFirma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVozidloHodnota
            // 
            this.lblVozidloHodnota.Location = new System.Drawing.Point(88, 16);
            this.lblVozidloHodnota.Name = "lblVozidloHodnota";
            this.lblVozidloHodnota.Size = new System.Drawing.Size(400, 23);
            this.lblVozidloHodnota.TabIndex = 5;
            this.lblVozidloHodnota.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirmaHodnota
            // 
            this.lblFirmaHodnota.Location = new System.Drawing.Point(88, 40);
            this.lblFirmaHodnota.Name = "lblFirmaHodnota";
            this.lblFirmaHodnota.Size = new System.Drawing.Size(400, 23);
            this.lblFirmaHodnota.TabIndex = 4;
            this.lblFirmaHodnota.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblVozidloHodnota);
            this.groupBox2.Controls.Add(this.lblFirmaHodnota);
            this.groupBox2.Controls.Add(this.lblFirma);
            this.groupBox2.Controls.Add(this.lblVozidlo);
            this.groupBox2.Location = new System.Drawing.Point(8, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(496, 72);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panelMesice);
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Controls.Add(this.cmbRok);
            this.groupBox3.Controls.Add(this.lblPozadovanyRok);
            this.groupBox3.Location = new System.Drawing.Point(8, 72);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(496, 100);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Rozsah tisku ";
            // 
            // panelMesice
            // 
            this.panelMesice.Controls.Add(this.chKveten);
            this.panelMesice.Controls.Add(this.chCerven);
            this.panelMesice.Controls.Add(this.chCervenec);
            this.panelMesice.Controls.Add(this.chSrpen);
            this.panelMesice.Controls.Add(this.chZari);
            this.panelMesice.Controls.Add(this.chRijen);
            this.panelMesice.Controls.Add(this.chListopad);
            this.panelMesice.Controls.Add(this.chProsinec);
            this.panelMesice.Controls.Add(this.chLeden);
            this.panelMesice.Controls.Add(this.chUnor);
            this.panelMesice.Controls.Add(this.chBrezen);
            this.panelMesice.Controls.Add(this.chDuben);
            this.panelMesice.Location = new System.Drawing.Point(8, 48);
            this.panelMesice.Name = "panelMesice";
            this.panelMesice.Size = new System.Drawing.Size(480, 50);
            this.panelMesice.TabIndex = 5;
            // 
            // chKveten
            // 
            this.chKveten.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chKveten.Location = new System.Drawing.Point(304, 0);
            this.chKveten.Name = "chKveten";
            this.chKveten.Size = new System.Drawing.Size(72, 24);
            this.chKveten.TabIndex = 2;
            this.chKveten.Text = "květen";
            // 
            // chCerven
            // 
            this.chCerven.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chCerven.Location = new System.Drawing.Point(384, 0);
            this.chCerven.Name = "chCerven";
            this.chCerven.Size = new System.Drawing.Size(72, 24);
            this.chCerven.TabIndex = 2;
            this.chCerven.Text = "červen";
            // 
            // chCervenec
            // 
            this.chCervenec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chCervenec.Location = new System.Drawing.Point(16, 24);
            this.chCervenec.Name = "chCervenec";
            this.chCervenec.Size = new System.Drawing.Size(72, 24);
            this.chCervenec.TabIndex = 2;
            this.chCervenec.Text = "červenec";
            // 
            // chSrpen
            // 
            this.chSrpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chSrpen.Location = new System.Drawing.Point(88, 24);
            this.chSrpen.Name = "chSrpen";
            this.chSrpen.Size = new System.Drawing.Size(72, 24);
            this.chSrpen.TabIndex = 2;
            this.chSrpen.Text = "srpen";
            // 
            // chZari
            // 
            this.chZari.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chZari.Location = new System.Drawing.Point(160, 24);
            this.chZari.Name = "chZari";
            this.chZari.Size = new System.Drawing.Size(72, 24);
            this.chZari.TabIndex = 2;
            this.chZari.Text = "Září";
            // 
            // chRijen
            // 
            this.chRijen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chRijen.Location = new System.Drawing.Point(232, 24);
            this.chRijen.Name = "chRijen";
            this.chRijen.Size = new System.Drawing.Size(72, 24);
            this.chRijen.TabIndex = 2;
            this.chRijen.Text = "Říjen";
            // 
            // chListopad
            // 
            this.chListopad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chListopad.Location = new System.Drawing.Point(304, 24);
            this.chListopad.Name = "chListopad";
            this.chListopad.Size = new System.Drawing.Size(72, 24);
            this.chListopad.TabIndex = 2;
            this.chListopad.Text = "Listopad";
            // 
            // chProsinec
            // 
            this.chProsinec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chProsinec.Location = new System.Drawing.Point(384, 24);
            this.chProsinec.Name = "chProsinec";
            this.chProsinec.Size = new System.Drawing.Size(72, 24);
            this.chProsinec.TabIndex = 2;
            this.chProsinec.Text = "prosinec";
            // 
            // chLeden
            // 
            this.chLeden.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chLeden.Location = new System.Drawing.Point(16, 0);
            this.chLeden.Name = "chLeden";
            this.chLeden.Size = new System.Drawing.Size(72, 24);
            this.chLeden.TabIndex = 2;
            this.chLeden.Text = "leden";
            // 
            // chUnor
            // 
            this.chUnor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chUnor.Location = new System.Drawing.Point(88, 0);
            this.chUnor.Name = "chUnor";
            this.chUnor.Size = new System.Drawing.Size(72, 24);
            this.chUnor.TabIndex = 2;
            this.chUnor.Text = "únor";
            // 
            // chBrezen
            // 
            this.chBrezen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chBrezen.Location = new System.Drawing.Point(160, 0);
            this.chBrezen.Name = "chBrezen";
            this.chBrezen.Size = new System.Drawing.Size(72, 24);
            this.chBrezen.TabIndex = 2;
            this.chBrezen.Text = "březen";
            // 
            // chDuben
            // 
            this.chDuben.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chDuben.Location = new System.Drawing.Point(232, 0);
            this.chDuben.Name = "chDuben";
            this.chDuben.Size = new System.Drawing.Size(72, 24);
            this.chDuben.TabIndex = 2;
            this.chDuben.Text = "duben";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chCelyRok);
            this.panel1.Controls.Add(this.chAktMesic);
            this.panel1.Controls.Add(this.chVlastniVyber);
            this.panel1.Location = new System.Drawing.Point(176, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(312, 24);
            this.panel1.TabIndex = 4;
            // 
            // chCelyRok
            // 
            this.chCelyRok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chCelyRok.Location = new System.Drawing.Point(8, 0);
            this.chCelyRok.Name = "chCelyRok";
            this.chCelyRok.Size = new System.Drawing.Size(64, 24);
            this.chCelyRok.TabIndex = 0;
            this.chCelyRok.Text = "celý rok";
            this.chCelyRok.CheckedChanged += new System.EventHandler(this.chCelyRok_CheckedChanged);
            // 
            // chAktMesic
            // 
            this.chAktMesic.Checked = true;
            this.chAktMesic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chAktMesic.Location = new System.Drawing.Point(80, 0);
            this.chAktMesic.Name = "chAktMesic";
            this.chAktMesic.Size = new System.Drawing.Size(72, 24);
            this.chAktMesic.TabIndex = 0;
            this.chAktMesic.TabStop = true;
            this.chAktMesic.Text = "akt.měsíc";
            this.chAktMesic.CheckedChanged += new System.EventHandler(this.chAktMesic_CheckedChanged);
            // 
            // chVlastniVyber
            // 
            this.chVlastniVyber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chVlastniVyber.Location = new System.Drawing.Point(160, 0);
            this.chVlastniVyber.Name = "chVlastniVyber";
            this.chVlastniVyber.Size = new System.Drawing.Size(120, 24);
            this.chVlastniVyber.TabIndex = 0;
            this.chVlastniVyber.Text = "vlastní výběr";
            this.chVlastniVyber.CheckedChanged += new System.EventHandler(this.chVlastniVyber_CheckedChanged);
            // 
            // cmbRok
            // 
            this.cmbRok.AllowDrop = true;
            this.cmbRok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRok.Items.AddRange(new object[] {
            "1995",
            "1996",
            "1997",
            "1998",
            "1999",
            "2000",
            "2001",
            "2002",
            "2003",
            "2004",
            "2005",
            "2006",
            "2007",
            "2008",
            "2009",
            "2010",
            "2011",
            "2012",
            "2013",
            "2014",
            "2015",
            "2016",
            "2017",
            "2018",
            "2019",
            "2020",
            "2021",
            "2022",
            "2023",
            "2024",
            "2025"});
            this.cmbRok.Location = new System.Drawing.Point(48, 16);
            this.cmbRok.Name = "cmbRok";
            this.cmbRok.TabIndex = 3;
            // 
            // lblPozadovanyRok
            // 
            this.lblPozadovanyRok.Location = new System.Drawing.Point(8, 16);
            this.lblPozadovanyRok.Name = "lblPozadovanyRok";
            this.lblPozadovanyRok.Size = new System.Drawing.Size(32, 23);
            this.lblPozadovanyRok.TabIndex = 0;
            this.lblPozadovanyRok.Text = "Rok : ";
            this.lblPozadovanyRok.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fcmdNahled
            // 
            this.fcmdNahled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdNahled.Location = new System.Drawing.Point(248, 178);
            this.fcmdNahled.Name = "fcmdNahled";
            this.fcmdNahled.Size = new System.Drawing.Size(75, 23);
            this.fcmdNahled.TabIndex = 0;
            this.fcmdNahled.Text = "Náhled";
            this.fcmdNahled.Click += new System.EventHandler(this.fcmdNahled_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Poč.řádků :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numRadku
            // 
            this.numRadku.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numRadku.Location = new System.Drawing.Point(72, 178);
            this.numRadku.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numRadku.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRadku.Name = "numRadku";
            this.numRadku.Size = new System.Drawing.Size(48, 20);
            this.numRadku.TabIndex = 9;
            this.numRadku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRadku.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numRadku.ValueChanged += new System.EventHandler(this.numRadku_ValueChanged);
            this.numRadku.Leave += new System.EventHandler(this.numRadku_ValueChanged);
            // 
            // chNetisknoutMesic
            // 
            this.chNetisknoutMesic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chNetisknoutMesic.Location = new System.Drawing.Point(130, 177);
            this.chNetisknoutMesic.Name = "chNetisknoutMesic";
            this.chNetisknoutMesic.Size = new System.Drawing.Size(110, 24);
            this.chNetisknoutMesic.TabIndex = 2;
            this.chNetisknoutMesic.Text = "netisknout měsíc";
            this.chNetisknoutMesic.CheckedChanged += new System.EventHandler(this.chNetisknoutMesic_CheckedChanged);
            // 
            // frmTiskPrazdnaKnihaJizd
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(509, 207);
            this.Controls.Add(this.numRadku);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.fcmdTisk);
            this.Controls.Add(this.fcmdZavrit);
            this.Controls.Add(this.fcmdNahled);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chNetisknoutMesic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTiskPrazdnaKnihaJizd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tisk - Kniha jízd";
            this.Load += new System.EventHandler(this.frmTiskKnihaJizd_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmTiskPrazdnaKnihaJizd_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panelMesice.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRadku)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void fcmdZavrit_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Tisk and Náhled differ only in the flag passed to NahledTisk; true sends each month
        /// straight to the printer with no preview.
        /// </summary>
        private void fcmdTisk_Click(object sender, System.EventArgs e) {
            NahledTisk(true);
        }

        private void VytvoritNahled(int Rok, int Mesic, string MesicNazev, string tiskod, string tiskdo) {

            // Runs the procedure for one vehicle, one driver and one month range; the dates arrive
            // as unpadded year-month-day strings, e.g. "2024-2-1" to "2024-2-29".
            SqlDataReader dataZakl = Execution.Sql.ExecToRow(
                "KnihaJizd_Set",
                _idauto,
                _idridic,
                tiskod,
                tiskdo
                );

            // The result of Read is not checked: with no row, the field reads below throw and
            // NahledTisk's catch shows its print-error message.
            dataZakl.Read();

            daReport.DaPrintDocument report=new daReport.DaPrintDocument();

            // Twenty columns, matching the twenty empty strings in each row; one blank row for
            // each row asked for.
            DataTable dataJizdy=new DataTable("dataJizdy");
            dataJizdy.Columns.Add(new DataColumn("datum"));
            dataJizdy.Columns.Add(new DataColumn("prijezdodjezd"));
            dataJizdy.Columns.Add(new DataColumn("s_ucel"));             // označuje, zda se jedná o služební cestu
            dataJizdy.Columns.Add(new DataColumn("trasa"));
            dataJizdy.Columns.Add(new DataColumn("prives"));
            dataJizdy.Columns.Add(new DataColumn("delka"));              // km přejeté
            dataJizdy.Columns.Add(new DataColumn("mnozstvi"));
            dataJizdy.Columns.Add(new DataColumn("cena_nakup"));
            dataJizdy.Columns.Add(new DataColumn("nakup_phm"));
            dataJizdy.Columns.Add(new DataColumn("nahrada"));
            dataJizdy.Columns.Add(new DataColumn("cena_phm"));
            dataJizdy.Columns.Add(new DataColumn("pumpa_misto"));
            dataJizdy.Columns.Add(new DataColumn("pumpa_datum"));
            dataJizdy.Columns.Add(new DataColumn("pumpa_mistocas"));
            dataJizdy.Columns.Add(new DataColumn("poznamka"));
            dataJizdy.Columns.Add(new DataColumn("nahrada_cena"));       // nahradní plnění, jeho cena
            dataJizdy.Columns.Add(new DataColumn("tacho_od"));           // stav tachometru před jízdou
            dataJizdy.Columns.Add(new DataColumn("tacho_do"));           // stav tachometru po jízdě
            dataJizdy.Columns.Add(new DataColumn("tachometr"));          // tachonetr v daných hodnotách celkem
            dataJizdy.Columns.Add(new DataColumn("kontakt_jmeno"));      // jméno kontaktu

            // prázdné řádky podle zadaného počtu
            for (int i = 0; i < numRadku.Value; i++)
                dataJizdy.Rows.Add(new object[]{ "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" });
            
            report.AddData(dataJizdy);

            Hashtable ht=new Hashtable();

            // Every header value comes from the single procedure row; adresa2 joins psc and mesto
            // with one space.
            ht.Add("firma",dataZakl["firma_nazev"]);
            ht.Add("adresa1",dataZakl["ulice"]);
            ht.Add("adresa2",Convert.ToString(dataZakl["psc"])+" "+dataZakl["mesto"]);
            ht.Add("spz",dataZakl["spz"]);
            // Format "#.00 l" keeps two decimals and drops a zero integer part: 7.5 becomes "7.50
            // l", 0.5 becomes ".50 l". A DBNull norma_spotreby makes Convert.ToDecimal throw,
            // which ends the whole run in NahledTisk's catch.
            ht.Add("spotreba",Convert.ToDecimal(dataZakl["norma_spotreby"]).ToString("#.00 l"));
            ht.Add("vozidlo",dataZakl["znacka"]);
            // Today's date at midnight, in the current culture's date-and-time format, so the text
            // carries a zero time.
            ht.Add("datumtisku",System.DateTime.Now.Date.ToString());

            // nadpis měsíce
            if (chNetisknoutMesic.Checked) {
                ht.Add("nadpissestavy","");           
            } else {
                ht.Add("nadpissestavy","- "+MesicNazev+" "+Rok.ToString());
            }

            // The remaining summary values are copied from the procedure row as they come, without
            // formatting.
            ht.Add("rok",Rok);
            ht.Add("ujeto",dataZakl["ujeto"]);
            ht.Add("nakoupeno",dataZakl["nakoupeno_l"]);
            ht.Add("nakoupenoza",dataZakl["nakoupeno_kc"]);
            ht.Add("prumspotreba",dataZakl["prum_spotreba"]);
            ht.Add("procnormy",dataZakl["proc_normy"]);

            report.SetParameters(ht);
            report.SetParameters(ht);

            // Four templates: typ 2 selects the .f pair and any other typ the .s pair; prives 1
            // picks the variant with p, any other value the one without.
            if (Convert.ToInt32(dataZakl["typ"])==2) { // FORD
                if (Convert.ToInt32(dataZakl["prives"])==1) { // PŘÍVĚS
                    report.setXML("rpt.prazdnaknihajizd.fp.xml");
                } else {
                    report.setXML("rpt.prazdnaknihajizd.f.xml");
                }
            } else {  // SPRINTER
                if (Convert.ToInt32(dataZakl["prives"])==1) { // PŘÍVĚS
                    report.setXML("rpt.prazdnaknihajizd.sp.xml");
                } else {
                    report.setXML("rpt.prazdnaknihajizd.s.xml");
                }
            }

            // Closed only after every field has been copied into ht or used to choose the
            // template.
            dataZakl.Close();

            // The same dialog serves every month; each call swaps in the new report.
            printPreviewDialog1.Document=report;
            printPreviewDialog1.PrintPreviewControl.Zoom=1.0;
            printPreviewDialog1.WindowState=FormWindowState.Maximized;

            // ShowDialog is modal, so with several months ticked the previews open one after
            // another, each waiting for the previous one to close.
            if (!_primyTisk) {
                printPreviewDialog1.ShowDialog(this);
            } else {
                printPreviewDialog1.Document.Print();
            }

        }

        public string Vozidlo {
            set {_vozidlo=value;}
        }
        public string SPZ {
            set {_spz=value;}
        }
        public string Spotreba {
            set {_spotreba=value;}
        }
        public string Firma {
            set {_firma=value;}
        }
        public string MesicNazev {
            set {
                _mesicnazev=value;
            }
        }

        public int Mesic {
            set {
                _mesic=value;
            }
        }
        public int Rok {
            set {
                _rok=value;
            }
        }
        public string Adresa1 {
            set {
                _adresa1=value;
            }
        }
        public string Adresa2 {
            set {
                _adresa2=value;
            }
        }
        public double Ujeto {
            set {_ujeto=value;}
        }
        public double Nakoupeno {
            set {_nakoupeno=value;}
        }
        public double PrumernaSpotreba {
            set {_prumspotreba=value;}
        }
        public double ProcentNormy {
            set {_procnormy=value;}
        }

        public int IDAuto {
            set {_idauto=value;}
        }
        public int IDRidic {
            set {_idridic=value;}
        }

        public string DatumOd {
            set {_datumod=value;}
        }
        public string DatumDo {
            set {_datumdo=value;}
        }

        /// <summary>
        /// Relies on the properties being set beforehand: an unset string concatenates as empty and
        /// an unset _rok shows as 0.
        /// </summary>
        private void frmTiskKnihaJizd_Load(object sender, System.EventArgs e) {
            
            // The date pickers sit in groupBox1, which the designer hides, as are the two radio
            // texts extended below.
            obdobiOd.ShowCheckBox=false;
            obdobiDo.ShowCheckBox=false;

            lblVozidloHodnota.Text=_vozidlo+" ("+_spz+")";
            lblFirmaHodnota.Text=_firma;

            // napíšeme rok do textu
            radioProCelyRok.Text=radioProCelyRok.Text+_rok.ToString();  
            radioProMesic.Text=radioProMesic.Text+_mesicnazev+" "+_rok.ToString();

            // The designer list covers 1995–2025; a year outside it, e.g. 2030, is appended so
            // that setting cmbRok.Text can select it.
            if (!cmbRok.Items.Contains(_rok.ToString())) {
                cmbRok.Items.Add(_rok.ToString());
            }
            cmbRok.Text=_rok.ToString();

            // The start state matches the default akt.měsíc radio: the month boxes are locked and
            // only the current month is ticked.
            panelMesice.Enabled=false;

            NastavitAktualniMesic();

            fcmdZavrit.Select();

        }

        /// <summary>
        /// Clears all twelve boxes, then ticks the one for _mesic; a value outside 1–12 leaves none
        /// ticked, and Tisk and Náhled then produce nothing.
        /// </summary>
        private void NastavitAktualniMesic() {

            // zrušíme všechny checkboxy
            chLeden.Checked=false;
            chUnor.Checked=false;
            chBrezen.Checked=false;
            chDuben.Checked=false;
            chKveten.Checked=false;
            chCerven.Checked=false;
            chCervenec.Checked=false;
            chSrpen.Checked=false;
            chZari.Checked=false;
            chRijen.Checked=false;
            chListopad.Checked=false;
            chProsinec.Checked=false;

            switch (_mesic) {
                case 1: chLeden.Checked=true; break;
                case 2: chUnor.Checked=true; break;
                case 3: chBrezen.Checked=true; break;
                case 4: chDuben.Checked=true; break;
                case 5: chKveten.Checked=true; break;
                case 6: chCerven.Checked=true; break;
                case 7: chCervenec.Checked=true; break;
                case 8: chSrpen.Checked=true; break;
                case 9: chZari.Checked=true; break;
                case 10: chRijen.Checked=true; break;
                case 11: chListopad.Checked=true; break;
                case 12: chProsinec.Checked=true; break;
            }
        }

        /// <summary>
        /// Ticks all twelve months, so the celý rok choice yields twelve separate reports.
        /// </summary>
        private void NastavitCelyRok() {
            chLeden.Checked=true;
            chUnor.Checked=true;
            chBrezen.Checked=true;
            chDuben.Checked=true;
            chKveten.Checked=true;
            chCerven.Checked=true;
            chCervenec.Checked=true;
            chSrpen.Checked=true;
            chZari.Checked=true;
            chRijen.Checked=true;
            chListopad.Checked=true;
            chProsinec.Checked=true;
        }

        /// <summary>
        /// Months are handled in calendar order, each as its own report. One try covers them all,
        /// so a failure in any month (an unparsable year, a procedure error or a printer error)
        /// skips the later months and shows a single message. Every month except February has a
        /// fixed last day.
        /// </summary>
        private void NahledTisk(bool PrimyTisk) {

            this._primyTisk=PrimyTisk;
            try {
                if (chLeden.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),1,"leden",cmbRok.Text+"-1-1",cmbRok.Text+"-1-31");
                }
                if (chUnor.Checked) {
                    string tiskdo="";
                    // "01.03.<year>" is parsed with the current culture, which must read it as
                    // day.month.year; stepping back one day gives the end of February: 29 for
                    // 2024, 28 for 2023.
                    DateTime dat = System.Convert.ToDateTime("01.03."+cmbRok.Text);
                    dat=dat.AddDays(-1);
                    tiskdo=dat.Day.ToString();
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),2,"únor",cmbRok.Text+"-2-1",cmbRok.Text+"-2-"+tiskdo);
                }
                if (chBrezen.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),3,"březen",cmbRok.Text+"-3-1",cmbRok.Text+"-3-31");
                }
                if (chDuben.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),4,"duben",cmbRok.Text+"-4-1",cmbRok.Text+"-4-30");
                }
                if (chKveten.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),5,"květen",cmbRok.Text+"-5-1",cmbRok.Text+"-5-31");
                }
                if (chCerven.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),6,"červen",cmbRok.Text+"-6-1",cmbRok.Text+"-6-30");
                }
                if (chCervenec.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),7,"červenec",cmbRok.Text+"-7-1",cmbRok.Text+"-7-31");
                }
                if (chSrpen.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),8,"srpen",cmbRok.Text+"-8-1",cmbRok.Text+"-8-31");
                }
                if (chZari.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),9,"září",cmbRok.Text+"-9-1",cmbRok.Text+"-9-30");
                }
                if (chRijen.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),10,"říjen",cmbRok.Text+"-10-1",cmbRok.Text+"-10-31");
                }
                if (chListopad.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),11,"listopad",cmbRok.Text+"-11-1",cmbRok.Text+"-11-30");
                }
                if (chProsinec.Checked) {
                    VytvoritNahled(Convert.ToInt32(cmbRok.Text),12,"prosinec",cmbRok.Text+"-12-1",cmbRok.Text+"-12-31");
                }
            } catch {
                MessageBox.Show("Došlo k chybě při tisku. Zkontrolujte dostupnost tiskárny, či stav tiskových služeb.","Tisk dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            
        }

        /// <summary>
        /// akt.měsíc restores the single current month and celý rok ticks all twelve; both then
        /// lock the month boxes so the selection can't be edited.
        /// </summary>
        private void chAktMesic_CheckedChanged(object sender, System.EventArgs e) {
            NastavitAktualniMesic();
            panelMesice.Enabled=false;
        }

        private void chCelyRok_CheckedChanged(object sender, System.EventArgs e) {
            NastavitCelyRok();
            panelMesice.Enabled=false;
        }

        /// <summary>
        /// Only unlocks the month boxes; the ticks left by the previous choice stay and can be
        /// changed.
        /// </summary>
        private void chVlastniVyber_CheckedChanged(object sender, System.EventArgs e) {
            panelMesice.Enabled=true;
        }

        private void fcmdNahled_Click(object sender, System.EventArgs e) {
            NahledTisk(false);
        }

        /// <summary>
        /// KeyPreview is on, so Escape closes the form whichever control has focus.
        /// </summary>
        private void frmTiskPrazdnaKnihaJizd_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode==Keys.Escape) Close();
        }

        /// <summary>
        /// Wired to both ValueChanged and Leave; keeps the row count no higher than Maximum (1000).
        /// </summary>
        private void numRadku_ValueChanged(object sender, System.EventArgs e) {
            if (numRadku.Value>numRadku.Maximum) {
                numRadku.Value=numRadku.Maximum;
            }
        }

        /// <summary>
        /// Checking it forces akt.měsíc and locks the radios, month boxes and year, so one untitled
        /// report for _mesic is produced in the year already in cmbRok. Unchecking unlocks the
        /// radios and the year; the month boxes stay locked until vlastní výběr is chosen.
        /// </summary>
        private void chNetisknoutMesic_CheckedChanged(object sender, System.EventArgs e) {
            if (chNetisknoutMesic.Checked) {
                chAktMesic.Checked=true;
                panel1.Enabled=false;
                panelMesice.Enabled=false;
                cmbRok.Enabled=false;
            } else {
                panel1.Enabled=true;
                cmbRok.Enabled=true;
            }
        }
    }
}
