/*
 * Builds four road-tax report forms from hard-coded strings and either previews them on screen or
 * sends them straight to the printer. Each preview button and each print button calls one of the
 * four NahledTisk wrappers with false or true. The wrapper stores that flag in _primyTisk and then
 * calls the matching VytvoritNahled builder inside a catch-all that shows an error box. Each
 * builder fills a fresh Hashtable of string parameters, hands it and a layout name to a new
 * DaPrintDocument, attaches that document to the shared preview dialog, and then shows the dialog
 * or prints according to _primyTisk. ZnakyMeziZnaky spreads a value across character cells by
 * appending a filler string after every character. Escape or the close button shuts the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using daReport;
using System.Drawing.Printing;
using System.ComponentModel;
using FlatControls;

namespace SOLNOVO.Tisk {
	/// <summary>
	/// Fixed-border dialog form without maximize or minimize boxes, centred on its parent. The
	/// designer lays out the preview buttons in a left column at x=8 and the print buttons in a
	/// right column at x=96, with rows at y=8, 40, 72 and 104, and the close button at the lower
	/// right. KeyPreview is switched on so the form sees key presses before the focused button
	/// does, which is what lets the Escape handler work while a button has focus.
	/// </summary>
	public class frmSilnicniDan : System.Windows.Forms.Form
	{
		#region Componenty

		/// <summary>
		/// One dialog is shared by all four builders. Each run replaces its Document with a newly
		/// built DaPrintDocument, so the dialog only ever holds the report built most recently. The
		/// builders also reset its zoom and window state on every run, so earlier runs leave no
		/// settings behind that matter.
		/// </summary>
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;

		#endregion

		private System.Windows.Forms.Label lblDo;

		/// <summary>
		/// Output mode read by all four builders after their parameters are set: true prints
		/// directly, false opens the modal preview. Only the NahledTisk wrappers write it,
		/// immediately before they call their builder. A builder reached any other way would use
		/// whatever mode was set last, which is false until the first wrapper runs because that is
		/// the default for bool.
		/// </summary>
		private bool _primyTisk;

		/// <summary>
		/// Container that Dispose releases when it is not null. Nothing in this class assigns it,
		/// so it stays null and the check in Dispose skips the call.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Runs the designer setup first, then swaps in the dialog instance that the builders use.
		/// </summary>
		public frmSilnicniDan()
		{
			InitializeComponent();
			// This assignment replaces the dialog that InitializeComponent created and configured
			// with its icon, sizes and location. The builders work with this default-constructed
			// instance and set its zoom and window state themselves on each run, so designer edits
			// to printPreviewDialog1 have no effect on what users see.
			printPreviewDialog1 = new PrintPreviewDialog();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only when disposing is true, meaning the call came from
			// Dispose rather than from a finalizer. In the finalizer case other managed objects
			// may already have been collected and must not be touched.
			if (disposing)
			{
				// Guards against the null that components holds in this class.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whichever branch was taken, so the base Form still releases its window handle
			// and child controls, including the buttons added in InitializeComponent.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSilnicniDan));
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.lblDo = new System.Windows.Forms.Label();
			this.fcmdNahled1 = new FlatControls.FlatButton();
			this.fcmdNahled2 = new FlatControls.FlatButton();
			this.fcmdNahled3 = new FlatControls.FlatButton();
			this.fcmdNahled4 = new FlatControls.FlatButton();
			this.fcmdTisk2 = new FlatControls.FlatButton();
			this.fcmdTisk4 = new FlatControls.FlatButton();
			this.fcmdTisk3 = new FlatControls.FlatButton();
			this.fcmdTisk1 = new FlatControls.FlatButton();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(88, 88);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// lblDo
			// 
			this.lblDo.Location = new System.Drawing.Point(204, 70);
			this.lblDo.Name = "lblDo";
			this.lblDo.Size = new System.Drawing.Size(24, 23);
			this.lblDo.TabIndex = 25;
			this.lblDo.Text = "do :";
			// 
			// fcmdNahled1
			// 
			this.fcmdNahled1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdNahled1.Location = new System.Drawing.Point(8, 8);
			this.fcmdNahled1.Name = "fcmdNahled1";
			this.fcmdNahled1.TabIndex = 0;
			this.fcmdNahled1.Text = "Náhled 1";
			this.fcmdNahled1.Click += new System.EventHandler(this.fcmdNahled1_Click);
			// 
			// fcmdNahled2
			// 
			this.fcmdNahled2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdNahled2.Location = new System.Drawing.Point(8, 40);
			this.fcmdNahled2.Name = "fcmdNahled2";
			this.fcmdNahled2.TabIndex = 0;
			this.fcmdNahled2.Text = "Náhled 2";
			this.fcmdNahled2.Click += new System.EventHandler(this.fcmdNahled2_Click);
			// 
			// fcmdNahled3
			// 
			this.fcmdNahled3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdNahled3.Location = new System.Drawing.Point(8, 72);
			this.fcmdNahled3.Name = "fcmdNahled3";
			this.fcmdNahled3.TabIndex = 0;
			this.fcmdNahled3.Text = "Náhled 3";
			this.fcmdNahled3.Click += new System.EventHandler(this.fcmdNahled3_Click);
			// 
			// fcmdNahled4
			// 
			this.fcmdNahled4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdNahled4.Location = new System.Drawing.Point(8, 104);
			this.fcmdNahled4.Name = "fcmdNahled4";
			this.fcmdNahled4.TabIndex = 0;
			this.fcmdNahled4.Text = "Náhled 4";
			this.fcmdNahled4.Click += new System.EventHandler(this.fcmdNahled4_Click);
			// 
			// fcmdTisk2
			// 
			this.fcmdTisk2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdTisk2.Location = new System.Drawing.Point(96, 40);
			this.fcmdTisk2.Name = "fcmdTisk2";
			this.fcmdTisk2.TabIndex = 0;
			this.fcmdTisk2.Text = "Tisk 2";
			this.fcmdTisk2.Click += new System.EventHandler(this.fcmdTisk2_Click);
			// 
			// fcmdTisk4
			// 
			this.fcmdTisk4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdTisk4.Location = new System.Drawing.Point(96, 104);
			this.fcmdTisk4.Name = "fcmdTisk4";
			this.fcmdTisk4.TabIndex = 0;
			this.fcmdTisk4.Text = "Tisk 4";
			this.fcmdTisk4.Click += new System.EventHandler(this.fcmdTisk4_Click);
			// 
			// fcmdTisk3
			// 
			this.fcmdTisk3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdTisk3.Location = new System.Drawing.Point(96, 72);
			this.fcmdTisk3.Name = "fcmdTisk3";
			this.fcmdTisk3.TabIndex = 0;
			this.fcmdTisk3.Text = "Tisk 3";
			this.fcmdTisk3.Click += new System.EventHandler(this.fcmdTisk3_Click);
			// 
			// fcmdTisk1
			// 
			this.fcmdTisk1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdTisk1.Location = new System.Drawing.Point(96, 8);
			this.fcmdTisk1.Name = "fcmdTisk1";
			this.fcmdTisk1.TabIndex = 0;
			this.fcmdTisk1.Text = "Tisk 1";
			this.fcmdTisk1.Click += new System.EventHandler(this.fcmdTisk1_Click);
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(424, 176);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.TabIndex = 0;
			this.fcmdZavrit.Text = "Zavřít";
			this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
			// 
			// frmSilnicniDan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(509, 207);
			this.Controls.Add(this.fcmdNahled1);
			this.Controls.Add(this.fcmdNahled2);
			this.Controls.Add(this.fcmdNahled3);
			this.Controls.Add(this.fcmdNahled4);
			this.Controls.Add(this.fcmdTisk2);
			this.Controls.Add(this.fcmdTisk4);
			this.Controls.Add(this.fcmdTisk3);
			this.Controls.Add(this.fcmdTisk1);
			this.Controls.Add(this.fcmdZavrit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSilnicniDan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Silniční daň";
			this.Load += new System.EventHandler(this.frmSilnicniDan_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSilnicniDan_KeyUp);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Close button handler. It has the same effect as pressing Escape, which
		/// frmSilnicniDan_KeyUp handles. Closing a form shown modally only hides it, while closing
		/// a modeless one disposes it; this handler does not depend on which way the form was
		/// opened.
		/// </summary>
		private void fcmdZavrit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		#region Generování tiskových sestav
		
		/// <summary>
		/// Print button for the first report. Passing true makes VytvoritNahled send the document
		/// straight to the printer with no preview window.
		/// </summary>
		private void fcmdTisk1_Click(object sender, System.EventArgs e)
		{
			NahledTisk(true);
		}

		/// <summary>
		/// Builds the first report from 23 parameters and the layout named
		/// rpt.silndan.priznani.xml. Sixteen values are spread through ZnakyMeziZnaky with a single
		/// space. The other seven go in unchanged: rok, p01, p04-1 to p04-3, p05 and p06. The
		/// method then previews or prints according to _primyTisk. Exceptions are not caught here;
		/// NahledTisk catches them.
		/// </summary>
		private void VytvoritNahled()
		{
			// A new document is created on every call. Only the shared preview dialog carries over
			// between runs, and it is given this new document below.
			DaPrintDocument dps = new DaPrintDocument();
			// Keys must be unique because Hashtable.Add throws ArgumentException on a duplicate
			// key. That exception reaches the catch in NahledTisk, so a repeated key shows the
			// print-error box instead of a report. Renaming or adding a key therefore needs a
			// check against the keys already used in the same builder.
			Hashtable parametry = new Hashtable();

			// Filler placed after every character by ZnakyMeziZnaky. For example psc "70800"
			// becomes "7 0 8 0 0 ", ten characters including the trailing space. A longer filler
			// widens every spread field in this report together.
			const string znaky = " ";
			// Passed unchanged under the key rok. VytvoritNahled3 adds its own separate "2005"
			// literal, so changing this constant does not change that report.
			const string zakladniRok = "2005";
			// Goes into p01 unchanged, so its spaces and punctuation print as written, with no
			// per-character spacing.
			const string udPrFU = "Finanční úřad Ostrava III.";
			// DIČ
			string           dic = "123456789";
			// Rodné číslo zástupce
			string rodCisloZastupce               = "720416 8910";
			// Jméno, příjmení, titul
			string jmenoPrijmeniTitul = "_____________________";
			// Kód zastoupení zástupce daňového subjektu
			string zastupceKod                    = "_____________________";
			// Datum nabytí právní moci
			string datumPravniMoci                = "_____________________";
			// Passed unchanged as p05. The p04 fields and sprava_dane are not spread either, so
			// these underscore and code values keep their written length.
			string kodFormulare = "111";
			// Správce daně (pořadové číslo + země)
			string sprava_dane = " 44  07.01.2006";
			// 2.Období, za které se podání činí (RRRRmmdd) – od
			string obdobi_od             = "12345678901234567890123456789012345";
			// 2.Období, za které se podání činí (RRRRmmdd) – do
			string obdobi_do             = "RODNÉ 1234567890123456789012345";
			//  3.Jméno a příjmení
			string jmeno_a_prijmeni           = "INGEEEENEEEERRRRRR";
			//  3.Titul
			string titul = "JMENĚNKO jmeníčko";
			//  4.Obchodní firma
			string obchodni_firma            = "MAJE ADINOJE PRAVNIČESKOJE S.R.O.";
			//  5.Předmět činnosti
			string predmet_cinnosti               = "CIPÍSEKTEEK";
			//  6.Obec
			string obec               = "OSTRAVA PORUBA";
			//  6.PSČ
			string psc               = "70800";
			//  6.Ulice a č.p.
			string ulice               = "VZOROVÁ 100";
			//  6.Stát
			string stat               = "ČESKÁ REPUBLIKA";
			//  7. Telefon
			string telefon               = "555010101";
			//  7. Fax
			string fax               = "555010102";
			//  8.Úplné číslo účtu
			string cislo_uctu               = "456789123/0400";
			// Second account value, sent to p14-1. Like cislo_uctu it is spread in full, so the
			// slash also gets its own filler: "776789177/0555" becomes 28 characters.
			string cislo_uctu_cislo               = "776789177/0555";

			// Parametry 
			parametry.Add("rok", zakladniRok);
			
			// First unspread field. Every key added after it, up to p06, keeps its text as is.
			// From p07 to p14-1 every value passes through ZnakyMeziZnaky.
			parametry.Add("p01", udPrFU);
			
			// A nine-digit value becomes 18 characters after spreading, each digit followed by one
			// space.
			parametry.Add("p02", ZnakyMeziZnaky(dic,znaky));
			// The embedded space in this value is treated like any other character. It gets its
			// own filler, so it shows up as two consecutive spaces in the spread result.
			parametry.Add("p03", ZnakyMeziZnaky(rodCisloZastupce,znaky));
			// The three p04 values are added raw, so their underscore runs print at their written
			// length.
			parametry.Add("p04-1", jmenoPrijmeniTitul);
			parametry.Add("p04-2", zastupceKod);
			parametry.Add("p04-3", datumPravniMoci);
			parametry.Add("p05", kodFormulare);
			// Added raw, so the leading space and the double space inside sprava_dane stay exactly
			// where they are written.
			parametry.Add("p06", sprava_dane);
			// The period start and end values are spread like the name and address fields below.
			// Their length after spreading is twice their written length.
			parametry.Add("p07", ZnakyMeziZnaky(obdobi_od,znaky));
			parametry.Add("p08", ZnakyMeziZnaky(obdobi_do,znaky));
			parametry.Add("p09", ZnakyMeziZnaky(jmeno_a_prijmeni,znaky));
			parametry.Add("p10", ZnakyMeziZnaky(titul,znaky));
			parametry.Add("p11", ZnakyMeziZnaky(obchodni_firma,znaky));
			parametry.Add("p12", ZnakyMeziZnaky(predmet_cinnosti,znaky));
			// p13a to p13f are the six address and contact fields: town, postcode, street,
			// country, phone and fax. All six are spread with the same single-space filler.
			parametry.Add("p13a", ZnakyMeziZnaky(obec,znaky));
			parametry.Add("p13b", ZnakyMeziZnaky(psc,znaky));
			parametry.Add("p13c", ZnakyMeziZnaky(ulice,znaky));
			parametry.Add("p13d", ZnakyMeziZnaky(stat,znaky));
			parametry.Add("p13e", ZnakyMeziZnaky(telefon,znaky));
			parametry.Add("p13f", ZnakyMeziZnaky(fax,znaky));
			// p14 and p14-1 hold the two account values, both spread.
			parametry.Add("p14", ZnakyMeziZnaky(cislo_uctu,znaky));
			parametry.Add("p14-1", ZnakyMeziZnaky(cislo_uctu_cislo,znaky));

			// All four builders hand over the parameter table before they call setXML. That order
			// is kept identically across them.
			dps.SetParameters(parametry);
			// Layout name for this first report. The keys added above are what the document
			// receives, so each key here has to match the layout's own parameter naming for a
			// value to appear.
			dps.setXML("rpt.silndan.priznani.xml");
			// This explicit cast depends on DaPrintDocument being a PrintDocument. If it were not,
			// the cast would throw InvalidCastException at run time, and the wrapper would report
			// that as a print error.
			printPreviewDialog1.Document = (PrintDocument)dps;
			// A zoom of 1 shows the page at 100 percent, not fitted to the window.
			printPreviewDialog1.PrintPreviewControl.Zoom = 1;
			// The preview opens maximized, so at zoom 1 a full page can usually be scrolled rather
			// than shrunk.
			printPreviewDialog1.WindowState = FormWindowState.Maximized;
			// _primyTisk was set by the calling wrapper just before this method ran.
			if (!_primyTisk)
			{
                // Modal with this form as owner. The call returns only after the user closes the
                // preview, and printing from inside the preview goes through the dialog's own
                // print button.
                printPreviewDialog1.ShowDialog(this);
			}
			else
			{
				// Prints without any dialog, using the document's printer settings. Failures such
				// as a missing printer surface as exceptions and end in the NahledTisk catch.
				printPreviewDialog1.Document.Print();
			}
		}
		
		/// <summary>
		/// Builds the second report, laid out by rpt.silndan.2.3.oddil.xml. It holds three vehicle
		/// groups whose keys end in -1, -2 and -3, plus trailing sections p33, p34, p36 and p37.
		/// Each group contributes 23 keys: p15, p16, p16a, p17 to p22, five p23 rows and p24 to
		/// p32. That gives 69 group keys plus 22 trailing keys, 91 in all. Only cislo_poverei is
		/// spread; every group value goes in raw.
		/// </summary>
		private void VytvoritNahled2()
		{
			DaPrintDocument dps = new DaPrintDocument();
			// Same uniqueness rule as in VytvoritNahled. Copying a group without changing its
			// numeric suffix would repeat its 23 keys and stop the whole report.
			Hashtable parametry = new Hashtable();

			// Levý sloupec
			string	cislo_tabulky = "1T1 1234";
			// Locals without a number suffix belong to group 1 and end up in keys ending in -1.
			// Locals ending in 2 or 3 feed the -2 and -3 keys.
			string kod_druhu_vozidla= "8";
			string poznavaci_znacka= "p16";
			string delka_vozidla= "p17";
			string zdvihovy_objem_spalovaciho_motoru= "p18";
			string vykon_motoru= "p19";
			string nejvyssi_povolena_hmotnost_vozidla= "p20";
			string pocet_naprav= "p21";
			string pohon_vozidla = "p22";
			// The five row values go to p23-1-1 through p23-5-1. The p23 key pattern is
			// p23-{row}-{group}, with the row number first and the group number last.
			string radek_1_odpocetni_polozka = "10";
			string radek_2_odpocetni_polozka = "5";
			string radek_3_odpocetni_polozka = "1";
			string radek_4_odpocetni_polozka = "6";
			string radek_5_odpocetni_polozka = "8";
			// Several values here are literally the text of their own key prefix, for example
			// "p24" for the p24 key. The rendered field therefore shows that text as written.
			string sazba_dane                = "p24";
			string pocet_kalendarnich_dnu    = "p25";
			string castka_dane_splatna       = "p26";
			string castka_odpocetnich_polozek= "p27";
			string castka_dane               = "p28";
			string datum_vzniku              = "p29";
			string datum_zniku               = "p30";
			string pocet_mesicu              = "p31";
			string castka_dane_z_roku        = "p32";
			//Pravý sloupec
			string	cislo_tabulky2 = "1T1 1234";
			// Group 2 repeats group 1's values except for the five p23 rows, which differ. Its
			// variables carry the suffix 2.
			string kod_druhu_vozidla2 = "8";
			string poznavaci_znacka2 = "p16";
			string delka_vozidla2 = "p17";
			string zdvihovy_objem_spalovaciho_motoru2 = "p18";
			string vykon_motoru2 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla2 = "p20";
			string pocet_naprav2 = "p21";
			string pohon_vozidla2 = "p22";
			// Group 2's row values differ from group 1's, so their two blocks of p23 cells are not
			// copies of each other.
			string radek_1_odpocetni_polozka2 = "1";
			string radek_2_odpocetni_polozka2 = "6";
			string radek_3_odpocetni_polozka2 = "7";
			string radek_4_odpocetni_polozka2 = "3";
			string radek_5_odpocetni_polozka2 = "4";
			string sazba_dane2                = "p24";
			string pocet_kalendarnich_dnu2    = "p25";
			string castka_dane_splatna2       = "p26";
			string castka_odpocetnich_polozek2= "p27";
			string castka_dane2               = "p28";
			string datum_vzniku2              = "p29";
			string datum_zniku2               = "p30";
			string pocet_mesicu2              = "p31";
			string castka_dane_z_roku2        = "p32";
			// Group 3 starts here without a column header comment. Its variables carry the suffix
			// 3 and feed the keys ending in -3.
			string cislo_tabulky3 = "1T1 1234";
			string kod_druhu_vozidla3 = "8";
			string poznavaci_znacka3 = "p16";
			string delka_vozidla3 = "p17";
			string zdvihovy_objem_spalovaciho_motoru3 = "p18";
			string vykon_motoru3 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla3 = "p20";
			string pocet_naprav3 = "p21";
			string pohon_vozidla3 = "p22";
			// Group 3 has its own five row values, different from those of groups 1 and 2.
			string radek_1_odpocetni_polozka3 = "5";
			string radek_2_odpocetni_polozka3 = "4";
			string radek_3_odpocetni_polozka3 = "2";
			string radek_4_odpocetni_polozka3 = "6";
			string radek_5_odpocetni_polozka3 = "8";
			string sazba_dane3                = "p24";
			string pocet_kalendarnich_dnu3    = "p25";
			string castka_dane_splatna3       = "p26";
			string castka_odpocetnich_polozek3= "p27";
			string castka_dane3               = "p28";
			string datum_vzniku3              = "p29";
			string datum_zniku3               = "p30";
			string pocet_mesicu3              = "p31";
			string castka_dane_z_roku3        = "p32";


			// Four separate values for p33-1 to p33-4. They sit outside the vehicle groups, so
			// their suffix counts entries, not groups.
			string zaznam1 = "p33-1";
			string zaznam2 = "p33-2";
			string zaznam3 = "p33-3";
			string zaznam4 = "p33-4";
			
			// Four values for p34-1 to p34-4, numbered the same way as the p33 block above.
			string odkaz_na_predch_evid1 = "p34-1";
			string odkaz_na_predch_evid2 = "p34-2";
			string odkaz_na_predch_evid3 = "p34-3";
			string odkaz_na_predch_evid4 = "p34-4";
			
			// These ten p36 locals end in 1 but are not group-1 data. For example,
			// poznavaci_znacka1 is a separate variable from poznavaci_znacka, which feeds p16a-1.
			// They fill p36-1 to p36-10 in this order: registration, length, engine volume, days,
			// tax amount, end date, rate, deduction total, months and yearly tax.
			string poznavaci_znacka1 = "p36-1";
			string delka_vozidla1 = "p36-2";
			string zdvihovy_objem_spalovaciho_motoru1 = "p36-3";
			string pocet_kalendarnich_dnu1    = "p36-4";
			string castka_dane1 = "p36-5";
			string datum_zniku1 = "p36-6";
			string sazba_dane1 = "p36-7";
			string castka_odpocetnich_polozek1 = "p36-8";
			string pocet_mesicu1 = "p36-9";
			string castka_dane_z_roku1 = "p36-10";

			// p37-1 takes the raw value below. p37-2 and p37-3 take the two signature strings,
			// also raw, and p37-4 takes cislo_poverei.
			string datum_naroku1 = "p37-1";
			string podpis_danoveho_subjektu1 = "Jaroslav Účetník";
			string podpis_poverene_osoby1 = "Sestava Sestavovník";

			// 38	ČÍSLO POVĚŘENÍ
			string cislo_poverei = ZnakyMeziZnaky("123456","     ");
			// Parametry 
			parametry.Add("p15-1",	cislo_tabulky);
			// Group 1 keys. p16 takes the vehicle kind code and p16a the registration value, so
			// the letter a marks a second field under the same number.
			parametry.Add("p16-1",	kod_druhu_vozidla);
			parametry.Add("p16a-1",	poznavaci_znacka);
			parametry.Add("p17-1",	delka_vozidla);
			parametry.Add("p18-1",	zdvihovy_objem_spalovaciho_motoru);
			parametry.Add("p19-1",	vykon_motoru);
			parametry.Add("p20-1",	nejvyssi_povolena_hmotnost_vozidla);
			parametry.Add("p21-1",	pocet_naprav);
			// p22 ends the per-vehicle description fields. From p23 on the keys hold the row
			// values and then the tax figures.
			parametry.Add("p22-1",	 pohon_vozidla);
			// Rows 1 to 5 for group 1, following the p23-{row}-{group} pattern described above.
			parametry.Add("p23-1-1", radek_1_odpocetni_polozka);
			parametry.Add("p23-2-1", radek_2_odpocetni_polozka);
			parametry.Add("p23-3-1", radek_3_odpocetni_polozka);
			parametry.Add("p23-4-1", radek_4_odpocetni_polozka);
			parametry.Add("p23-5-1", radek_5_odpocetni_polozka);
			// p24 to p32 hold rate, days, amounts, dates and months. For group 1 they all end in
			// -1.
			parametry.Add("p24-1", sazba_dane);
			parametry.Add("p25-1", pocet_kalendarnich_dnu);
			parametry.Add("p26-1", castka_dane_splatna);
			parametry.Add("p27-1", castka_odpocetnich_polozek);
			parametry.Add("p28-1", castka_dane);
			parametry.Add("p29-1", datum_vzniku);
			parametry.Add("p30-1", datum_zniku);
			parametry.Add("p31-1", pocet_mesicu);
			parametry.Add("p32-1", castka_dane_z_roku);

			// Group 2 keys follow the same 23-key pattern with suffix -2, each filled from the
			// matching variable ending in 2.
			parametry.Add("p15-2",  cislo_tabulky2);
			parametry.Add("p16-2",  kod_druhu_vozidla2);
			parametry.Add("p16a-2",  poznavaci_znacka2);
			parametry.Add("p17-2",  delka_vozidla2);
			parametry.Add("p18-2",  zdvihovy_objem_spalovaciho_motoru2);
			parametry.Add("p19-2",  vykon_motoru2);
			parametry.Add("p20-2",  nejvyssi_povolena_hmotnost_vozidla2);
			parametry.Add("p21-2",  pocet_naprav2);
			parametry.Add("p22-2",  pohon_vozidla2);
			parametry.Add("p23-1-2", radek_1_odpocetni_polozka2);
			parametry.Add("p23-2-2", radek_2_odpocetni_polozka2);
			parametry.Add("p23-3-2", radek_3_odpocetni_polozka2);
			parametry.Add("p23-4-2", radek_4_odpocetni_polozka2);
			parametry.Add("p23-5-2", radek_5_odpocetni_polozka2);
			parametry.Add("p24-2", sazba_dane2);
			parametry.Add("p25-2", pocet_kalendarnich_dnu2);
			parametry.Add("p26-2", castka_dane_splatna2);
			parametry.Add("p27-2", castka_odpocetnich_polozek2);
			parametry.Add("p28-2", castka_dane2);
			parametry.Add("p29-2", datum_vzniku2);
			parametry.Add("p30-2", datum_zniku2);
			parametry.Add("p31-2", pocet_mesicu2);
			parametry.Add("p32-2", castka_dane_z_roku2);
	
			// Group 3 keys with suffix -3, filled from the variables ending in 3.
			parametry.Add("p15-3", cislo_tabulky3);
			parametry.Add("p16-3", kod_druhu_vozidla3);
			parametry.Add("p16a-3", poznavaci_znacka3);
			parametry.Add("p17-3", delka_vozidla3);
			parametry.Add("p18-3", zdvihovy_objem_spalovaciho_motoru3);
			parametry.Add("p19-3", vykon_motoru3);
			parametry.Add("p20-3", nejvyssi_povolena_hmotnost_vozidla3);
			parametry.Add("p21-3", pocet_naprav3);
			parametry.Add("p22-3", pohon_vozidla3);
			parametry.Add("p23-1-3", radek_1_odpocetni_polozka3);
			parametry.Add("p23-2-3", radek_2_odpocetni_polozka3);
			parametry.Add("p23-3-3", radek_3_odpocetni_polozka3);
			parametry.Add("p23-4-3", radek_4_odpocetni_polozka3);
			parametry.Add("p23-5-3", radek_5_odpocetni_polozka3);
			parametry.Add("p24-3", sazba_dane3);
			parametry.Add("p25-3", pocet_kalendarnich_dnu3);
			parametry.Add("p26-3", castka_dane_splatna3);
			parametry.Add("p27-3", castka_odpocetnich_polozek3);
			parametry.Add("p28-3", castka_dane3);
			parametry.Add("p29-3", datum_vzniku3);
			parametry.Add("p30-3", datum_zniku3);
			parametry.Add("p31-3", pocet_mesicu3);
			parametry.Add("p32-3", castka_dane_z_roku3);

			// Trailing sections come after all groups. Their keys cannot clash with group keys,
			// because none of p33, p34, p36 or p37 is used in a group.
			parametry.Add("p33-1", zaznam1);
			parametry.Add("p33-2", zaznam2);
			parametry.Add("p33-3", zaznam3);
			parametry.Add("p33-4", zaznam4);
			parametry.Add("p34-1", odkaz_na_predch_evid1);
			parametry.Add("p34-2", odkaz_na_predch_evid2);
			parametry.Add("p34-3", odkaz_na_predch_evid3);
			parametry.Add("p34-4", odkaz_na_predch_evid4);
			// p36-1 to p36-10 are filled in the declaration order of the suffix-1 locals above.
			parametry.Add("p36-1", poznavaci_znacka1);
			parametry.Add("p36-2", delka_vozidla1);
			parametry.Add("p36-3", zdvihovy_objem_spalovaciho_motoru1);
			parametry.Add("p36-4", pocet_kalendarnich_dnu1);
			parametry.Add("p36-5", castka_dane1);
			parametry.Add("p36-6", datum_zniku1);
			parametry.Add("p36-7", sazba_dane1);
			parametry.Add("p36-8", castka_odpocetnich_polozek1);
			parametry.Add("p36-9", pocet_mesicu1);
			parametry.Add("p36-10", castka_dane_z_roku1);
			// p37-1 to p37-3 are added raw.
			parametry.Add("p37-1", datum_naroku1);
			parametry.Add("p37-2", podpis_danoveho_subjektu1);
			parametry.Add("p37-3", podpis_poverene_osoby1);
			// cislo_poverei was spread with a five-space filler, so "123456" becomes each digit
			// followed by five spaces, 36 characters in total. This is the only spread value in
			// this report.
			parametry.Add("p37-4", cislo_poverei);

			dps.SetParameters(parametry);
			// Layout for the second report. Every other step after this matches VytvoritNahled.
			dps.setXML("rpt.silndan.2.3.oddil.xml");
			printPreviewDialog1.Document = (PrintDocument)dps;
			printPreviewDialog1.PrintPreviewControl.Zoom = 1;
			printPreviewDialog1.WindowState = FormWindowState.Maximized;
			// Same mode switch as in VytvoritNahled. NahledTisk2 set _primyTisk just before
			// calling this method.
			if (!_primyTisk)
			{
                printPreviewDialog1.ShowDialog(this);
			}
			else
			{
				printPreviewDialog1.Document.Print();
			}
		}
		
		/// <summary>
		/// Builds the third report, laid out by rpt.silndan.priloha1.xml. It holds eleven vehicle
		/// groups with key suffixes -1 to -11, each group contributing the same 23 keys as in
		/// VytvoritNahled2, followed by dic, ic, priloha, rok and five soucet keys. That is 253
		/// plus 9, or 262 keys. Groups 1 to 3 carry the same values as in VytvoritNahled2, and
		/// groups 3 to 11 share identical literals.
		/// </summary>
		private void VytvoritNahled3()
		{
			DaPrintDocument dps = new DaPrintDocument();
			Hashtable parametry = new Hashtable();

			// In this method the filler is used only for dic and ic at the end. All group values
			// go into the table unspread.
			const string znaky = " ";

			// Levý sloupec
			string	cislo_tabulky = "1T1 1234";
			string kod_druhu_vozidla= "8";
			string poznavaci_znacka= "p16";
			string delka_vozidla= "p17";
			string zdvihovy_objem_spalovaciho_motoru= "p18";
			string vykon_motoru= "p19";
			string nejvyssi_povolena_hmotnost_vozidla= "p20";
			string pocet_naprav= "p21";
			string pohon_vozidla = "p22";
			// Group 1 row values, the same five numbers as group 1 of VytvoritNahled2. The two
			// methods keep their own copies, so editing one does not change the other.
			string radek_1_odpocetni_polozka = "10";
			string radek_2_odpocetni_polozka = "5";
			string radek_3_odpocetni_polozka = "1";
			string radek_4_odpocetni_polozka = "6";
			string radek_5_odpocetni_polozka = "8";
			string sazba_dane                = "p24";
			string pocet_kalendarnich_dnu    = "p25";
			string castka_dane_splatna       = "p26";
			string castka_odpocetnich_polozek= "p27";
			string castka_dane               = "p28";
			string datum_vzniku              = "p29";
			string datum_zniku               = "p30";
			string pocet_mesicu              = "p31";
			string castka_dane_z_roku        = "p32";
			//Pravý sloupec
			string	cislo_tabulky2 = "1T1 1234";
			string kod_druhu_vozidla2 = "8";
			string poznavaci_znacka2 = "p16";
			string delka_vozidla2 = "p17";
			string zdvihovy_objem_spalovaciho_motoru2 = "p18";
			string vykon_motoru2 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla2 = "p20";
			string pocet_naprav2 = "p21";
			string pohon_vozidla2 = "p22";
			// Group 2 rows, matching group 2 of VytvoritNahled2.
			string radek_1_odpocetni_polozka2 = "1";
			string radek_2_odpocetni_polozka2 = "6";
			string radek_3_odpocetni_polozka2 = "7";
			string radek_4_odpocetni_polozka2 = "3";
			string radek_5_odpocetni_polozka2 = "4";
			string sazba_dane2                = "p24";
			string pocet_kalendarnich_dnu2    = "p25";
			string castka_dane_splatna2       = "p26";
			string castka_odpocetnich_polozek2= "p27";
			string castka_dane2               = "p28";
			string datum_vzniku2              = "p29";
			string datum_zniku2               = "p30";
			string pocet_mesicu2              = "p31";
			string castka_dane_z_roku2        = "p32";
			// Group 3 starts here. From this group through group 11 every variable holds the same
			// literals, including rows 5, 4, 2, 6 and 8. Only the number suffix, and so the target
			// key suffix, changes.
			string cislo_tabulky3 = "1T1 1234";
			string kod_druhu_vozidla3 = "8";
			string poznavaci_znacka3 = "p16";
			string delka_vozidla3 = "p17";
			string zdvihovy_objem_spalovaciho_motoru3 = "p18";
			string vykon_motoru3 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla3 = "p20";
			string pocet_naprav3 = "p21";
			string pohon_vozidla3 = "p22";
			string radek_1_odpocetni_polozka3 = "5";
			string radek_2_odpocetni_polozka3 = "4";
			string radek_3_odpocetni_polozka3 = "2";
			string radek_4_odpocetni_polozka3 = "6";
			string radek_5_odpocetni_polozka3 = "8";
			string sazba_dane3                = "p24";
			string pocet_kalendarnich_dnu3    = "p25";
			string castka_dane_splatna3       = "p26";
			string castka_odpocetnich_polozek3= "p27";
			string castka_dane3               = "p28";
			string datum_vzniku3              = "p29";
			string datum_zniku3               = "p30";
			string pocet_mesicu3              = "p31";
			string castka_dane_z_roku3        = "p32";
			// Group 4 variables, suffix 4. Their values are identical to group 3's.
			string	cislo_tabulky4 = "1T1 1234";
			string kod_druhu_vozidla4 = "8";
			string poznavaci_znacka4 = "p16";
			string delka_vozidla4 = "p17";
			string zdvihovy_objem_spalovaciho_motoru4 = "p18";
			string vykon_motoru4 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla4 = "p20";
			string pocet_naprav4 = "p21";
			string pohon_vozidla4 = "p22";
			string radek_1_odpocetni_polozka4 = "5";
			string radek_2_odpocetni_polozka4 = "4";
			string radek_3_odpocetni_polozka4 = "2";
			string radek_4_odpocetni_polozka4 = "6";
			string radek_5_odpocetni_polozka4 = "8";
			string sazba_dane4                = "p24";
			string pocet_kalendarnich_dnu4    = "p25";
			string castka_dane_splatna4       = "p26";
			string castka_odpocetnich_polozek4= "p27";
			string castka_dane4               = "p28";
			string datum_vzniku4              = "p29";
			string datum_zniku4               = "p30";
			string pocet_mesicu4              = "p31";
			string castka_dane_z_roku4        = "p32";
			// Group 5 variables. The stray whitespace before the semicolon at the end of this
			// block has no effect.
			string	cislo_tabulky5 = "1T1 1234";
			string kod_druhu_vozidla5 = "8";
			string poznavaci_znacka5 = "p16";
			string delka_vozidla5 = "p17";
			string zdvihovy_objem_spalovaciho_motoru5 = "p18";
			string vykon_motoru5 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla5 = "p20";
			string pocet_naprav5 = "p21";
			string pohon_vozidla5 = "p22";
			string radek_1_odpocetni_polozka5 = "5";
			string radek_2_odpocetni_polozka5 = "4";
			string radek_3_odpocetni_polozka5 = "2";
			string radek_4_odpocetni_polozka5 = "6";
			string radek_5_odpocetni_polozka5 = "8";
			string sazba_dane5                = "p24";
			string pocet_kalendarnich_dnu5    = "p25";
			string castka_dane_splatna5       = "p26";
			string castka_odpocetnich_polozek5= "p27";
			string castka_dane5               = "p28";
			string datum_vzniku5              = "p29";
			string datum_zniku5               = "p30";
			string pocet_mesicu5              = "p31";
			string castka_dane_z_roku5        = "p32"	;
			// Group 6 variables, suffix 6.
			string	cislo_tabulky6 = "1T1 1234";
			string kod_druhu_vozidla6 = "8";
			string poznavaci_znacka6 = "p16";
			string delka_vozidla6 = "p17";
			string zdvihovy_objem_spalovaciho_motoru6 = "p18";
			string vykon_motoru6 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla6 = "p20";
			string pocet_naprav6 = "p21";
			string pohon_vozidla6 = "p22";
			string radek_1_odpocetni_polozka6 = "5";
			string radek_2_odpocetni_polozka6 = "4";
			string radek_3_odpocetni_polozka6 = "2";
			string radek_4_odpocetni_polozka6 = "6";
			string radek_5_odpocetni_polozka6 = "8";
			string sazba_dane6                = "p24";
			string pocet_kalendarnich_dnu6    = "p25";
			string castka_dane_splatna6       = "p26";
			string castka_odpocetnich_polozek6= "p27";
			string castka_dane6               = "p28";
			string datum_vzniku6              = "p29";
			string datum_zniku6               = "p30";
			string pocet_mesicu6              = "p31";
			string castka_dane_z_roku6        = "p32";
			// Group 7 variables, suffix 7.
			string	cislo_tabulky7 = "1T1 1234";
			string kod_druhu_vozidla7 = "8";
			string poznavaci_znacka7 = "p16";
			string delka_vozidla7 = "p17";
			string zdvihovy_objem_spalovaciho_motoru7 = "p18";
			string vykon_motoru7 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla7 = "p20";
			string pocet_naprav7 = "p21";
			string pohon_vozidla7 = "p22";
			string radek_1_odpocetni_polozka7 = "5";
			string radek_2_odpocetni_polozka7 = "4";
			string radek_3_odpocetni_polozka7 = "2";
			string radek_4_odpocetni_polozka7 = "6";
			string radek_5_odpocetni_polozka7 = "8";
			string sazba_dane7                = "p24";
			string pocet_kalendarnich_dnu7    = "p25";
			string castka_dane_splatna7       = "p26";
			string castka_odpocetnich_polozek7= "p27";
			string castka_dane7               = "p28";
			string datum_vzniku7              = "p29";
			string datum_zniku7               = "p30";
			string pocet_mesicu7              = "p31";
			string castka_dane_z_roku7        = "p32";
			// Group 8 variables, suffix 8.
			string	cislo_tabulky8 = "1T1 1234";
			string kod_druhu_vozidla8 = "8";
			string poznavaci_znacka8 = "p16";
			string delka_vozidla8 = "p17";
			string zdvihovy_objem_spalovaciho_motoru8 = "p18";
			string vykon_motoru8 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla8 = "p20";
			string pocet_naprav8 = "p21";
			string pohon_vozidla8 = "p22";
			string radek_1_odpocetni_polozka8 = "5";
			string radek_2_odpocetni_polozka8 = "4";
			string radek_3_odpocetni_polozka8 = "2";
			string radek_4_odpocetni_polozka8 = "6";
			string radek_5_odpocetni_polozka8 = "8";
			string sazba_dane8                = "p24";
			string pocet_kalendarnich_dnu8    = "p25";
			string castka_dane_splatna8       = "p26";
			string castka_odpocetnich_polozek8= "p27";
			string castka_dane8               = "p28";
			string datum_vzniku8              = "p29";
			string datum_zniku8               = "p30";
			string pocet_mesicu8              = "p31";
			string castka_dane_z_roku8        = "p32";
			// Group 9 variables, suffix 9.
			string	cislo_tabulky9 = "1T1 1234";
			string kod_druhu_vozidla9 = "8";
			string poznavaci_znacka9 = "p16";
			string delka_vozidla9 = "p17";
			string zdvihovy_objem_spalovaciho_motoru9 = "p18";
			string vykon_motoru9 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla9 = "p20";
			string pocet_naprav9 = "p21";
			string pohon_vozidla9 = "p22";
			string radek_1_odpocetni_polozka9 = "5";
			string radek_2_odpocetni_polozka9 = "4";
			string radek_3_odpocetni_polozka9 = "2";
			string radek_4_odpocetni_polozka9 = "6";
			string radek_5_odpocetni_polozka9 = "8";
			string sazba_dane9                = "p24";
			string pocet_kalendarnich_dnu9    = "p25";
			string castka_dane_splatna9       = "p26";
			string castka_odpocetnich_polozek9= "p27";
			string castka_dane9               = "p28";
			string datum_vzniku9              = "p29";
			string datum_zniku9               = "p30";
			string pocet_mesicu9              = "p31";
			string castka_dane_z_roku9        = "p32";
			// Group 10 variables, suffix 10. Two-digit suffixes produce keys such as p23-1-10, so
			// the row number stays in the middle position.
			string	cislo_tabulky10 = "1T1 1234";
			string kod_druhu_vozidla10 = "8";
			string poznavaci_znacka10 = "p16";
			string delka_vozidla10 = "p17";
			string zdvihovy_objem_spalovaciho_motoru10 = "p18";
			string vykon_motoru10 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla10 = "p20";
			string pocet_naprav10 = "p21";
			string pohon_vozidla10 = "p22";
			string radek_1_odpocetni_polozka10 = "5";
			string radek_2_odpocetni_polozka10 = "4";
			string radek_3_odpocetni_polozka10 = "2";
			string radek_4_odpocetni_polozka10 = "6";
			string radek_5_odpocetni_polozka10 = "8";
			string sazba_dane10                = "p24";
			string pocet_kalendarnich_dnu10    = "p25";
			string castka_dane_splatna10       = "p26";
			string castka_odpocetnich_polozek10= "p27";
			string castka_dane10               = "p28";
			string datum_vzniku10              = "p29";
			string datum_zniku10               = "p30";
			string pocet_mesicu10              = "p31";
			string castka_dane_z_roku10        = "p32";
			// Group 11 variables, the last group in this report.
			string	cislo_tabulky11 = "1T1 1234";
			string kod_druhu_vozidla11 = "8";
			string poznavaci_znacka11 = "p16";
			string delka_vozidla11 = "p17";
			string zdvihovy_objem_spalovaciho_motoru11 = "p18";
			string vykon_motoru11 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla11 = "p20";
			string pocet_naprav11 = "p21";
			string pohon_vozidla11 = "p22";
			string radek_1_odpocetni_polozka11 = "5";
			string radek_2_odpocetni_polozka11 = "4";
			string radek_3_odpocetni_polozka11 = "2";
			string radek_4_odpocetni_polozka11 = "6";
			string radek_5_odpocetni_polozka11 = "8";
			string sazba_dane11                = "p24";
			string pocet_kalendarnich_dnu11    = "p25";
			string castka_dane_splatna11       = "p26";
			string castka_odpocetnich_polozek11= "p27";
			string castka_dane11               = "p28";
			string datum_vzniku11              = "p29";
			string datum_zniku11               = "p30";
			string pocet_mesicu11              = "p31";
			string castka_dane_z_roku11        = "p32";
			
			// Parametry 
			parametry.Add("p15-1",	cislo_tabulky);
			parametry.Add("p16-1",	kod_druhu_vozidla);
			parametry.Add("p16a-1",	poznavaci_znacka);
			parametry.Add("p17-1",	delka_vozidla);
			parametry.Add("p18-1",	zdvihovy_objem_spalovaciho_motoru);
			parametry.Add("p19-1",	vykon_motoru);
			parametry.Add("p20-1",	nejvyssi_povolena_hmotnost_vozidla);
			parametry.Add("p21-1",	pocet_naprav);
			parametry.Add("p22-1",	 pohon_vozidla);
			parametry.Add("p23-1-1", radek_1_odpocetni_polozka);
			parametry.Add("p23-2-1", radek_2_odpocetni_polozka);
			parametry.Add("p23-3-1", radek_3_odpocetni_polozka);
			parametry.Add("p23-4-1", radek_4_odpocetni_polozka);
			parametry.Add("p23-5-1", radek_5_odpocetni_polozka);
			parametry.Add("p24-1", sazba_dane);
			parametry.Add("p25-1", pocet_kalendarnich_dnu);
			parametry.Add("p26-1", castka_dane_splatna);
			parametry.Add("p27-1", castka_odpocetnich_polozek);
			parametry.Add("p28-1", castka_dane);
			parametry.Add("p29-1", datum_vzniku);
			parametry.Add("p30-1", datum_zniku);
			parametry.Add("p31-1", pocet_mesicu);
			parametry.Add("p32-1", castka_dane_z_roku);

			// Group 2 keys, suffix -2.
			parametry.Add("p15-2",  cislo_tabulky2);
			parametry.Add("p16-2",  kod_druhu_vozidla2);
			parametry.Add("p16a-2",  poznavaci_znacka2);
			parametry.Add("p17-2",  delka_vozidla2);
			parametry.Add("p18-2",  zdvihovy_objem_spalovaciho_motoru2);
			parametry.Add("p19-2",  vykon_motoru2);
			parametry.Add("p20-2",  nejvyssi_povolena_hmotnost_vozidla2);
			parametry.Add("p21-2",  pocet_naprav2);
			parametry.Add("p22-2",  pohon_vozidla2);
			parametry.Add("p23-1-2", radek_1_odpocetni_polozka2);
			parametry.Add("p23-2-2", radek_2_odpocetni_polozka2);
			parametry.Add("p23-3-2", radek_3_odpocetni_polozka2);
			parametry.Add("p23-4-2", radek_4_odpocetni_polozka2);
			parametry.Add("p23-5-2", radek_5_odpocetni_polozka2);
			parametry.Add("p24-2", sazba_dane2);
			parametry.Add("p25-2", pocet_kalendarnich_dnu2);
			parametry.Add("p26-2", castka_dane_splatna2);
			parametry.Add("p27-2", castka_odpocetnich_polozek2);
			parametry.Add("p28-2", castka_dane2);
			parametry.Add("p29-2", datum_vzniku2);
			parametry.Add("p30-2", datum_zniku2);
			parametry.Add("p31-2", pocet_mesicu2);
			parametry.Add("p32-2", castka_dane_z_roku2);
	
			// Group 3 keys, suffix -3.
			parametry.Add("p15-3", cislo_tabulky3);
			parametry.Add("p16-3", kod_druhu_vozidla3);
			parametry.Add("p16a-3", poznavaci_znacka3);
			parametry.Add("p17-3", delka_vozidla3);
			parametry.Add("p18-3", zdvihovy_objem_spalovaciho_motoru3);
			parametry.Add("p19-3", vykon_motoru3);
			parametry.Add("p20-3", nejvyssi_povolena_hmotnost_vozidla3);
			parametry.Add("p21-3", pocet_naprav3);
			parametry.Add("p22-3", pohon_vozidla3);
			parametry.Add("p23-1-3", radek_1_odpocetni_polozka3);
			parametry.Add("p23-2-3", radek_2_odpocetni_polozka3);
			parametry.Add("p23-3-3", radek_3_odpocetni_polozka3);
			parametry.Add("p23-4-3", radek_4_odpocetni_polozka3);
			parametry.Add("p23-5-3", radek_5_odpocetni_polozka3);
			parametry.Add("p24-3", sazba_dane3);
			parametry.Add("p25-3", pocet_kalendarnich_dnu3);
			parametry.Add("p26-3", castka_dane_splatna3);
			parametry.Add("p27-3", castka_odpocetnich_polozek3);
			parametry.Add("p28-3", castka_dane3);
			parametry.Add("p29-3", datum_vzniku3);
			parametry.Add("p30-3", datum_zniku3);
			parametry.Add("p31-3", pocet_mesicu3);
			parametry.Add("p32-3", castka_dane_z_roku3);

			// Group 4 keys, suffix -4, filled from the variables ending in 4.
			parametry.Add("p15-4",	cislo_tabulky4);
			parametry.Add("p16-4",	kod_druhu_vozidla4);
			parametry.Add("p16a-4",	poznavaci_znacka4);
			parametry.Add("p17-4",	delka_vozidla4);
			parametry.Add("p18-4",	zdvihovy_objem_spalovaciho_motoru4);
			parametry.Add("p19-4",	vykon_motoru4);
			parametry.Add("p20-4",	nejvyssi_povolena_hmotnost_vozidla4);
			parametry.Add("p21-4",	pocet_naprav4);
			parametry.Add("p22-4",	 pohon_vozidla4);
			parametry.Add("p23-1-4", radek_1_odpocetni_polozka4);
			parametry.Add("p23-2-4", radek_2_odpocetni_polozka4);
			parametry.Add("p23-3-4", radek_3_odpocetni_polozka4);
			parametry.Add("p23-4-4", radek_4_odpocetni_polozka4);
			parametry.Add("p23-5-4", radek_5_odpocetni_polozka4);
			parametry.Add("p24-4", sazba_dane4);
			parametry.Add("p25-4", pocet_kalendarnich_dnu4);
			parametry.Add("p26-4", castka_dane_splatna4);
			parametry.Add("p27-4", castka_odpocetnich_polozek4);
			parametry.Add("p28-4", castka_dane4);
			parametry.Add("p29-4", datum_vzniku4);
			parametry.Add("p30-4", datum_zniku4);
			parametry.Add("p31-4", pocet_mesicu4);
			parametry.Add("p32-4", castka_dane_z_roku4);
			
			// Group 5 keys, suffix -5.
			parametry.Add("p15-5",  cislo_tabulky5);
			parametry.Add("p16-5",  kod_druhu_vozidla5);
			parametry.Add("p16a-5",  poznavaci_znacka5);
			parametry.Add("p17-5",  delka_vozidla5);
			parametry.Add("p18-5",  zdvihovy_objem_spalovaciho_motoru5);
			parametry.Add("p19-5",  vykon_motoru5);
			parametry.Add("p20-5",  nejvyssi_povolena_hmotnost_vozidla5);
			parametry.Add("p21-5",  pocet_naprav5);
			parametry.Add("p22-5",  pohon_vozidla5);
			parametry.Add("p23-1-5", radek_1_odpocetni_polozka5);
			parametry.Add("p23-2-5", radek_2_odpocetni_polozka5);
			parametry.Add("p23-3-5", radek_3_odpocetni_polozka5);
			parametry.Add("p23-4-5", radek_4_odpocetni_polozka5);
			parametry.Add("p23-5-5", radek_5_odpocetni_polozka5);
			parametry.Add("p24-5", sazba_dane5);
			parametry.Add("p25-5", pocet_kalendarnich_dnu5);
			parametry.Add("p26-5", castka_dane_splatna5);
			parametry.Add("p27-5", castka_odpocetnich_polozek5);
			parametry.Add("p28-5", castka_dane5);
			parametry.Add("p29-5", datum_vzniku5);
			parametry.Add("p30-5", datum_zniku5);
			parametry.Add("p31-5", pocet_mesicu5);
			parametry.Add("p32-5", castka_dane_z_roku5);

			// Group 6 keys, suffix -6.
			parametry.Add("p15-6",  cislo_tabulky6);
			parametry.Add("p16-6",  kod_druhu_vozidla6);
			parametry.Add("p16a-6",  poznavaci_znacka6);
			parametry.Add("p17-6",  delka_vozidla6);
			parametry.Add("p18-6",  zdvihovy_objem_spalovaciho_motoru6);
			parametry.Add("p19-6",  vykon_motoru6);
			parametry.Add("p20-6",  nejvyssi_povolena_hmotnost_vozidla6);
			parametry.Add("p21-6",  pocet_naprav6);
			parametry.Add("p22-6",  pohon_vozidla6);
			parametry.Add("p23-1-6", radek_1_odpocetni_polozka6);
			parametry.Add("p23-2-6", radek_2_odpocetni_polozka6);
			parametry.Add("p23-3-6", radek_3_odpocetni_polozka6);
			parametry.Add("p23-4-6", radek_4_odpocetni_polozka6);
			parametry.Add("p23-5-6", radek_5_odpocetni_polozka6);
			parametry.Add("p24-6", sazba_dane6);
			parametry.Add("p25-6", pocet_kalendarnich_dnu6);
			parametry.Add("p26-6", castka_dane_splatna6);
			parametry.Add("p27-6", castka_odpocetnich_polozek6);
			parametry.Add("p28-6", castka_dane6);
			parametry.Add("p29-6", datum_vzniku6);
			parametry.Add("p30-6", datum_zniku6);
			parametry.Add("p31-6", pocet_mesicu6);
			parametry.Add("p32-6", castka_dane_z_roku6);

			// Group 7 keys, suffix -7.
			parametry.Add("p15-7",  cislo_tabulky7);
			parametry.Add("p16-7",  kod_druhu_vozidla7);
			parametry.Add("p16a-7",  poznavaci_znacka7);
			parametry.Add("p17-7",  delka_vozidla7);
			parametry.Add("p18-7",  zdvihovy_objem_spalovaciho_motoru7);
			parametry.Add("p19-7",  vykon_motoru7);
			parametry.Add("p20-7",  nejvyssi_povolena_hmotnost_vozidla7);
			parametry.Add("p21-7",  pocet_naprav7);
			parametry.Add("p22-7",  pohon_vozidla7);
			parametry.Add("p23-1-7", radek_1_odpocetni_polozka7);
			parametry.Add("p23-2-7", radek_2_odpocetni_polozka7);
			parametry.Add("p23-3-7", radek_3_odpocetni_polozka7);
			parametry.Add("p23-4-7", radek_4_odpocetni_polozka7);
			parametry.Add("p23-5-7", radek_5_odpocetni_polozka7);
			parametry.Add("p24-7", sazba_dane7);
			parametry.Add("p25-7", pocet_kalendarnich_dnu7);
			parametry.Add("p26-7", castka_dane_splatna7);
			parametry.Add("p27-7", castka_odpocetnich_polozek7);
			parametry.Add("p28-7", castka_dane7);
			parametry.Add("p29-7", datum_vzniku7);
			parametry.Add("p30-7", datum_zniku7);
			parametry.Add("p31-7", pocet_mesicu7);
			parametry.Add("p32-7", castka_dane_z_roku7);

			// Group 8 keys, suffix -8.
			parametry.Add("p15-8",  cislo_tabulky8);
			parametry.Add("p16-8",  kod_druhu_vozidla8);
			parametry.Add("p16a-8",  poznavaci_znacka8);
			parametry.Add("p17-8",  delka_vozidla8);
			parametry.Add("p18-8",  zdvihovy_objem_spalovaciho_motoru8);
			parametry.Add("p19-8",  vykon_motoru8);
			parametry.Add("p20-8",  nejvyssi_povolena_hmotnost_vozidla8);
			parametry.Add("p21-8",  pocet_naprav8);
			parametry.Add("p22-8",  pohon_vozidla8);
			parametry.Add("p23-1-8", radek_1_odpocetni_polozka8);
			parametry.Add("p23-2-8", radek_2_odpocetni_polozka8);
			parametry.Add("p23-3-8", radek_3_odpocetni_polozka8);
			parametry.Add("p23-4-8", radek_4_odpocetni_polozka8);
			parametry.Add("p23-5-8", radek_5_odpocetni_polozka8);
			parametry.Add("p24-8", sazba_dane8);
			parametry.Add("p25-8", pocet_kalendarnich_dnu8);
			parametry.Add("p26-8", castka_dane_splatna8);
			parametry.Add("p27-8", castka_odpocetnich_polozek8);
			parametry.Add("p28-8", castka_dane8);
			parametry.Add("p29-8", datum_vzniku8);
			parametry.Add("p30-8", datum_zniku8);
			parametry.Add("p31-8", pocet_mesicu8);
			parametry.Add("p32-8", castka_dane_z_roku8);

			// Group 9 keys, suffix -9.
			parametry.Add("p15-9",  cislo_tabulky9);
			parametry.Add("p16-9",  kod_druhu_vozidla9);
			parametry.Add("p16a-9",  poznavaci_znacka9);
			parametry.Add("p17-9",  delka_vozidla9);
			parametry.Add("p18-9",  zdvihovy_objem_spalovaciho_motoru9);
			parametry.Add("p19-9",  vykon_motoru9);
			parametry.Add("p20-9",  nejvyssi_povolena_hmotnost_vozidla9);
			parametry.Add("p21-9",  pocet_naprav9);
			parametry.Add("p22-9",  pohon_vozidla9);
			parametry.Add("p23-1-9", radek_1_odpocetni_polozka9);
			parametry.Add("p23-2-9", radek_2_odpocetni_polozka9);
			parametry.Add("p23-3-9", radek_3_odpocetni_polozka9);
			parametry.Add("p23-4-9", radek_4_odpocetni_polozka9);
			parametry.Add("p23-5-9", radek_5_odpocetni_polozka9);
			parametry.Add("p24-9", sazba_dane9);
			parametry.Add("p25-9", pocet_kalendarnich_dnu9);
			parametry.Add("p26-9", castka_dane_splatna9);
			parametry.Add("p27-9", castka_odpocetnich_polozek9);
			parametry.Add("p28-9", castka_dane9);
			parametry.Add("p29-9", datum_vzniku9);
			parametry.Add("p30-9", datum_zniku9);
			parametry.Add("p31-9", pocet_mesicu9);
			parametry.Add("p32-9", castka_dane_z_roku9);

			// Group 10 keys. Here the row key reads p23-{row}-10, for example p23-3-10 for row 3.
			parametry.Add("p15-10",  cislo_tabulky10);
			parametry.Add("p16-10",  kod_druhu_vozidla10);
			parametry.Add("p16a-10",  poznavaci_znacka10);
			parametry.Add("p17-10",  delka_vozidla10);
			parametry.Add("p18-10",  zdvihovy_objem_spalovaciho_motoru10);
			parametry.Add("p19-10",  vykon_motoru10);
			parametry.Add("p20-10",  nejvyssi_povolena_hmotnost_vozidla10);
			parametry.Add("p21-10",  pocet_naprav10);
			parametry.Add("p22-10",  pohon_vozidla10);
			parametry.Add("p23-1-10", radek_1_odpocetni_polozka10);
			parametry.Add("p23-2-10", radek_2_odpocetni_polozka10);
			parametry.Add("p23-3-10", radek_3_odpocetni_polozka10);
			parametry.Add("p23-4-10", radek_4_odpocetni_polozka10);
			parametry.Add("p23-5-10", radek_5_odpocetni_polozka10);
			parametry.Add("p24-10", sazba_dane10);
			parametry.Add("p25-10", pocet_kalendarnich_dnu10);
			parametry.Add("p26-10", castka_dane_splatna10);
			parametry.Add("p27-10", castka_odpocetnich_polozek10);
			parametry.Add("p28-10", castka_dane10);
			parametry.Add("p29-10", datum_vzniku10);
			parametry.Add("p30-10", datum_zniku10);
			parametry.Add("p31-10", pocet_mesicu10);
			parametry.Add("p32-10", castka_dane_z_roku10);

			// Group 11 keys, the last of the eleven.
			parametry.Add("p15-11",  cislo_tabulky11);
			parametry.Add("p16-11",  kod_druhu_vozidla11);
			parametry.Add("p16a-11",  poznavaci_znacka11);
			parametry.Add("p17-11",  delka_vozidla11);
			parametry.Add("p18-11",  zdvihovy_objem_spalovaciho_motoru11);
			parametry.Add("p19-11",  vykon_motoru11);
			parametry.Add("p20-11",  nejvyssi_povolena_hmotnost_vozidla11);
			parametry.Add("p21-11",  pocet_naprav11);
			parametry.Add("p22-11",  pohon_vozidla11);
			parametry.Add("p23-1-11", radek_1_odpocetni_polozka11);
			parametry.Add("p23-2-11", radek_2_odpocetni_polozka11);
			parametry.Add("p23-3-11", radek_3_odpocetni_polozka11);
			parametry.Add("p23-4-11", radek_4_odpocetni_polozka11);
			parametry.Add("p23-5-11", radek_5_odpocetni_polozka11);
			parametry.Add("p24-11", sazba_dane11);
			parametry.Add("p25-11", pocet_kalendarnich_dnu11);
			parametry.Add("p26-11", castka_dane_splatna11);
			parametry.Add("p27-11", castka_odpocetnich_polozek11);
			parametry.Add("p28-11", castka_dane11);
			parametry.Add("p29-11", datum_vzniku11);
			parametry.Add("p30-11", datum_zniku11);
			parametry.Add("p31-11", pocet_mesicu11);
			parametry.Add("p32-11", castka_dane_z_roku11);
			
			// Spread with a single space, so the hyphen also gets a filler: "123-567890" becomes
			// 20 characters. This key is dic, not p02, so the first report's DIČ field is
			// unrelated to this value.
			parametry.Add("dic", ZnakyMeziZnaky("123-567890",znaky));
			// The space inside this value becomes two spaces after spreading, so 11 input
			// characters yield 22.
			parametry.Add("ic", ZnakyMeziZnaky("661112 4567",znaky));
			// Added raw. This is a single-character value for the key priloha.
			parametry.Add("priloha", "1");
			// A second, independent year literal. It is not tied to zakladniRok in VytvoritNahled.
			parametry.Add("rok", "2005");
			// The five total keys exist only for p24, p27, p28, p29 and p31. Each value is its own
			// key name, so each total field shows that text as written.
			parametry.Add("p24-soucet", "p24-soucet");
			parametry.Add("p27-soucet", "p27-soucet");
			parametry.Add("p28-soucet", "p28-soucet");
			parametry.Add("p29-soucet", "p29-soucet");
			parametry.Add("p31-soucet", "p31-soucet");
			

			// Same hand-over order as the other builders: parameters first, then the layout.
			dps.SetParameters(parametry);
			// Layout for the third report.
			dps.setXML("rpt.silndan.priloha1.xml");
			printPreviewDialog1.Document = (PrintDocument)dps;
			printPreviewDialog1.PrintPreviewControl.Zoom = 1;
			printPreviewDialog1.WindowState = FormWindowState.Maximized;
			// Mode switch as before. NahledTisk3 set the flag just before this method ran.
			if (!_primyTisk)
			{
                printPreviewDialog1.ShowDialog(this);
			}
			else
			{
				printPreviewDialog1.Document.Print();
			}
		}
		/// <summary>
		/// Builds the fourth report, laid out by rpt.silndan.priloha2.xml. It holds fourteen groups
		/// with suffixes -1 to -14, then the same five soucet keys as VytvoritNahled3, but no dic,
		/// ic, priloha or rok. That is 14 × 23 + 5, or 327 keys. Only eleven sets of locals are
		/// declared; groups 12 to 14 are filled from group 11's variables. No filler is used, so
		/// every value in this report goes in raw.
		/// </summary>
		private void VytvoritNahled4()
		{
			DaPrintDocument dps = new DaPrintDocument();
			Hashtable parametry = new Hashtable();

			// Levý sloupec
			string	cislo_tabulky = "1T1 1234";
			string kod_druhu_vozidla= "8";
			string poznavaci_znacka= "p16";
			string delka_vozidla= "p17";
			string zdvihovy_objem_spalovaciho_motoru= "p18";
			string vykon_motoru= "p19";
			string nejvyssi_povolena_hmotnost_vozidla= "p20";
			string pocet_naprav= "p21";
			string pohon_vozidla = "p22";
			// Group 1 rows, the same numbers as in the second and third reports.
			string radek_1_odpocetni_polozka = "10";
			string radek_2_odpocetni_polozka = "5";
			string radek_3_odpocetni_polozka = "1";
			string radek_4_odpocetni_polozka = "6";
			string radek_5_odpocetni_polozka = "8";
			string sazba_dane                = "p24";
			string pocet_kalendarnich_dnu    = "p25";
			string castka_dane_splatna       = "p26";
			string castka_odpocetnich_polozek= "p27";
			string castka_dane               = "p28";
			string datum_vzniku              = "p29";
			string datum_zniku               = "p30";
			string pocet_mesicu              = "p31";
			string castka_dane_z_roku        = "p32";
			//Pravý sloupec
			string	cislo_tabulky2 = "1T1 1234";
			string kod_druhu_vozidla2 = "8";
			string poznavaci_znacka2 = "p16";
			string delka_vozidla2 = "p17";
			string zdvihovy_objem_spalovaciho_motoru2 = "p18";
			string vykon_motoru2 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla2 = "p20";
			string pocet_naprav2 = "p21";
			string pohon_vozidla2 = "p22";
			string radek_1_odpocetni_polozka2 = "1";
			string radek_2_odpocetni_polozka2 = "6";
			string radek_3_odpocetni_polozka2 = "7";
			string radek_4_odpocetni_polozka2 = "3";
			string radek_5_odpocetni_polozka2 = "4";
			string sazba_dane2                = "p24";
			string pocet_kalendarnich_dnu2    = "p25";
			string castka_dane_splatna2       = "p26";
			string castka_odpocetnich_polozek2= "p27";
			string castka_dane2               = "p28";
			string datum_vzniku2              = "p29";
			string datum_zniku2               = "p30";
			string pocet_mesicu2              = "p31";
			string castka_dane_z_roku2        = "p32";
			// Group 3 begins here. As in VytvoritNahled3, groups 3 to 11 hold identical literals.
			string cislo_tabulky3 = "1T1 1234";
			string kod_druhu_vozidla3 = "8";
			string poznavaci_znacka3 = "p16";
			string delka_vozidla3 = "p17";
			string zdvihovy_objem_spalovaciho_motoru3 = "p18";
			string vykon_motoru3 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla3 = "p20";
			string pocet_naprav3 = "p21";
			string pohon_vozidla3 = "p22";
			string radek_1_odpocetni_polozka3 = "5";
			string radek_2_odpocetni_polozka3 = "4";
			string radek_3_odpocetni_polozka3 = "2";
			string radek_4_odpocetni_polozka3 = "6";
			string radek_5_odpocetni_polozka3 = "8";
			string sazba_dane3                = "p24";
			string pocet_kalendarnich_dnu3    = "p25";
			string castka_dane_splatna3       = "p26";
			string castka_odpocetnich_polozek3= "p27";
			string castka_dane3               = "p28";
			string datum_vzniku3              = "p29";
			string datum_zniku3               = "p30";
			string pocet_mesicu3              = "p31";
			string castka_dane_z_roku3        = "p32";
			// Group 4 variables.
			string	cislo_tabulky4 = "1T1 1234";
			string kod_druhu_vozidla4 = "8";
			string poznavaci_znacka4 = "p16";
			string delka_vozidla4 = "p17";
			string zdvihovy_objem_spalovaciho_motoru4 = "p18";
			string vykon_motoru4 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla4 = "p20";
			string pocet_naprav4 = "p21";
			string pohon_vozidla4 = "p22";
			string radek_1_odpocetni_polozka4 = "5";
			string radek_2_odpocetni_polozka4 = "4";
			string radek_3_odpocetni_polozka4 = "2";
			string radek_4_odpocetni_polozka4 = "6";
			string radek_5_odpocetni_polozka4 = "8";
			string sazba_dane4                = "p24";
			string pocet_kalendarnich_dnu4    = "p25";
			string castka_dane_splatna4       = "p26";
			string castka_odpocetnich_polozek4= "p27";
			string castka_dane4               = "p28";
			string datum_vzniku4              = "p29";
			string datum_zniku4               = "p30";
			string pocet_mesicu4              = "p31";
			string castka_dane_z_roku4        = "p32";
			// Group 5 variables.
			string	cislo_tabulky5 = "1T1 1234";
			string kod_druhu_vozidla5 = "8";
			string poznavaci_znacka5 = "p16";
			string delka_vozidla5 = "p17";
			string zdvihovy_objem_spalovaciho_motoru5 = "p18";
			string vykon_motoru5 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla5 = "p20";
			string pocet_naprav5 = "p21";
			string pohon_vozidla5 = "p22";
			string radek_1_odpocetni_polozka5 = "5";
			string radek_2_odpocetni_polozka5 = "4";
			string radek_3_odpocetni_polozka5 = "2";
			string radek_4_odpocetni_polozka5 = "6";
			string radek_5_odpocetni_polozka5 = "8";
			string sazba_dane5                = "p24";
			string pocet_kalendarnich_dnu5    = "p25";
			string castka_dane_splatna5       = "p26";
			string castka_odpocetnich_polozek5= "p27";
			string castka_dane5               = "p28";
			string datum_vzniku5              = "p29";
			string datum_zniku5               = "p30";
			string pocet_mesicu5              = "p31";
			string castka_dane_z_roku5        = "p32"	;
			// Group 6 variables.
			string	cislo_tabulky6 = "1T1 1234";
			string kod_druhu_vozidla6 = "8";
			string poznavaci_znacka6 = "p16";
			string delka_vozidla6 = "p17";
			string zdvihovy_objem_spalovaciho_motoru6 = "p18";
			string vykon_motoru6 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla6 = "p20";
			string pocet_naprav6 = "p21";
			string pohon_vozidla6 = "p22";
			string radek_1_odpocetni_polozka6 = "5";
			string radek_2_odpocetni_polozka6 = "4";
			string radek_3_odpocetni_polozka6 = "2";
			string radek_4_odpocetni_polozka6 = "6";
			string radek_5_odpocetni_polozka6 = "8";
			string sazba_dane6                = "p24";
			string pocet_kalendarnich_dnu6    = "p25";
			string castka_dane_splatna6       = "p26";
			string castka_odpocetnich_polozek6= "p27";
			string castka_dane6               = "p28";
			string datum_vzniku6              = "p29";
			string datum_zniku6               = "p30";
			string pocet_mesicu6              = "p31";
			string castka_dane_z_roku6        = "p32";
			// Group 7 variables.
			string	cislo_tabulky7 = "1T1 1234";
			string kod_druhu_vozidla7 = "8";
			string poznavaci_znacka7 = "p16";
			string delka_vozidla7 = "p17";
			string zdvihovy_objem_spalovaciho_motoru7 = "p18";
			string vykon_motoru7 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla7 = "p20";
			string pocet_naprav7 = "p21";
			string pohon_vozidla7 = "p22";
			string radek_1_odpocetni_polozka7 = "5";
			string radek_2_odpocetni_polozka7 = "4";
			string radek_3_odpocetni_polozka7 = "2";
			string radek_4_odpocetni_polozka7 = "6";
			string radek_5_odpocetni_polozka7 = "8";
			string sazba_dane7                = "p24";
			string pocet_kalendarnich_dnu7    = "p25";
			string castka_dane_splatna7       = "p26";
			string castka_odpocetnich_polozek7= "p27";
			string castka_dane7               = "p28";
			string datum_vzniku7              = "p29";
			string datum_zniku7               = "p30";
			string pocet_mesicu7              = "p31";
			string castka_dane_z_roku7        = "p32";
			// Group 8 variables.
			string	cislo_tabulky8 = "1T1 1234";
			string kod_druhu_vozidla8 = "8";
			string poznavaci_znacka8 = "p16";
			string delka_vozidla8 = "p17";
			string zdvihovy_objem_spalovaciho_motoru8 = "p18";
			string vykon_motoru8 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla8 = "p20";
			string pocet_naprav8 = "p21";
			string pohon_vozidla8 = "p22";
			string radek_1_odpocetni_polozka8 = "5";
			string radek_2_odpocetni_polozka8 = "4";
			string radek_3_odpocetni_polozka8 = "2";
			string radek_4_odpocetni_polozka8 = "6";
			string radek_5_odpocetni_polozka8 = "8";
			string sazba_dane8                = "p24";
			string pocet_kalendarnich_dnu8    = "p25";
			string castka_dane_splatna8       = "p26";
			string castka_odpocetnich_polozek8= "p27";
			string castka_dane8               = "p28";
			string datum_vzniku8              = "p29";
			string datum_zniku8               = "p30";
			string pocet_mesicu8              = "p31";
			string castka_dane_z_roku8        = "p32";
			// Group 9 variables.
			string	cislo_tabulky9 = "1T1 1234";
			string kod_druhu_vozidla9 = "8";
			string poznavaci_znacka9 = "p16";
			string delka_vozidla9 = "p17";
			string zdvihovy_objem_spalovaciho_motoru9 = "p18";
			string vykon_motoru9 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla9 = "p20";
			string pocet_naprav9 = "p21";
			string pohon_vozidla9 = "p22";
			string radek_1_odpocetni_polozka9 = "5";
			string radek_2_odpocetni_polozka9 = "4";
			string radek_3_odpocetni_polozka9 = "2";
			string radek_4_odpocetni_polozka9 = "6";
			string radek_5_odpocetni_polozka9 = "8";
			string sazba_dane9                = "p24";
			string pocet_kalendarnich_dnu9    = "p25";
			string castka_dane_splatna9       = "p26";
			string castka_odpocetnich_polozek9= "p27";
			string castka_dane9               = "p28";
			string datum_vzniku9              = "p29";
			string datum_zniku9               = "p30";
			string pocet_mesicu9              = "p31";
			string castka_dane_z_roku9        = "p32";
			// Group 10 variables.
			string	cislo_tabulky10 = "1T1 1234";
			string kod_druhu_vozidla10 = "8";
			string poznavaci_znacka10 = "p16";
			string delka_vozidla10 = "p17";
			string zdvihovy_objem_spalovaciho_motoru10 = "p18";
			string vykon_motoru10 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla10 = "p20";
			string pocet_naprav10 = "p21";
			string pohon_vozidla10 = "p22";
			string radek_1_odpocetni_polozka10 = "5";
			string radek_2_odpocetni_polozka10 = "4";
			string radek_3_odpocetni_polozka10 = "2";
			string radek_4_odpocetni_polozka10 = "6";
			string radek_5_odpocetni_polozka10 = "8";
			string sazba_dane10                = "p24";
			string pocet_kalendarnich_dnu10    = "p25";
			string castka_dane_splatna10       = "p26";
			string castka_odpocetnich_polozek10= "p27";
			string castka_dane10               = "p28";
			string datum_vzniku10              = "p29";
			string datum_zniku10               = "p30";
			string pocet_mesicu10              = "p31";
			string castka_dane_z_roku10        = "p32";
			// Group 11 variables. This set feeds four key groups: -11, -12, -13 and -14.
			string	cislo_tabulky11 = "1T1 1234";
			string kod_druhu_vozidla11 = "8";
			string poznavaci_znacka11 = "p16";
			string delka_vozidla11 = "p17";
			string zdvihovy_objem_spalovaciho_motoru11 = "p18";
			string vykon_motoru11 = "p19";
			string nejvyssi_povolena_hmotnost_vozidla11 = "p20";
			string pocet_naprav11 = "p21";
			string pohon_vozidla11 = "p22";
			string radek_1_odpocetni_polozka11 = "5";
			string radek_2_odpocetni_polozka11 = "4";
			string radek_3_odpocetni_polozka11 = "2";
			string radek_4_odpocetni_polozka11 = "6";
			string radek_5_odpocetni_polozka11 = "8";
			string sazba_dane11                = "p24";
			string pocet_kalendarnich_dnu11    = "p25";
			string castka_dane_splatna11       = "p26";
			string castka_odpocetnich_polozek11= "p27";
			string castka_dane11               = "p28";
			string datum_vzniku11              = "p29";
			string datum_zniku11               = "p30";
			string pocet_mesicu11              = "p31";
			string castka_dane_z_roku11        = "p32";
			
			// Parametry 
			parametry.Add("p15-1",	cislo_tabulky);
			// Group 1 keys. Blocks -1 to -11 match VytvoritNahled3 key for key and value for
			// value.
			parametry.Add("p16-1",	kod_druhu_vozidla);
			parametry.Add("p16a-1",	poznavaci_znacka);
			parametry.Add("p17-1",	delka_vozidla);
			parametry.Add("p18-1",	zdvihovy_objem_spalovaciho_motoru);
			parametry.Add("p19-1",	vykon_motoru);
			parametry.Add("p20-1",	nejvyssi_povolena_hmotnost_vozidla);
			parametry.Add("p21-1",	pocet_naprav);
			parametry.Add("p22-1",	 pohon_vozidla);
			parametry.Add("p23-1-1", radek_1_odpocetni_polozka);
			parametry.Add("p23-2-1", radek_2_odpocetni_polozka);
			parametry.Add("p23-3-1", radek_3_odpocetni_polozka);
			parametry.Add("p23-4-1", radek_4_odpocetni_polozka);
			parametry.Add("p23-5-1", radek_5_odpocetni_polozka);
			parametry.Add("p24-1", sazba_dane);
			parametry.Add("p25-1", pocet_kalendarnich_dnu);
			parametry.Add("p26-1", castka_dane_splatna);
			parametry.Add("p27-1", castka_odpocetnich_polozek);
			parametry.Add("p28-1", castka_dane);
			parametry.Add("p29-1", datum_vzniku);
			parametry.Add("p30-1", datum_zniku);
			parametry.Add("p31-1", pocet_mesicu);
			parametry.Add("p32-1", castka_dane_z_roku);

			// Group 2 keys, suffix -2.
			parametry.Add("p15-2",  cislo_tabulky2);
			parametry.Add("p16-2",  kod_druhu_vozidla2);
			parametry.Add("p16a-2",  poznavaci_znacka2);
			parametry.Add("p17-2",  delka_vozidla2);
			parametry.Add("p18-2",  zdvihovy_objem_spalovaciho_motoru2);
			parametry.Add("p19-2",  vykon_motoru2);
			parametry.Add("p20-2",  nejvyssi_povolena_hmotnost_vozidla2);
			parametry.Add("p21-2",  pocet_naprav2);
			parametry.Add("p22-2",  pohon_vozidla2);
			parametry.Add("p23-1-2", radek_1_odpocetni_polozka2);
			parametry.Add("p23-2-2", radek_2_odpocetni_polozka2);
			parametry.Add("p23-3-2", radek_3_odpocetni_polozka2);
			parametry.Add("p23-4-2", radek_4_odpocetni_polozka2);
			parametry.Add("p23-5-2", radek_5_odpocetni_polozka2);
			parametry.Add("p24-2", sazba_dane2);
			parametry.Add("p25-2", pocet_kalendarnich_dnu2);
			parametry.Add("p26-2", castka_dane_splatna2);
			parametry.Add("p27-2", castka_odpocetnich_polozek2);
			parametry.Add("p28-2", castka_dane2);
			parametry.Add("p29-2", datum_vzniku2);
			parametry.Add("p30-2", datum_zniku2);
			parametry.Add("p31-2", pocet_mesicu2);
			parametry.Add("p32-2", castka_dane_z_roku2);
	
			// Group 3 keys, suffix -3.
			parametry.Add("p15-3", cislo_tabulky3);
			parametry.Add("p16-3", kod_druhu_vozidla3);
			parametry.Add("p16a-3", poznavaci_znacka3);
			parametry.Add("p17-3", delka_vozidla3);
			parametry.Add("p18-3", zdvihovy_objem_spalovaciho_motoru3);
			parametry.Add("p19-3", vykon_motoru3);
			parametry.Add("p20-3", nejvyssi_povolena_hmotnost_vozidla3);
			parametry.Add("p21-3", pocet_naprav3);
			parametry.Add("p22-3", pohon_vozidla3);
			parametry.Add("p23-1-3", radek_1_odpocetni_polozka3);
			parametry.Add("p23-2-3", radek_2_odpocetni_polozka3);
			parametry.Add("p23-3-3", radek_3_odpocetni_polozka3);
			parametry.Add("p23-4-3", radek_4_odpocetni_polozka3);
			parametry.Add("p23-5-3", radek_5_odpocetni_polozka3);
			parametry.Add("p24-3", sazba_dane3);
			parametry.Add("p25-3", pocet_kalendarnich_dnu3);
			parametry.Add("p26-3", castka_dane_splatna3);
			parametry.Add("p27-3", castka_odpocetnich_polozek3);
			parametry.Add("p28-3", castka_dane3);
			parametry.Add("p29-3", datum_vzniku3);
			parametry.Add("p30-3", datum_zniku3);
			parametry.Add("p31-3", pocet_mesicu3);
			parametry.Add("p32-3", castka_dane_z_roku3);

			// Group 4 keys, suffix -4.
			parametry.Add("p15-4",	cislo_tabulky4);
			parametry.Add("p16-4",	kod_druhu_vozidla4);
			parametry.Add("p16a-4",	poznavaci_znacka4);
			parametry.Add("p17-4",	delka_vozidla4);
			parametry.Add("p18-4",	zdvihovy_objem_spalovaciho_motoru4);
			parametry.Add("p19-4",	vykon_motoru4);
			parametry.Add("p20-4",	nejvyssi_povolena_hmotnost_vozidla4);
			parametry.Add("p21-4",	pocet_naprav4);
			parametry.Add("p22-4",	 pohon_vozidla4);
			parametry.Add("p23-1-4", radek_1_odpocetni_polozka4);
			parametry.Add("p23-2-4", radek_2_odpocetni_polozka4);
			parametry.Add("p23-3-4", radek_3_odpocetni_polozka4);
			parametry.Add("p23-4-4", radek_4_odpocetni_polozka4);
			parametry.Add("p23-5-4", radek_5_odpocetni_polozka4);
			parametry.Add("p24-4", sazba_dane4);
			parametry.Add("p25-4", pocet_kalendarnich_dnu4);
			parametry.Add("p26-4", castka_dane_splatna4);
			parametry.Add("p27-4", castka_odpocetnich_polozek4);
			parametry.Add("p28-4", castka_dane4);
			parametry.Add("p29-4", datum_vzniku4);
			parametry.Add("p30-4", datum_zniku4);
			parametry.Add("p31-4", pocet_mesicu4);
			parametry.Add("p32-4", castka_dane_z_roku4);
			
			// Group 5 keys, suffix -5.
			parametry.Add("p15-5",  cislo_tabulky5);
			parametry.Add("p16-5",  kod_druhu_vozidla5);
			parametry.Add("p16a-5",  poznavaci_znacka5);
			parametry.Add("p17-5",  delka_vozidla5);
			parametry.Add("p18-5",  zdvihovy_objem_spalovaciho_motoru5);
			parametry.Add("p19-5",  vykon_motoru5);
			parametry.Add("p20-5",  nejvyssi_povolena_hmotnost_vozidla5);
			parametry.Add("p21-5",  pocet_naprav5);
			parametry.Add("p22-5",  pohon_vozidla5);
			parametry.Add("p23-1-5", radek_1_odpocetni_polozka5);
			parametry.Add("p23-2-5", radek_2_odpocetni_polozka5);
			parametry.Add("p23-3-5", radek_3_odpocetni_polozka5);
			parametry.Add("p23-4-5", radek_4_odpocetni_polozka5);
			parametry.Add("p23-5-5", radek_5_odpocetni_polozka5);
			parametry.Add("p24-5", sazba_dane5);
			parametry.Add("p25-5", pocet_kalendarnich_dnu5);
			parametry.Add("p26-5", castka_dane_splatna5);
			parametry.Add("p27-5", castka_odpocetnich_polozek5);
			parametry.Add("p28-5", castka_dane5);
			parametry.Add("p29-5", datum_vzniku5);
			parametry.Add("p30-5", datum_zniku5);
			parametry.Add("p31-5", pocet_mesicu5);
			parametry.Add("p32-5", castka_dane_z_roku5);

			// Group 6 keys, suffix -6.
			parametry.Add("p15-6",  cislo_tabulky6);
			parametry.Add("p16-6",  kod_druhu_vozidla6);
			parametry.Add("p16a-6",  poznavaci_znacka6);
			parametry.Add("p17-6",  delka_vozidla6);
			parametry.Add("p18-6",  zdvihovy_objem_spalovaciho_motoru6);
			parametry.Add("p19-6",  vykon_motoru6);
			parametry.Add("p20-6",  nejvyssi_povolena_hmotnost_vozidla6);
			parametry.Add("p21-6",  pocet_naprav6);
			parametry.Add("p22-6",  pohon_vozidla6);
			parametry.Add("p23-1-6", radek_1_odpocetni_polozka6);
			parametry.Add("p23-2-6", radek_2_odpocetni_polozka6);
			parametry.Add("p23-3-6", radek_3_odpocetni_polozka6);
			parametry.Add("p23-4-6", radek_4_odpocetni_polozka6);
			parametry.Add("p23-5-6", radek_5_odpocetni_polozka6);
			parametry.Add("p24-6", sazba_dane6);
			parametry.Add("p25-6", pocet_kalendarnich_dnu6);
			parametry.Add("p26-6", castka_dane_splatna6);
			parametry.Add("p27-6", castka_odpocetnich_polozek6);
			parametry.Add("p28-6", castka_dane6);
			parametry.Add("p29-6", datum_vzniku6);
			parametry.Add("p30-6", datum_zniku6);
			parametry.Add("p31-6", pocet_mesicu6);
			parametry.Add("p32-6", castka_dane_z_roku6);

			// Group 7 keys, suffix -7.
			parametry.Add("p15-7",  cislo_tabulky7);
			parametry.Add("p16-7",  kod_druhu_vozidla7);
			parametry.Add("p16a-7",  poznavaci_znacka7);
			parametry.Add("p17-7",  delka_vozidla7);
			parametry.Add("p18-7",  zdvihovy_objem_spalovaciho_motoru7);
			parametry.Add("p19-7",  vykon_motoru7);
			parametry.Add("p20-7",  nejvyssi_povolena_hmotnost_vozidla7);
			parametry.Add("p21-7",  pocet_naprav7);
			parametry.Add("p22-7",  pohon_vozidla7);
			parametry.Add("p23-1-7", radek_1_odpocetni_polozka7);
			parametry.Add("p23-2-7", radek_2_odpocetni_polozka7);
			parametry.Add("p23-3-7", radek_3_odpocetni_polozka7);
			parametry.Add("p23-4-7", radek_4_odpocetni_polozka7);
			parametry.Add("p23-5-7", radek_5_odpocetni_polozka7);
			parametry.Add("p24-7", sazba_dane7);
			parametry.Add("p25-7", pocet_kalendarnich_dnu7);
			parametry.Add("p26-7", castka_dane_splatna7);
			parametry.Add("p27-7", castka_odpocetnich_polozek7);
			parametry.Add("p28-7", castka_dane7);
			parametry.Add("p29-7", datum_vzniku7);
			parametry.Add("p30-7", datum_zniku7);
			parametry.Add("p31-7", pocet_mesicu7);
			parametry.Add("p32-7", castka_dane_z_roku7);

			// Group 8 keys, suffix -8.
			parametry.Add("p15-8",  cislo_tabulky8);
			parametry.Add("p16-8",  kod_druhu_vozidla8);
			parametry.Add("p16a-8",  poznavaci_znacka8);
			parametry.Add("p17-8",  delka_vozidla8);
			parametry.Add("p18-8",  zdvihovy_objem_spalovaciho_motoru8);
			parametry.Add("p19-8",  vykon_motoru8);
			parametry.Add("p20-8",  nejvyssi_povolena_hmotnost_vozidla8);
			parametry.Add("p21-8",  pocet_naprav8);
			parametry.Add("p22-8",  pohon_vozidla8);
			parametry.Add("p23-1-8", radek_1_odpocetni_polozka8);
			parametry.Add("p23-2-8", radek_2_odpocetni_polozka8);
			parametry.Add("p23-3-8", radek_3_odpocetni_polozka8);
			parametry.Add("p23-4-8", radek_4_odpocetni_polozka8);
			parametry.Add("p23-5-8", radek_5_odpocetni_polozka8);
			parametry.Add("p24-8", sazba_dane8);
			parametry.Add("p25-8", pocet_kalendarnich_dnu8);
			parametry.Add("p26-8", castka_dane_splatna8);
			parametry.Add("p27-8", castka_odpocetnich_polozek8);
			parametry.Add("p28-8", castka_dane8);
			parametry.Add("p29-8", datum_vzniku8);
			parametry.Add("p30-8", datum_zniku8);
			parametry.Add("p31-8", pocet_mesicu8);
			parametry.Add("p32-8", castka_dane_z_roku8);

			// Group 9 keys, suffix -9.
			parametry.Add("p15-9",  cislo_tabulky9);
			parametry.Add("p16-9",  kod_druhu_vozidla9);
			parametry.Add("p16a-9",  poznavaci_znacka9);
			parametry.Add("p17-9",  delka_vozidla9);
			parametry.Add("p18-9",  zdvihovy_objem_spalovaciho_motoru9);
			parametry.Add("p19-9",  vykon_motoru9);
			parametry.Add("p20-9",  nejvyssi_povolena_hmotnost_vozidla9);
			parametry.Add("p21-9",  pocet_naprav9);
			parametry.Add("p22-9",  pohon_vozidla9);
			parametry.Add("p23-1-9", radek_1_odpocetni_polozka9);
			parametry.Add("p23-2-9", radek_2_odpocetni_polozka9);
			parametry.Add("p23-3-9", radek_3_odpocetni_polozka9);
			parametry.Add("p23-4-9", radek_4_odpocetni_polozka9);
			parametry.Add("p23-5-9", radek_5_odpocetni_polozka9);
			parametry.Add("p24-9", sazba_dane9);
			parametry.Add("p25-9", pocet_kalendarnich_dnu9);
			parametry.Add("p26-9", castka_dane_splatna9);
			parametry.Add("p27-9", castka_odpocetnich_polozek9);
			parametry.Add("p28-9", castka_dane9);
			parametry.Add("p29-9", datum_vzniku9);
			parametry.Add("p30-9", datum_zniku9);
			parametry.Add("p31-9", pocet_mesicu9);
			parametry.Add("p32-9", castka_dane_z_roku9);

			// Group 10 keys, suffix -10.
			parametry.Add("p15-10",  cislo_tabulky10);
			parametry.Add("p16-10",  kod_druhu_vozidla10);
			parametry.Add("p16a-10",  poznavaci_znacka10);
			parametry.Add("p17-10",  delka_vozidla10);
			parametry.Add("p18-10",  zdvihovy_objem_spalovaciho_motoru10);
			parametry.Add("p19-10",  vykon_motoru10);
			parametry.Add("p20-10",  nejvyssi_povolena_hmotnost_vozidla10);
			parametry.Add("p21-10",  pocet_naprav10);
			parametry.Add("p22-10",  pohon_vozidla10);
			parametry.Add("p23-1-10", radek_1_odpocetni_polozka10);
			parametry.Add("p23-2-10", radek_2_odpocetni_polozka10);
			parametry.Add("p23-3-10", radek_3_odpocetni_polozka10);
			parametry.Add("p23-4-10", radek_4_odpocetni_polozka10);
			parametry.Add("p23-5-10", radek_5_odpocetni_polozka10);
			parametry.Add("p24-10", sazba_dane10);
			parametry.Add("p25-10", pocet_kalendarnich_dnu10);
			parametry.Add("p26-10", castka_dane_splatna10);
			parametry.Add("p27-10", castka_odpocetnich_polozek10);
			parametry.Add("p28-10", castka_dane10);
			parametry.Add("p29-10", datum_vzniku10);
			parametry.Add("p30-10", datum_zniku10);
			parametry.Add("p31-10", pocet_mesicu10);
			parametry.Add("p32-10", castka_dane_z_roku10);

			// Group 11 keys, suffix -11.
			parametry.Add("p15-11",  cislo_tabulky11);
			parametry.Add("p16-11",  kod_druhu_vozidla11);
			parametry.Add("p16a-11",  poznavaci_znacka11);
			parametry.Add("p17-11",  delka_vozidla11);
			parametry.Add("p18-11",  zdvihovy_objem_spalovaciho_motoru11);
			parametry.Add("p19-11",  vykon_motoru11);
			parametry.Add("p20-11",  nejvyssi_povolena_hmotnost_vozidla11);
			parametry.Add("p21-11",  pocet_naprav11);
			parametry.Add("p22-11",  pohon_vozidla11);
			parametry.Add("p23-1-11", radek_1_odpocetni_polozka11);
			parametry.Add("p23-2-11", radek_2_odpocetni_polozka11);
			parametry.Add("p23-3-11", radek_3_odpocetni_polozka11);
			parametry.Add("p23-4-11", radek_4_odpocetni_polozka11);
			parametry.Add("p23-5-11", radek_5_odpocetni_polozka11);
			parametry.Add("p24-11", sazba_dane11);
			parametry.Add("p25-11", pocet_kalendarnich_dnu11);
			parametry.Add("p26-11", castka_dane_splatna11);
			parametry.Add("p27-11", castka_odpocetnich_polozek11);
			parametry.Add("p28-11", castka_dane11);
			parametry.Add("p29-11", datum_vzniku11);
			parametry.Add("p30-11", datum_zniku11);
			parametry.Add("p31-11", pocet_mesicu11);
			parametry.Add("p32-11", castka_dane_z_roku11);

			// Group 12 keys take their values from the group 11 variables, so this group renders
			// the same as group 11. Giving group 12 its own data means declaring new locals and
			// pointing these 23 lines at them.
			parametry.Add("p15-12",  cislo_tabulky11);
			parametry.Add("p16-12",  kod_druhu_vozidla11);
			parametry.Add("p16a-12",  poznavaci_znacka11);
			parametry.Add("p17-12",  delka_vozidla11);
			parametry.Add("p18-12",  zdvihovy_objem_spalovaciho_motoru11);
			parametry.Add("p19-12",  vykon_motoru11);
			parametry.Add("p20-12",  nejvyssi_povolena_hmotnost_vozidla11);
			parametry.Add("p21-12",  pocet_naprav11);
			parametry.Add("p22-12",  pohon_vozidla11);
			parametry.Add("p23-1-12", radek_1_odpocetni_polozka11);
			parametry.Add("p23-2-12", radek_2_odpocetni_polozka11);
			parametry.Add("p23-3-12", radek_3_odpocetni_polozka11);
			parametry.Add("p23-4-12", radek_4_odpocetni_polozka11);
			parametry.Add("p23-5-12", radek_5_odpocetni_polozka11);
			parametry.Add("p24-12", sazba_dane11);
			parametry.Add("p25-12", pocet_kalendarnich_dnu11);
			parametry.Add("p26-12", castka_dane_splatna11);
			parametry.Add("p27-12", castka_odpocetnich_polozek11);
			parametry.Add("p28-12", castka_dane11);
			parametry.Add("p29-12", datum_vzniku11);
			parametry.Add("p30-12", datum_zniku11);
			parametry.Add("p31-12", pocet_mesicu11);
			parametry.Add("p32-12", castka_dane_z_roku11);

			// Group 13 keys, also filled from the group 11 variables.
			parametry.Add("p15-13",  cislo_tabulky11);
			parametry.Add("p16-13",  kod_druhu_vozidla11);
			parametry.Add("p16a-13",  poznavaci_znacka11);
			parametry.Add("p17-13",  delka_vozidla11);
			parametry.Add("p18-13",  zdvihovy_objem_spalovaciho_motoru11);
			parametry.Add("p19-13",  vykon_motoru11);
			parametry.Add("p20-13",  nejvyssi_povolena_hmotnost_vozidla11);
			parametry.Add("p21-13",  pocet_naprav11);
			parametry.Add("p22-13",  pohon_vozidla11);
			parametry.Add("p23-1-13", radek_1_odpocetni_polozka11);
			parametry.Add("p23-2-13", radek_2_odpocetni_polozka11);
			parametry.Add("p23-3-13", radek_3_odpocetni_polozka11);
			parametry.Add("p23-4-13", radek_4_odpocetni_polozka11);
			parametry.Add("p23-5-13", radek_5_odpocetni_polozka11);
			parametry.Add("p24-13", sazba_dane11);
			parametry.Add("p25-13", pocet_kalendarnich_dnu11);
			parametry.Add("p26-13", castka_dane_splatna11);
			parametry.Add("p27-13", castka_odpocetnich_polozek11);
			parametry.Add("p28-13", castka_dane11);
			parametry.Add("p29-13", datum_vzniku11);
			parametry.Add("p30-13", datum_zniku11);
			parametry.Add("p31-13", pocet_mesicu11);
			parametry.Add("p32-13", castka_dane_z_roku11);

			// Group 14 keys, the last group, again filled from the group 11 variables.
			parametry.Add("p15-14",  cislo_tabulky11);
			parametry.Add("p16-14",  kod_druhu_vozidla11);
			parametry.Add("p16a-14",  poznavaci_znacka11);
			parametry.Add("p17-14",  delka_vozidla11);
			parametry.Add("p18-14",  zdvihovy_objem_spalovaciho_motoru11);
			parametry.Add("p19-14",  vykon_motoru11);
			parametry.Add("p20-14",  nejvyssi_povolena_hmotnost_vozidla11);
			parametry.Add("p21-14",  pocet_naprav11);
			parametry.Add("p22-14",  pohon_vozidla11);
			parametry.Add("p23-1-14", radek_1_odpocetni_polozka11);
			parametry.Add("p23-2-14", radek_2_odpocetni_polozka11);
			parametry.Add("p23-3-14", radek_3_odpocetni_polozka11);
			parametry.Add("p23-4-14", radek_4_odpocetni_polozka11);
			parametry.Add("p23-5-14", radek_5_odpocetni_polozka11);
			parametry.Add("p24-14", sazba_dane11);
			parametry.Add("p25-14", pocet_kalendarnich_dnu11);
			parametry.Add("p26-14", castka_dane_splatna11);
			parametry.Add("p27-14", castka_odpocetnich_polozek11);
			parametry.Add("p28-14", castka_dane11);
			parametry.Add("p29-14", datum_vzniku11);
			parametry.Add("p30-14", datum_zniku11);
			parametry.Add("p31-14", pocet_mesicu11);
			parametry.Add("p32-14", castka_dane_z_roku11);

			// Same five total keys as in VytvoritNahled3, with their key names as values. They are
			// added once, after all fourteen groups.
			parametry.Add("p24-soucet", "p24-soucet");
			parametry.Add("p27-soucet", "p27-soucet");
			parametry.Add("p28-soucet", "p28-soucet");
			parametry.Add("p29-soucet", "p29-soucet");
			parametry.Add("p31-soucet", "p31-soucet");

			// Parameters first, then the layout, as in the other builders.
			dps.SetParameters(parametry);
			// Layout for the fourth report.
			dps.setXML("rpt.silndan.priloha2.xml");
			printPreviewDialog1.Document = (PrintDocument)dps;
			printPreviewDialog1.PrintPreviewControl.Zoom = 1;
			printPreviewDialog1.WindowState = FormWindowState.Maximized;
			// Mode switch as before. NahledTisk4 set the flag just before this method ran.
			if (!_primyTisk)
			{
                printPreviewDialog1.ShowDialog(this);
			}
			else
			{
				printPreviewDialog1.Document.Print();
			}
		}



		#endregion
		
		private void frmSilnicniDan_Load(object sender, System.EventArgs e)
        {
		}
		/// <summary>
		/// Wrapper for the first report. It records the output mode, then runs VytvoritNahled. Any
		/// exception from building the table, loading the layout, previewing or printing ends in
		/// the same error box, and the exception itself is not kept.
		/// </summary>
		private void NahledTisk(bool PrimyTisk)
		{
			// Must come before the builder call, because VytvoritNahled reads _primyTisk only
			// after filling the table. Swapping these two lines would make the report use the
			// previous mode.
			_primyTisk = PrimyTisk;
				// The bare catch takes every exception type. This includes an ArgumentException
				// from a duplicate Hashtable key and an InvalidCastException from the document
				// cast, not only printer failures.
				try 
				{
					VytvoritNahled();
				}
				catch
				{
                    // The message tells the user to check that the printer is available and that
                    // print services are running, under the title Tisk dokumentu. It is shown for
                    // every caught exception, with OK as the only button.
                    MessageBox.Show("Došlo k chybě při tisku. Zkontrolujte dostupnost tiskárny, či stav tiskových služeb.", 
						"Tisk dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
		}
		/// <summary>
		/// Wrapper for the second report. It follows the same order and catch-all as NahledTisk but
		/// runs VytvoritNahled2.
		/// </summary>
		private void NahledTisk2(bool PrimyTisk)
		{
			// Set before the call, so VytvoritNahled2 reads this mode and not one left over from
			// another button.
			_primyTisk = PrimyTisk;
				try 
				{
					VytvoritNahled2();
				}
				catch
				{
                    MessageBox.Show("Došlo k chybě při tisku. Zkontrolujte dostupnost tiskárny, či stav tiskových služeb.", 
						"Tisk dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
		}
		/// <summary>
		/// Wrapper for the third report, running VytvoritNahled3 under the same catch-all.
		/// </summary>
		private void NahledTisk3(bool PrimyTisk)
		{
			// The mode has to be stored before VytvoritNahled3 starts.
			_primyTisk = PrimyTisk;
			try 
			{
				VytvoritNahled3();
			}
			catch
			{
                MessageBox.Show("Došlo k chybě při tisku. Zkontrolujte dostupnost tiskárny, či stav tiskových služeb.", 
					"Tisk dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Wrapper for the fourth report, running VytvoritNahled4 under the same catch-all.
		/// </summary>
		private void NahledTisk4(bool PrimyTisk)
		{
			// The mode has to be stored before VytvoritNahled4 starts.
			_primyTisk = PrimyTisk;
			try 
			{
				VytvoritNahled4();
			}
			catch
			{
                MessageBox.Show("Došlo k chybě při tisku. Zkontrolujte dostupnost tiskárny, či stav tiskových služeb.", 
					"Tisk dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Preview button for the first report. Passing false makes VytvoritNahled open the modal
		/// preview instead of printing.
		/// </summary>
		private void fcmdNahled1_Click(object sender, System.EventArgs e)
		{
			NahledTisk(false);
		}


		/// <summary>
		/// Because KeyPreview is on, this handler sees Escape even when one of the buttons has
		/// focus. It reacts on key release, not on key press. While the preview dialog is open it
		/// holds input, so Escape there goes to the dialog, not to this form.
		/// </summary>
		private void frmSilnicniDan_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				Close();
			}
		}

        /// <summary>
        /// Spreads a string one character per cell. Every character is followed by RetezecProVypln,
        /// so the result is n × (1 + filler length) characters long and keeps a trailing filler.
        /// For example "123" with " " gives "1 2 3 ". Empty input returns an empty string. A null
        /// Retezec throws at ToCharArray, and a null filler throws ArgumentNullException from
        /// Insert. The builders' callers catch both as print errors.
        /// </summary>
        private string ZnakyMeziZnaky(string Retezec,string RetezecProVypln)
        {
            // Starts empty, so an empty Retezec skips the loop and returns this value unchanged.
            string navrat = "";
            // The loop walks UTF-16 code units. A character outside the Basic Multilingual Plane
            // is made of two units and would get a filler between its halves. Precomposed Czech
            // letters are single units and stay whole.
            foreach (char p in Retezec.ToCharArray())
            {
                // The string built from one character has length 1, so Insert at index 1 places
                // the filler at its end. Each step therefore adds the character plus the filler to
                // navrat. Repeated concatenation copies the growing string each time, which is
                // fine for the short field values used here.
                navrat += p.ToString().Insert(1,RetezecProVypln);
            }
   
            // Returns the spread text, including the filler after the last character.
            return navrat;
        }
        /// <summary>
        /// The nine buttons are created, positioned, captioned and wired to their Click handlers in
        /// InitializeComponent. Each button's TabIndex is 0 there. The fields are declared here,
        /// after the methods, which has no effect on their use.
        /// </summary>
        private FlatButton fcmdNahled1;
        private FlatButton fcmdNahled2;
        private FlatButton fcmdNahled3;
        private FlatButton fcmdNahled4;
        private FlatButton fcmdTisk2;
        private FlatButton fcmdTisk4;
        private FlatButton fcmdTisk3;
        private FlatButton fcmdTisk1;
        private FlatButton fcmdZavrit;
        /// <summary>
        /// Preview button for the second report. Passing false makes VytvoritNahled2 show the modal
        /// preview.
        /// </summary>
        private void fcmdNahled2_Click(object sender, System.EventArgs e)
        {
            NahledTisk2(false);
        }

        /// <summary>
        /// Print button for the second report. Passing true makes VytvoritNahled2 print directly
        /// with no preview.
        /// </summary>
        private void fcmdTisk2_Click(object sender, System.EventArgs e)
        {
            NahledTisk2(true);
        }

        /// <summary>
        /// Preview button for the third report, which uses the eleven-group layout.
        /// </summary>
        private void fcmdNahled3_Click(object sender, System.EventArgs e)
        {
            NahledTisk3(false);
        }

        /// <summary>
        /// Print button for the third report. It sends the document straight to the printer.
        /// </summary>
        private void fcmdTisk3_Click(object sender, System.EventArgs e)
        {
            NahledTisk3(true);
        }

        /// <summary>
        /// Preview button for the fourth report, which uses the fourteen-group layout.
        /// </summary>
        private void fcmdNahled4_Click(object sender, System.EventArgs e)
        {
            NahledTisk4(false);
        }

        /// <summary>
        /// Print button for the fourth report. It prints directly, and any failure ends in the
        /// error box from NahledTisk4.
        /// </summary>
        private void fcmdTisk4_Click(object sender, System.EventArgs e)
        {
            NahledTisk4(true);
        }
    }
}
