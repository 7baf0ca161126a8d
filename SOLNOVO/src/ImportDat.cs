/*
 * Reads a fixed-width fuel purchase file in code page 852 into a checked preview list and summary
 * labels, and does this in the constructor before the form is shown. Each line is sorted by its
 * first character: H fills the customer, date, firm and address labels, B adds one list row whose
 * subitems follow the column order, and T fills the record count and the total price. The Import
 * button then walks the rows still checked and converts their date, time, quantity and amount
 * texts, which relies on the subitem indices set while parsing. ESC on the list or the close
 * button closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Text;
using FlatControls;

namespace SOLNOVO
{
    /// <summary>
    /// Dialog that previews a fuel-card purchase file as checked rows. Only the CCS type is parsed;
    /// for any other type the list stays empty and Import does nothing.
    /// </summary>
    public class ImportDat : System.Windows.Forms.Form
    {
        #region Controls
        /// <summary>
        /// This stays empty unless the type is CCS; cmdImport_Click switches on it.
        /// </summary>
        private string _typImportu = "";
        /// <summary>
        /// Preview list. Because subitems are added in column order, subitem index i is always
        /// column i, and cmdImport_Click reads by those indices.
        /// </summary>
        private ListView lvNahled;
        /// <summary>
        /// The 22 headers are added to lvNahled in this declaration order inside
        /// InitializeComponent, so reordering them would shift every index the import relies on.
        /// </summary>
        private ColumnHeader CisloKarty;
        private ColumnHeader SPZ_Jmeno;
        private ColumnHeader Poznamka;
        private ColumnHeader Datum;
        private ColumnHeader Cas;
        private ColumnHeader KodZeme;

        private ColumnHeader NazevZeme;
        private ColumnHeader CisCerpStanice;
        private ColumnHeader Misto;
        private ColumnHeader KodZbozi;
        private ColumnHeader NazevZbozi;
        private ColumnHeader Mnozstvi;
        private ColumnHeader Mena;
        private ColumnHeader TypZuctDPH;
        private ColumnHeader DPHUvedeno;
        private ColumnHeader SazbaDPH;
        private ColumnHeader JednCenaMena;
        private ColumnHeader CenaMena;
        private ColumnHeader DPHMena;
        private ColumnHeader CenaKc;
        private ColumnHeader StavKm;
        private ColumnHeader CisloInkasa;
        private FlatControls.FlatButton cmdImport;
        private FlatControls.FlatButton cmdZavrit;
        private Label label1;
        /// <summary>
        /// Set from an H line, like the date, firm and address labels. If the file has no H line,
        /// they stay empty.
        /// </summary>
        private Label lblCisloZakaznika;
 
        private Label lblDatumVzniku;
        private Label label3;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Label lblFirma;
        private Label label4;
        private Label lblAdresa;
        private Label label2;
        private Label label6;
        /// <summary>
        /// Set from a T line, together with lblCenaPlusServisniPriplatek. The count is shown as
        /// read and is not compared with the number of B rows.
        /// </summary>
        private Label lblPocetZaznamu;
        private Label lblCenaPlusServisniPriplatek;
        /// <summary>
        /// Holds the header labels and the two price radio buttons at the top of the form.
        /// panelSouhrnCCS holds the totals beside the buttons.
        /// </summary>
        private Panel panelCCS;
        private Panel panelSouhrnCCS;
        /// <summary>
        /// Checked by default in InitializeComponent. flatBezDPH is the other choice in the same
        /// panel.
        /// </summary>
        private FlatRadioButton flatSDPH;
        private Label label5;
        private FlatRadioButton flatBezDPH;
        #endregion

        #region Create, Dispose

         /// <summary>
         /// The file is parsed here, before the form is shown. Parse errors are caught inside, so
         /// the dialog still opens with the rows read before the error, and _typImportu is still
         /// set.
         /// </summary>
         public ImportDat(ImportType TypImportu, string NazevSouboru)
        {
            // Must run first, because ImportDatCCS writes into lvNahled and the labels. Before
            // this call those fields are still null.
            InitializeComponent();

            // Any other ImportType leaves the list, the labels and the title unchanged.
            if (TypImportu == ImportType.CCS)
            {
                ImportDatCCS(NazevSouboru);
                _typImportu = "CCS";
                // Appends the type to the caption, for example "Import dat o nákupech PHM - CCS".
                this.Text = this.Text + " - " + _typImportu;
            }
   
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is never assigned in InitializeComponent, so it stays null and only
            // base.Dispose does real work.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Sets lvNahled to Details view with check boxes and hooks KeyUp for ESC. The form uses
        /// KeyPreview, a fixed border and centring on the parent.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportDat));
            this.lvNahled = new System.Windows.Forms.ListView();
            this.CisloKarty = new System.Windows.Forms.ColumnHeader();
            this.SPZ_Jmeno = new System.Windows.Forms.ColumnHeader();
            this.Poznamka = new System.Windows.Forms.ColumnHeader();
            this.Datum = new System.Windows.Forms.ColumnHeader();
            this.Cas = new System.Windows.Forms.ColumnHeader();
            this.KodZeme = new System.Windows.Forms.ColumnHeader();
            this.NazevZeme = new System.Windows.Forms.ColumnHeader();
            this.CisCerpStanice = new System.Windows.Forms.ColumnHeader();
            this.Misto = new System.Windows.Forms.ColumnHeader();
            this.KodZbozi = new System.Windows.Forms.ColumnHeader();
            this.NazevZbozi = new System.Windows.Forms.ColumnHeader();
            this.Mnozstvi = new System.Windows.Forms.ColumnHeader();
            this.Mena = new System.Windows.Forms.ColumnHeader();
            this.TypZuctDPH = new System.Windows.Forms.ColumnHeader();
            this.DPHUvedeno = new System.Windows.Forms.ColumnHeader();
            this.SazbaDPH = new System.Windows.Forms.ColumnHeader();
            this.JednCenaMena = new System.Windows.Forms.ColumnHeader();
            this.CenaMena = new System.Windows.Forms.ColumnHeader();
            this.DPHMena = new System.Windows.Forms.ColumnHeader();
            this.CenaKc = new System.Windows.Forms.ColumnHeader();
            this.StavKm = new System.Windows.Forms.ColumnHeader();
            this.CisloInkasa = new System.Windows.Forms.ColumnHeader();
            this.cmdImport = new FlatControls.FlatButton();
            this.cmdZavrit = new FlatControls.FlatButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCisloZakaznika = new System.Windows.Forms.Label();
            this.lblDatumVzniku = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelCCS = new System.Windows.Forms.Panel();
            this.lblFirma = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblAdresa = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPocetZaznamu = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCenaPlusServisniPriplatek = new System.Windows.Forms.Label();
            this.panelSouhrnCCS = new System.Windows.Forms.Panel();
            this.flatSDPH = new FlatControls.FlatRadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.flatBezDPH = new FlatControls.FlatRadioButton();
            this.panelCCS.SuspendLayout();
            this.panelSouhrnCCS.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvNahled
            // 
            this.lvNahled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvNahled.CheckBoxes = true;
            this.lvNahled.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CisloKarty,
            this.SPZ_Jmeno,
            this.Poznamka,
            this.Datum,
            this.Cas,
            this.KodZeme,
            this.NazevZeme,
            this.CisCerpStanice,
            this.Misto,
            this.KodZbozi,
            this.NazevZbozi,
            this.Mnozstvi,
            this.Mena,
            this.TypZuctDPH,
            this.DPHUvedeno,
            this.SazbaDPH,
            this.JednCenaMena,
            this.CenaMena,
            this.DPHMena,
            this.CenaKc,
            this.StavKm,
            this.CisloInkasa});
            this.lvNahled.Location = new System.Drawing.Point(8, 88);
            this.lvNahled.Name = "lvNahled";
            this.lvNahled.Size = new System.Drawing.Size(560, 224);
            this.lvNahled.TabIndex = 1;
            this.lvNahled.View = System.Windows.Forms.View.Details;
            this.lvNahled.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvNahled_KeyUp);
            // 
            // CisloKarty
            // 
            this.CisloKarty.Text = "Číslo karty";
            this.CisloKarty.Width = 86;
            // 
            // SPZ_Jmeno
            // 
            this.SPZ_Jmeno.Text = "SPZ/Jméno";
            this.SPZ_Jmeno.Width = 74;
            // 
            // Poznamka
            // 
            this.Poznamka.Text = "Poznámka";
            this.Poznamka.Width = 63;
            // 
            // Datum
            // 
            this.Datum.Text = "Datum";
            this.Datum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Cas
            // 
            this.Cas.Text = "Čas";
            this.Cas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Cas.Width = 40;
            // 
            // KodZeme
            // 
            this.KodZeme.Text = "Kód země";
            // 
            // NazevZeme
            // 
            this.NazevZeme.Text = "Název země";
            this.NazevZeme.Width = 111;
            // 
            // CisCerpStanice
            // 
            this.CisCerpStanice.Text = "Čís.čerp.stanice";
            this.CisCerpStanice.Width = 92;
            // 
            // Misto
            // 
            this.Misto.Text = "Místo";
            this.Misto.Width = 107;
            // 
            // KodZbozi
            // 
            this.KodZbozi.Text = "Kód zboží";
            this.KodZbozi.Width = 65;
            // 
            // NazevZbozi
            // 
            this.NazevZbozi.Text = "Název zboží";
            this.NazevZbozi.Width = 106;
            // 
            // Mnozstvi
            // 
            this.Mnozstvi.Text = "Množství";
            this.Mnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Mnozstvi.Width = 61;
            // 
            // Mena
            // 
            this.Mena.Text = "Měna";
            this.Mena.Width = 57;
            // 
            // TypZuctDPH
            // 
            this.TypZuctDPH.Text = "Typ zúčt.DPH";
            this.TypZuctDPH.Width = 82;
            // 
            // DPHUvedeno
            // 
            this.DPHUvedeno.Text = "DPH uvedeno?";
            this.DPHUvedeno.Width = 89;
            // 
            // SazbaDPH
            // 
            this.SazbaDPH.Text = "Sazba DPH %";
            this.SazbaDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SazbaDPH.Width = 84;
            // 
            // JednCenaMena
            // 
            this.JednCenaMena.Text = "Jedn.cena měna";
            this.JednCenaMena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.JednCenaMena.Width = 95;
            // 
            // CenaMena
            // 
            this.CenaMena.Text = "Cena měna";
            this.CenaMena.Width = 70;
            // 
            // DPHMena
            // 
            this.DPHMena.Text = "DPH měna";
            this.DPHMena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DPHMena.Width = 69;
            // 
            // CenaKc
            // 
            this.CenaKc.Text = "Cena Kč";
            this.CenaKc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CenaKc.Width = 64;
            // 
            // StavKm
            // 
            this.StavKm.Text = "Stav km";
            this.StavKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CisloInkasa
            // 
            this.CisloInkasa.Text = "Číslo inkasa v měsíci";
            this.CisloInkasa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CisloInkasa.Width = 120;
            // 
            // cmdImport
            // 
            this.cmdImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdImport.Location = new System.Drawing.Point(404, 320);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(75, 24);
            this.cmdImport.TabIndex = 2;
            this.cmdImport.Text = "Importovat";
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdZavrit
            // 
            this.cmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdZavrit.Location = new System.Drawing.Point(492, 320);
            this.cmdZavrit.Name = "cmdZavrit";
            this.cmdZavrit.Size = new System.Drawing.Size(75, 24);
            this.cmdZavrit.TabIndex = 2;
            this.cmdZavrit.Text = "Zavřít";
            this.cmdZavrit.Click += new System.EventHandler(this.cmdZavrit_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Číslo zákazníka :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCisloZakaznika
            // 
            this.lblCisloZakaznika.Location = new System.Drawing.Point(96, 8);
            this.lblCisloZakaznika.Name = "lblCisloZakaznika";
            this.lblCisloZakaznika.Size = new System.Drawing.Size(96, 16);
            this.lblCisloZakaznika.TabIndex = 3;
            this.lblCisloZakaznika.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDatumVzniku
            // 
            this.lblDatumVzniku.Location = new System.Drawing.Point(336, 8);
            this.lblDatumVzniku.Name = "lblDatumVzniku";
            this.lblDatumVzniku.Size = new System.Drawing.Size(96, 16);
            this.lblDatumVzniku.TabIndex = 3;
            this.lblDatumVzniku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(192, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Datum vzniku souboru :";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelCCS
            // 
            this.panelCCS.Controls.Add(this.flatSDPH);
            this.panelCCS.Controls.Add(this.label3);
            this.panelCCS.Controls.Add(this.lblCisloZakaznika);
            this.panelCCS.Controls.Add(this.lblDatumVzniku);
            this.panelCCS.Controls.Add(this.label1);
            this.panelCCS.Controls.Add(this.lblFirma);
            this.panelCCS.Controls.Add(this.label4);
            this.panelCCS.Controls.Add(this.lblAdresa);
            this.panelCCS.Controls.Add(this.label5);
            this.panelCCS.Controls.Add(this.flatBezDPH);
            this.panelCCS.Location = new System.Drawing.Point(0, 0);
            this.panelCCS.Name = "panelCCS";
            this.panelCCS.Size = new System.Drawing.Size(576, 88);
            this.panelCCS.TabIndex = 4;
            // 
            // lblFirma
            // 
            this.lblFirma.Location = new System.Drawing.Point(88, 32);
            this.lblFirma.Name = "lblFirma";
            this.lblFirma.Size = new System.Drawing.Size(480, 16);
            this.lblFirma.TabIndex = 3;
            this.lblFirma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(-8, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "Firma :";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdresa
            // 
            this.lblAdresa.Location = new System.Drawing.Point(88, 48);
            this.lblAdresa.Name = "lblAdresa";
            this.lblAdresa.Size = new System.Drawing.Size(480, 16);
            this.lblAdresa.TabIndex = 3;
            this.lblAdresa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Položek imp.souboru :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPocetZaznamu
            // 
            this.lblPocetZaznamu.Location = new System.Drawing.Point(115, 8);
            this.lblPocetZaznamu.Name = "lblPocetZaznamu";
            this.lblPocetZaznamu.Size = new System.Drawing.Size(40, 16);
            this.lblPocetZaznamu.TabIndex = 3;
            this.lblPocetZaznamu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(152, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 16);
            this.label6.TabIndex = 3;
            this.label6.Text = "Cena se serv.příplatkem :";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCenaPlusServisniPriplatek
            // 
            this.lblCenaPlusServisniPriplatek.Location = new System.Drawing.Point(291, 8);
            this.lblCenaPlusServisniPriplatek.Name = "lblCenaPlusServisniPriplatek";
            this.lblCenaPlusServisniPriplatek.Size = new System.Drawing.Size(88, 16);
            this.lblCenaPlusServisniPriplatek.TabIndex = 3;
            this.lblCenaPlusServisniPriplatek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSouhrnCCS
            // 
            this.panelSouhrnCCS.Controls.Add(this.lblCenaPlusServisniPriplatek);
            this.panelSouhrnCCS.Controls.Add(this.label6);
            this.panelSouhrnCCS.Controls.Add(this.label2);
            this.panelSouhrnCCS.Controls.Add(this.lblPocetZaznamu);
            this.panelSouhrnCCS.Location = new System.Drawing.Point(0, 320);
            this.panelSouhrnCCS.Name = "panelSouhrnCCS";
            this.panelSouhrnCCS.Size = new System.Drawing.Size(392, 32);
            this.panelSouhrnCCS.TabIndex = 5;
            // 
            // flatSDPH
            // 
            this.flatSDPH.Checked = true;
            this.flatSDPH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatSDPH.Location = new System.Drawing.Point(96, 62);
            this.flatSDPH.Name = "flatSDPH";
            this.flatSDPH.Size = new System.Drawing.Size(64, 24);
            this.flatSDPH.TabIndex = 4;
            this.flatSDPH.TabStop = true;
            this.flatSDPH.Text = "s DPH";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(-8, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "Importovat ceny :";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flatBezDPH
            // 
            this.flatBezDPH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatBezDPH.Location = new System.Drawing.Point(168, 62);
            this.flatBezDPH.Name = "flatBezDPH";
            this.flatBezDPH.Size = new System.Drawing.Size(88, 24);
            this.flatBezDPH.TabIndex = 4;
            this.flatBezDPH.Text = "bez DPH";
            // 
            // ImportDat
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(578, 351);
            this.Controls.Add(this.panelSouhrnCCS);
            this.Controls.Add(this.panelCCS);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.lvNahled);
            this.Controls.Add(this.cmdZavrit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import dat o nákupech PHM";
            this.Load += new System.EventHandler(this.ImportDat_Load);
            this.panelCCS.ResumeLayout(false);
            this.panelSouhrnCCS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Load
        /// <summary>
        /// Empty, because all loading is done in the constructor.
        /// </summary>
        private void ImportDat_Load(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Import CCS

        /// <summary>
        /// Reads the file line by line in one try block. Any exception stops the whole read at that
        /// line and shows one error box.
        /// </summary>
        private void ImportDatCCS(string NazevSouboru)
        {
            try
            {
                // Code page 852 is the DOS Central European encoding.
                StreamReader sr = new StreamReader(NazevSouboru, Encoding.GetEncoding(852));
                string s = "";

                // Peek returns -1 at the end of the stream.
                while (sr.Peek() >= 0)
                {
                    // Trailing spaces are kept, so fixed offsets still line up until each field is
                    // trimmed.
                    s = sr.ReadLine();
                    // The first character is the record type: H header, B item, T totals. Other
                    // types are ignored. An empty line makes Substring throw, which ends the read
                    // through the catch.
                    switch (s.Substring(0,1))
                    {
                        // Header line. The last field ends at offset 121 (90+31), so an H line
                        // needs at least 121 characters.
                        case "H":
                            // Fields sit at fixed offsets. A line shorter than an offset plus its
                            // length throws ArgumentOutOfRangeException, which is caught below.
                            lblCisloZakaznika.Text = s.Substring(1,6).Trim();
                            // Three date parts are joined with dots in file order. For example
                            // "15032005" at offset 15 shows as "15.03.2005".
                            lblDatumVzniku.Text = s.Substring(15,2).Trim();
                            // Only adds dots between the parts and does not check that they form a
                            // valid date.
                            lblDatumVzniku.Text += "." + s.Substring(17,2).Trim();
                            lblDatumVzniku.Text += "." + s.Substring(19,4).Trim();
                            lblFirma.Text = s.Substring(23,31).Trim();
                            lblAdresa.Text = s.Substring(54,31).Trim();
                            // The address is assembled from the fields at 54, 90 and then 85, in
                            // that order rather than by file position.
                            lblAdresa.Text += ", " + s.Substring(90,31).Trim();
                            lblAdresa.Text += ", " + s.Substring(85,5).Trim();
                            
                            // Several H lines are allowed, and each one overwrites the labels.
                            break;

                        // Each B line becomes one checked row. Subitems are added in the same
                        // order as the 22 columns, so SubItems[i] matches column i, and
                        // cmdImport_Click relies on indices 3, 4, 11, 18 and 19.
                        case "B":
                            // Built completely before it is added, so a short B line throws before
                            // Add and leaves no partial row.
                            ListViewItem li = new ListViewItem();
                            // Rows start checked, so the whole file is imported unless the user
                            // unchecks rows.
                            li.Checked = true;
                            // Each field starts where the previous one ends (1+22=23, 23+31=54,
                            // ... 281+2=283), so a B line needs at least 283 characters.
                            li.Text = s.Substring(1,22).Trim();
                            ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(23,31).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(54,31).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            // Subitem 3 (Datum column), eight characters that cmdImport_Click
                            // later splits 2/2/4.
                            subItem.Text = s.Substring(85,8).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            // Subitem 4 (Čas column), four characters that cmdImport_Click later
                            // splits 2/2 into hours and minutes.
                            subItem.Text = s.Substring(93,4).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(97,2).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(99,20).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(119,12).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(131,38).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(169,4).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(173,35).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(208,8).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(216,3).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(219,1).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(220,1).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(221,5).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(226,12).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(238,12).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            // Subitems 18 and 19 (DPH měna and Cena Kč) are the two amounts later
                            // converted to decimal.
                            subItem.Text = s.Substring(250,12).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(262,12).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(274,7).Trim();
                            li.SubItems.Add(subItem);
                            subItem = new ListViewItem.ListViewSubItem();
                            subItem.Text = s.Substring(281,2).Trim();
                            li.SubItems.Add(subItem);
                            // Rows appear in file order. Rows added before a failing line stay in
                            // the list.
                            lvNahled.Items.Add(li);

                            break;

                        case "T":
                            // Totals line. It needs at least 23 characters for the amount slice at
                            // 9..23.
                            lblPocetZaznamu.Text = s.Substring(1,8).Trim();
                            // The dot is replaced with a comma so the amount parses under a
                            // comma-decimal current culture. For example "1234.50" becomes 1234.5,
                            // which is then shown in the culture's currency format.
                            lblCenaPlusServisniPriplatek.Text = Convert.ToDecimal(s.Substring(9,14).Trim().Replace(".",",")).ToString("C");
                            break;

                    }
                }
                sr.Close();
            }

            catch
            {
                // Any failure to open, read or slice the file ends up here, and rows already added
                // stay in the preview.
                MessageBox.Show("Došlo k chybě při importu dat. Může se jednat o neplatný formát souboru, poškozený soubor nebo soubor otevřený jinou aplikaci s výhradním přístupem.", "Chyba při importu", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// ESC on the list closes the dialog without importing.
        /// </summary>
        private void lvNahled_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // ESC Close
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // Close on a shown form ends the dialog the same way as cmdZavrit_Click.
                Close();
            }
        }

        #endregion

        #region Close Dialog, Import, Print
        private void cmdZavrit_Click(object sender, System.EventArgs e)
        {
            // No import happens; the DialogResult is left as the form set it.
            Close();
        }

        /// <summary>
        /// Handles only the "CCS" type and walks lvNahled.CheckedItems in list order. Convert
        /// exceptions are not caught here, so a bad value stops the loop at that row.
        /// </summary>
        private void cmdImport_Click(object sender, System.EventArgs e)
        {
            // Only "CCS" is handled; for an empty type the click does nothing.
            switch (_typImportu)
            {
                case "CCS":
                    string s;
                    // Only rows the user left checked are processed.
                    foreach (ListViewItem li in lvNahled.CheckedItems)
                    {
                        // The date column is split 2/2/4 and joined with dots, so it must hold at
                        // least 8 characters. For example "15032005" becomes "15.03.2005".
                        s = li.SubItems[3].Text.Substring(0,2) + "." + li.SubItems[3].Text.Substring(2,2) + "." + li.SubItems[3].Text.Substring(4,4);
                        // Parsed with the current culture. An impossible date such as "31.02.2005"
                        // throws FormatException. A date column shorter than 8 characters throws
                        // earlier, in Substring.
                        Convert.ToDateTime(s);
                        // A time column of "0905" becomes "09:05:00". A column shorter than four
                        // characters throws in Substring.
                        s = li.SubItems[4].Text.Substring(0,2) + ":" + li.SubItems[4].Text.Substring(2,2) + ":00";
                        // The HHMM time gets a fixed date prefix so it parses as a DateTime. For
                        // example "1430" becomes "01.01.2005 14:30:00".
                        s = "01.01.2005" + " " + s;
                        // The fixed date only makes the text parse as a DateTime. Only the time
                        // part comes from the row.
                        Convert.ToDateTime(s);
                        s = li.SubItems[8].Text;
                        // Quantity, price in Kč and VAT in currency get the same dot-to-comma
                        // replacement before conversion. A malformed value throws out of this
                        // handler.
                        Convert.ToDouble(li.SubItems[11].Text.Replace(".",","));
                        // Index 19 is the Cena Kč column, for example "812.40" becomes "812,40"
                        // and parses as 812.4 under a comma-decimal culture.
                        Convert.ToDecimal(li.SubItems[19].Text.Replace(".",","));
                        // Index 18 is the DPH měna column, converted the same way as the price.
                        Convert.ToDecimal(li.SubItems[18].Text.Replace(".",","));
                    }
                    // With no rows checked, the loop body never runs and the click does nothing.
                    break;
            }
 
        }
        #endregion
    }
}
