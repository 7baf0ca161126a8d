/*
 * Shows a dialog that reads a fixed-width CCS text file, works out which company it belongs to and
 * loads its records into the database. On load it fills the company combo through FormFiller and
 * scans the file for "H" lines to get the customer number and company name. It then asks
 * importccs_findc for a matching company ID, and a nonzero ID selects and locks the combo. The
 * Continue button stores the user's choice when no ID was found, imports the "B" and "T" lines
 * under a new import record, and opens ImportCCS for that record. _companyID and _filler are
 * shared by these steps, so Load must run before Continue.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SOLNOVO.Utility;
using System.Data;
using System.Data.SqlClient;
namespace SOLNOVO.Import
{
	/// <summary>
	/// Popis pro ImportWizCCS.
	/// </summary>
	public class ImportWizCCS : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lErrs;
		private System.Windows.Forms.Label lRows;
		private System.Windows.Forms.Label lErrsInfo;
		private System.Windows.Forms.Label lRowsInfo;
		private System.Windows.Forms.Label lFile;
		private System.Windows.Forms.Label lFileInfo;
		private FlatControls.FlatComboBox seznamFirem;
		private FlatControls.FlatButton butNext;
		private FlatControls.FlatButton butCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lStatus;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lFirma;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lCislo;
		private ImportType _type;
		private string _file;
		private string _company;
		/// <summary>
		/// Customer number from the last "H" line of the file, shown in lCislo and later read back
		/// from that label by SaveCompanyID.
		/// </summary>
		private string _number;
		private FormFiller _filler;           // filler pro prvky formuláře

		/// <summary>
		/// Stays 0 until importccs_findc or the user's combo choice gives a company; SaveCompanyID
		/// treats 0 as "not determined".
		/// </summary>
		private int _companyID;
		/// <summary>
		/// Povinná proměnná návrháře.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImportWizCCS(ImportType type, string file)
		{
			//
			// Požadavek návrháře pro Windows Form
			//
			InitializeComponent();
			_type = type;
			_file = file;
		}

		/// <summary>
		/// Uvolněte všechny používané prostředky.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Návrhář

		/// <summary>
		/// Oblast vyhrazená pro podporu návrháře - neupravujte
		/// obsah této metody pomocí editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
			this.lErrs = new System.Windows.Forms.Label();
			this.lRows = new System.Windows.Forms.Label();
			this.lErrsInfo = new System.Windows.Forms.Label();
			this.lRowsInfo = new System.Windows.Forms.Label();
			this.lFile = new System.Windows.Forms.Label();
			this.lFileInfo = new System.Windows.Forms.Label();
			this.seznamFirem = new FlatControls.FlatComboBox();
			this.butNext = new FlatControls.FlatButton();
			this.butCancel = new FlatControls.FlatButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lStatus = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lFirma = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lCislo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lErrs
			// 
			this.lErrs.Location = new System.Drawing.Point(120, 208);
			this.lErrs.Name = "lErrs";
			this.lErrs.Size = new System.Drawing.Size(72, 16);
			this.lErrs.TabIndex = 19;
			this.lErrs.Text = "0";
			this.lErrs.Visible = false;
			// 
			// lRows
			// 
			this.lRows.Location = new System.Drawing.Point(120, 192);
			this.lRows.Name = "lRows";
			this.lRows.Size = new System.Drawing.Size(48, 16);
			this.lRows.TabIndex = 17;
			this.lRows.Text = "0";
			this.lRows.Visible = false;
			// 
			// lErrsInfo
			// 
			this.lErrsInfo.Location = new System.Drawing.Point(8, 208);
			this.lErrsInfo.Name = "lErrsInfo";
			this.lErrsInfo.Size = new System.Drawing.Size(40, 16);
			this.lErrsInfo.TabIndex = 18;
			this.lErrsInfo.Text = "Chyby:";
			this.lErrsInfo.Visible = false;
			// 
			// lRowsInfo
			// 
			this.lRowsInfo.Location = new System.Drawing.Point(8, 192);
			this.lRowsInfo.Name = "lRowsInfo";
			this.lRowsInfo.Size = new System.Drawing.Size(104, 16);
			this.lRowsInfo.TabIndex = 16;
			this.lRowsInfo.Text = "Načtené záznamy:";
			this.lRowsInfo.Visible = false;
			// 
			// lFile
			// 
			this.lFile.Location = new System.Drawing.Point(96, 112);
			this.lFile.Name = "lFile";
			this.lFile.Size = new System.Drawing.Size(328, 32);
			this.lFile.TabIndex = 15;
			this.lFile.Visible = false;
			// 
			// lFileInfo
			// 
			this.lFileInfo.Location = new System.Drawing.Point(8, 8);
			this.lFileInfo.Name = "lFileInfo";
			this.lFileInfo.Size = new System.Drawing.Size(80, 16);
			this.lFileInfo.TabIndex = 14;
			this.lFileInfo.Text = "Soubor s daty:";
			// 
			// seznamFirem
			// 
			this.seznamFirem.AllowDrop = true;
			this.seznamFirem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.seznamFirem.Location = new System.Drawing.Point(120, 152);
			this.seznamFirem.Name = "seznamFirem";
			this.seznamFirem.Size = new System.Drawing.Size(352, 21);
			this.seznamFirem.TabIndex = 13;
			// 
			// butNext
			// 
			this.butNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butNext.Location = new System.Drawing.Point(320, 208);
			this.butNext.Name = "butNext";
			this.butNext.TabIndex = 12;
			this.butNext.Text = "Pokračovat";
			this.butNext.Click += new System.EventHandler(this.butNext_Click);
			// 
			// butCancel
			// 
			this.butCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butCancel.Location = new System.Drawing.Point(400, 208);
			this.butCancel.Name = "butCancel";
			this.butCancel.TabIndex = 11;
			this.butCancel.Text = "Storno";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Vybraná firma:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(128, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(344, 48);
			this.label2.TabIndex = 21;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 22;
			this.label3.Text = "Status určení firmy:";
			// 
			// lStatus
			// 
			this.lStatus.Location = new System.Drawing.Point(120, 112);
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new System.Drawing.Size(352, 32);
			this.lStatus.TabIndex = 23;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 24;
			this.label5.Text = "Údaje ze souboru:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(120, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 25;
			this.label6.Text = "Název firmy:";
			// 
			// lFirma
			// 
			this.lFirma.Location = new System.Drawing.Point(216, 64);
			this.lFirma.Name = "lFirma";
			this.lFirma.Size = new System.Drawing.Size(256, 16);
			this.lFirma.TabIndex = 26;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(120, 88);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(96, 16);
			this.label8.TabIndex = 27;
			this.label8.Text = "Číslo zákazníka:";
			// 
			// lCislo
			// 
			this.lCislo.Location = new System.Drawing.Point(216, 88);
			this.lCislo.Name = "lCislo";
			this.lCislo.Size = new System.Drawing.Size(248, 16);
			this.lCislo.TabIndex = 28;
			// 
			// ImportWizCCS
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(482, 240);
			this.ControlBox = false;
			this.Controls.Add(this.lCislo);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.lFirma);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lStatus);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lErrs);
			this.Controls.Add(this.lRows);
			this.Controls.Add(this.lErrsInfo);
			this.Controls.Add(this.lRowsInfo);
			this.Controls.Add(this.lFileInfo);
			this.Controls.Add(this.seznamFirem);
			this.Controls.Add(this.butNext);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lFile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MinimizeBox = false;
			this.Name = "ImportWizCCS";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Průvodce importem CCS dat";
			this.Load += new System.EventHandler(this.ImportCCS_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Zruší import
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Proběhne po zobrazením dialogu, ale před jeho uživatelem.
		/// </summary>
		private void ImportCCS_Load(object sender, System.EventArgs e)
		{
			//inicializace fieleru prvků dialogu podle nastavení z xml souboru
			_filler = new FormFiller(this, "form.importwizard.xml");
			//naplnění dialogu
			_filler.Select();
			if(seznamFirem.SelectedIndex == -1) // nejsou vytvořeny firmy, zobraz upozornění
			{
				this.butCancel_Click(null, null);
			}

			// Otevření CCS souboru pro načtení informací o stavu importu
			bool error = false;
			StreamReader sr = null;
			try
			{
				// Any exception from opening or parsing ends in the message below, after which the
				// dialog closes.
				sr = new StreamReader(_file, System.Text.Encoding.GetEncoding(852));
                string radek = "";
				while(sr.Peek() >= 0)
				{
					radek=sr.ReadLine();

					// An empty line makes Substring(0, 1) throw, and a short "H" line throws at
					// the company field, so either one aborts the whole scan into the catch. Each
					// "H" line overwrites both values, so the last one wins; with no "H" line both
					// stay null.
					if(radek.Substring(0, 1).Equals("H"))
					{
						_number = radek.Substring(1, 6).Trim();
						_company = radek.Substring(23, 31).Trim();
					}
				}
			}
			catch(Exception) 
			{
				error = true;
				MessageBox.Show(
					"Došlo k chybě při importu dat. Může se jednat o neplatný formát souboru, poškozený soubor nebo soubor otevřený jinou aplikací s výhradním přístupem.", 
					"Chyba při importu",  
					MessageBoxButtons.OK,  
					MessageBoxIcon.Error);
			}
			finally
			{
				if(sr != null) sr.Close();
			}
			if(error)
			{
				this.Close();
				return;
			}

			// Nastavení informací o importu pro uživatele
			lFirma.Text = _company;
			lCislo.Text = _number;
			label2.Text = _file;
			
			// Pokus firmu určit
			_companyID = Convert.ToInt32(Execution.Sql.ExecToValue("importccs_findc", _company, _number));

			// importccs_findc receives the company name and customer number; a result of 0 means
			// no match, and the user must pick from the combo.
			if(_companyID == 0)
			{
				lStatus.Text = "Nepodařilo se určit firmu, zvolte firmu ze seznamu.";
			}
			else
			{
				lStatus.Text = "Firma byla určena podle čísla/názvu firmy.";
				// Selecting the found company and disabling the combo makes later reads of
				// seznamFirem return the same ID as _companyID.
				_filler.ControlValue("seznamFirem", _companyID, "combo");
				this.seznamFirem.Enabled = false;
			}
		}
		private void ImportDatCCS(string NazevSouboru)
		{
		}

		/// <summary>
		/// Import dat.
		/// </summary>
		private void butNext_Click(object sender, System.EventArgs e)
		{
			// Both buttons are disabled because Import pumps messages with DoEvents, and a second
			// click could otherwise start another import.
			butNext.Enabled = false;
			butCancel.Enabled = false;
			// Must run before Import, which writes _companyID into every row.
			SaveCompanyID();
			this.Import();
			this.Close();
		}

		private void SaveCompanyID()
		{
			// Only when no company was found automatically: the combo selection becomes _companyID
			// and is sent to importccs_savec with the customer number shown in lCislo.
			if(_companyID == 0)
			{
				_companyID = Convert.ToInt32(_filler.ControlValue("seznamFirem"));
				Execution.Sql.Execute("importccs_savec", _companyID, this.lCislo.Text);
			}
		}

		/// <summary>
		/// Zahájí import dat.
		/// </summary>
		private void Import()
		{
			// Data pro jednotlivé prvky z databáze
			string firma;
			string jmeno;
			string datum;
			string pid;
			string odkud;
			string kam;
			string telefon;
			string cekaniNaRepete;
			string typZaka;
			string casDojezdu;
			string kategorie;
			string vzdalenostSekund;
			string zakResMzida;
			string handiCasDojezdu;
			string handiCasPriprareny;
			string handiCasOdpracovany;
			string cisVozu;
			string suma;
			int    ok = 0;
			int    chyb = 0;

			// zobrazení informací o průběhu importu
			lFileInfo.Visible = true; lFile.Visible = true; lRowsInfo.Visible = true; lRows.Visible = true; lErrs.Visible = true; lErrsInfo.Visible = true;

			int lomitko = _file.LastIndexOf("\\");
			// Keeps only the file name for the import record, e.g. "C:\data\x.txt" gives "x.txt";
			// a path with no backslash is used whole.
			string soubor = lomitko > 0 ? _file.Substring(lomitko+1) : _file;
			// import_add returns the ID that ties all rows of this run together.
			int IdImportu = Convert.ToInt32(Execution.Sql.ExecToValue("import_add", 1, 2, soubor));

			StreamReader sr = null;

			try 
			{
				sr = new StreamReader(_file, System.Text.Encoding.GetEncoding(852));
			} 
			catch
			{
				MessageBox.Show(
					"Došlo k chybě při importu dat. Může se jednat o neplatný formát souboru, poškozený soubor nebo soubor otevřený jinou aplikací s výhradním přístupem.", 
					"Chyba při importu",  
					MessageBoxButtons.OK,  
					MessageBoxIcon.Error);
				// Returns without importing anything; butNext_Click then closes the dialog.
				return;
			}
			string radek = "";
            string typ_radku = "";
			string hlavicka = "";
			System.Windows.Forms.Application.DoEvents();
			while(sr.Peek() >= 0) 
			{
				try
				{
					radek = sr.ReadLine();
					// Each line is parsed inside its own try, so an empty, short or malformed line
					// only increments chyb and the loop goes on.
					typ_radku = radek.Substring(0, 1);
					if(typ_radku.Equals("B"))
					{
						// Fields of a "B" line sit at fixed positions given as Substring(start,
						// length); the company name is 31 characters from index 23, the same place
						// as in the "H" line.
						hlavicka = radek.Substring(1, 22).Trim();
						firma = radek.Substring(23, 31).Trim();
						jmeno = radek.Substring(54, 31).Trim();
						datum = radek.Substring(85, 8).Trim();
						// Eight characters DDMMYYYY become DD.MM.YYYY; a trimmed value shorter
						// than eight characters throws and is counted as an error.
						datum = datum.Substring(0,2) + "." + datum.Substring(2,2) + "." + datum.Substring(4, 4);
						string cas = radek.Substring(93, 4).Trim();
						// The time is four digits HHMM, e.g. "0930" gives 9 hours and 30 minutes;
						// non-digits make Convert throw.
						int pristihours = Convert.ToInt32(cas.Substring(0,2));
						int pristimins = Convert.ToInt32(cas.Substring(2,2));
						pid = radek.Substring(97, 2).Trim();
						odkud = radek.Substring(99, 20).Trim();
						kam = radek.Substring(119, 12).Trim();
						telefon = radek.Substring(131, 38).Trim();
						cekaniNaRepete = radek.Substring(169, 4).Trim();
						typZaka = radek.Substring(173, 35).Trim();
						casDojezdu = radek.Substring(208, 8).Trim();
						kategorie = radek.Substring(216, 3).Trim();
						string zony2 = radek.Substring(219, 1).Trim();
						string typ2 = radek.Substring(220, 1).Trim();
						// When the zone character is "3" or the type character is "0", the
						// five-character distance field is ignored and "0" is stored.
						if(zony2.Equals("3") || typ2.Equals("0"))
						{
							vzdalenostSekund = "0";
						}
						else
						{
							vzdalenostSekund = radek.Substring(221, 5).Trim();
						}
						zakResMzida = radek.Substring(226, 12).Trim();
						handiCasDojezdu = radek.Substring(238, 12).Trim();
						handiCasPriprareny = radek.Substring(250, 12).Trim();
						handiCasOdpracovany = radek.Substring(262, 12).Trim();
						cisVozu = radek.Substring(274, 7).Trim();

						// Arguments follow the stored procedure's parameter order, not the file's:
						// jmeno, the hours, the minutes and cisVozu come last.
						Execution.Sql.Execute("importdataccs_add", IdImportu, _companyID, hlavicka, firma, datum, pid, odkud, kam, telefon, cekaniNaRepete, typZaka,
							casDojezdu, kategorie, vzdalenostSekund, zakResMzida,  handiCasDojezdu,
							handiCasPriprareny, handiCasOdpracovany, jmeno, pristihours, pristimins, cisVozu);
						// Only "B" lines count as loaded; "T" lines add sums under the same import
						// without changing ok, and other line types are skipped without error.
						ok++;
					}
					else if(typ_radku.Equals("T"))
					{
						// A "T" line holds an 8-character label from index 1 and a 14-character
						// sum after it.
						hlavicka = radek.Substring(1, 8).Trim();
						suma = radek.Substring(9, 14).Trim();
						Execution.Sql.Execute("importdataccs_addsum", IdImportu, _companyID, hlavicka, suma);
					}
				}
				catch
				{
					chyb++;
				}
				// Counters refresh after every line, and DoEvents lets the labels repaint while
				// the loop holds the UI thread.
				lRows.Text = ok.ToString();
				lErrs.Text = chyb.ToString();
				System.Windows.Forms.Application.DoEvents();
			}
			if(sr != null) sr.Close();

			// When no "B" line was stored, the import record is deleted and ImportCCS is not
			// opened.
			if(ok == 0)
			{
				MessageBox.Show("Nepodařilo se načíst žádný záznam do databáze, import končí.", "Upozornění");
				Execution.Sql.Execute("import_delete", IdImportu);
				return;
			}
			// At this point the combo value equals _companyID, either locked at load or read in
			// SaveCompanyID.
			Execution.Sql.Execute("importdata_check", IdImportu, Convert.ToInt32(_filler.ControlValue("seznamFirem")), ok, chyb);
			// ImportCCS is modal, so the Close in butNext_Click runs only after it is dismissed.
			ImportCCS ccsImport = new ImportCCS(IdImportu);
			ccsImport.ShowDialog(this);
		}
	}
}
