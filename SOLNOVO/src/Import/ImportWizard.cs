/*
 * Shows a dialog that lets the user pick a company and a GPS data file, then loads that file into
 * the database along one of two paths, chosen by the device type given to the constructor. For
 * FLEETEWARE the file is copied into a temp folder next to a generated schema.ini and read through
 * the Jet OLE DB text driver. Each "WAY" row is then stored under a new import record before
 * ImportGPS opens for it. For other device types every semicolon-separated value is stored with
 * its row and column index under a generated ID, ImportGPSG is shown for that ID, and the stored
 * values are cleared afterwards. FormFiller, created on load, supplies the company list and the
 * selected company.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using SOLNOVO.Utility;

using System.Data.SqlClient;
namespace SOLNOVO.Import
{
	/// <summary>
	/// Popis pro ImportWizard.
	/// </summary>
	public class ImportWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Company to preselect; only values above zero are handed to the filler.
		/// </summary>
		private int _firma;
		private FormFiller _filler;           // filler pro prvky formuláře
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lFile;
		private FlatControls.FlatComboBox seznamFirem;
		private FlatControls.FlatButton butCancel;
		private FlatControls.FlatButton butNext;
		private System.Windows.Forms.Label lRows;
		private System.Windows.Forms.Label lErrs;
		private System.Windows.Forms.Label lFileInfo;
		private System.Windows.Forms.Label lRowsInfo;
		private System.Windows.Forms.Label lErrsInfo;
		/// <summary>
		/// Selects between the Jet text-driver path and the per-value CSV path in Import.
		/// </summary>
		private ImportGPSDeviceType _deviceType;
		/// <summary>
		/// Povinná proměnná návrháře
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImportWizard(int firma, ImportGPSDeviceType deviceType)
		{
			_firma = firma;
			_deviceType = deviceType;
			//
			// Požadavek návrháře pro Windows Form
			//
			InitializeComponent();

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportWizard));
			this.label1 = new System.Windows.Forms.Label();
			this.butCancel = new FlatControls.FlatButton();
			this.butNext = new FlatControls.FlatButton();
			this.seznamFirem = new FlatControls.FlatComboBox();
			this.lFileInfo = new System.Windows.Forms.Label();
			this.lFile = new System.Windows.Forms.Label();
			this.lRowsInfo = new System.Windows.Forms.Label();
			this.lRows = new System.Windows.Forms.Label();
			this.lErrsInfo = new System.Windows.Forms.Label();
			this.lErrs = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vybraná firma:";
			// 
			// butCancel
			// 
			this.butCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butCancel.Location = new System.Drawing.Point(352, 160);
			this.butCancel.Name = "butCancel";
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Storno";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butNext
			// 
			this.butNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butNext.Location = new System.Drawing.Point(272, 160);
			this.butNext.Name = "butNext";
			this.butNext.TabIndex = 2;
			this.butNext.Text = "Pokračovat";
			this.butNext.Click += new System.EventHandler(this.butNext_Click);
			// 
			// seznamFirem
			// 
			this.seznamFirem.AllowDrop = true;
			this.seznamFirem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.seznamFirem.Location = new System.Drawing.Point(95, 13);
			this.seznamFirem.Name = "seznamFirem";
			this.seznamFirem.Size = new System.Drawing.Size(329, 21);
			this.seznamFirem.TabIndex = 3;
			// 
			// lFileInfo
			// 
			this.lFileInfo.Location = new System.Drawing.Point(8, 48);
			this.lFileInfo.Name = "lFileInfo";
			this.lFileInfo.Size = new System.Drawing.Size(80, 16);
			this.lFileInfo.TabIndex = 4;
			this.lFileInfo.Text = "Soubor s daty:";
			this.lFileInfo.Visible = false;
			// 
			// lFile
			// 
			this.lFile.Location = new System.Drawing.Point(96, 48);
			this.lFile.Name = "lFile";
			this.lFile.Size = new System.Drawing.Size(328, 48);
			this.lFile.TabIndex = 5;
			this.lFile.Visible = false;
			// 
			// lRowsInfo
			// 
			this.lRowsInfo.Location = new System.Drawing.Point(8, 120);
			this.lRowsInfo.Name = "lRowsInfo";
			this.lRowsInfo.Size = new System.Drawing.Size(104, 16);
			this.lRowsInfo.TabIndex = 6;
			this.lRowsInfo.Text = "Načtené záznamy:";
			this.lRowsInfo.Visible = false;
			// 
			// lRows
			// 
			this.lRows.Location = new System.Drawing.Point(120, 120);
			this.lRows.Name = "lRows";
			this.lRows.Size = new System.Drawing.Size(48, 16);
			this.lRows.TabIndex = 7;
			this.lRows.Text = "0";
			this.lRows.Visible = false;
			// 
			// lErrsInfo
			// 
			this.lErrsInfo.Location = new System.Drawing.Point(248, 120);
			this.lErrsInfo.Name = "lErrsInfo";
			this.lErrsInfo.Size = new System.Drawing.Size(40, 16);
			this.lErrsInfo.TabIndex = 8;
			this.lErrsInfo.Text = "Chyby:";
			this.lErrsInfo.Visible = false;
			// 
			// lErrs
			// 
			this.lErrs.Location = new System.Drawing.Point(296, 120);
			this.lErrs.Name = "lErrs";
			this.lErrs.Size = new System.Drawing.Size(72, 16);
			this.lErrs.TabIndex = 9;
			this.lErrs.Text = "0";
			this.lErrs.Visible = false;
			// 
			// ImportWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(442, 192);
			this.ControlBox = false;
			this.Controls.Add(this.lErrs);
			this.Controls.Add(this.lRows);
			this.Controls.Add(this.lErrsInfo);
			this.Controls.Add(this.lRowsInfo);
			this.Controls.Add(this.lFile);
			this.Controls.Add(this.lFileInfo);
			this.Controls.Add(this.seznamFirem);
			this.Controls.Add(this.butNext);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Průvodce importem GPS";
			this.Load += new System.EventHandler(this.ImportWizard_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Zpracuje události spojené s načtením formuláře
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportWizard_Load(object sender, System.EventArgs e)
		{
			//inicializace fieleru prvků dialogu podle nastavení z xml souboru
			_filler = new FormFiller(this, "form.importwizard.xml");
			// The parameter is given to the filler before Select fills the dialog.
			if(_firma > 0)
			{
				_filler.Param("seznamFirem", _firma);
			}
			//naplnění dialogu
			_filler.Select();
			if(seznamFirem.SelectedIndex == -1)				// nejsou vytvořeny firmy, zobraz upozornění
			{
				this.butCancel_Click(null, null);
			}
		}

		/// <summary>
		/// Storno,
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// import dat
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butNext_Click(object sender, System.EventArgs e)
		{
			// Disabled because Import pumps messages with DoEvents; Close follows once Import and
			// any dialog it opened return, including when the file dialog is cancelled.
			butNext.Enabled = false;
			butCancel.Enabled = false;
			this.Import();
			this.Close();
		}

		/// <summary>
		/// Import dat.
		/// </summary>
		private void Import()
		{
			// Vybrání souboru..................
			OpenFileDialog openFile = new OpenFileDialog();
			openFile.Title = "Vyberte soubor pro GPS import";
			// The last folder used is kept in MainForm._userDirectory; when it is empty the dialog
			// starts at c:\.
			if(MainForm._userDirectory == string.Empty)
			{
				openFile.InitialDirectory = "c:\\";
			}
			else
			{
				openFile.InitialDirectory = MainForm._userDirectory;
			}
			openFile.Filter = "Import GPS dat (*.csv)|*.csv";
			openFile.FilterIndex = 1 ;
			openFile.RestoreDirectory = true ;

			if(openFile.ShowDialog() == DialogResult.OK)
			{
				string soubor = openFile.FileName ?? "";
				int lomitko = soubor.LastIndexOf("\\");
				// E.g. "C:\gps\a.csv" gives cesta "C:\gps\" and file "a.csv"; with no backslash
				// LastIndexOf is -1, so cesta is empty and file is the whole name.
				string cesta = soubor.Substring(0, lomitko+1);
				string file = soubor.Substring(lomitko+1);
				MainForm._userDirectory = cesta;

				if(_deviceType.Equals(ImportGPSDeviceType.FLEETEWARE))
				{
					// Práce s csv souborem
					string AktualniAdr = Execution.Path + "temp";
					// The text driver treats the file as a table named after it and reads its
					// layout from schema.ini in the same folder, so these names must match the
					// section written by CreateIniFile.
					string JmenoPridavanehoSouboru = "import.csv";
					string SchemaNazev = "schema.ini";

					// kopírování původního csv souboru do dočasné složky
					if(!CopyToTemp(soubor, JmenoPridavanehoSouboru, AktualniAdr)) return;
					// Vytvoření schema souboru
					if(!CreateIniFile(SchemaNazev, JmenoPridavanehoSouboru, AktualniAdr)) return;

					// Data pro jednotlivé prvky z databáze
					string id;
					string time;
					string lat;
					string lon;
					string speed;
					string x;
					string y;
					string fix;
					string sat;
					string hdop;
					string inp;
					string col;
					string msg;
					string milage;
					string golat;
					string golon;

                    // Data Source is the folder, not the file; HDR=no together with
                    // ColNameHeader=False in the schema makes the first line count as data.
                    string provider = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AktualniAdr + ";" +
                       "Extended Properties=\"text;HDR=no;FMT=Delimited\"";

					OleDbConnection conn = null;
					DataSet dtsCSVData = null;

					// Načtení csv do DataSetu
					try
					{
						conn = new OleDbConnection(provider);
						conn.Open();
						// Columns are named f1..f38 by schema.ini; only f1–f13, f17, f20 and f21
						// are taken, renamed c1..c16, and only rows whose first field matches WAY
						// (LIKE without wildcards needs that exact text).
						OleDbDataAdapter dataAdp = new OleDbDataAdapter("select f1 as c1, f2 as c2, f3 as c3, f4 as c4, f5 as c5, f6 as c6, f7 as c7, f8 as c8, f9 as c9, f10 as c10, f11 as c11, f12 as c12, f13 as c13, f17 as c14, f20 as c15, f21 as c16 from " + JmenoPridavanehoSouboru + " where F1 like 'WAY'", conn);
						dtsCSVData = new DataSet("CSVFile");
						dataAdp.Fill(dtsCSVData, JmenoPridavanehoSouboru);
					}
					catch (Exception e2)
					{
						// Stops before any import record is created.
						MessageBox.Show(e2.Message.ToString());
						if (conn != null) conn.Close();
						return;
					}

					int okPrvku = 0;
					int chybPrvku = 0;

					lFile.Text = cesta + file;
					lFileInfo.Visible = true; lFile.Visible = true; lRowsInfo.Visible = true; lRows.Visible = true; lErrs.Visible = true; lErrsInfo.Visible = true;

					// The import record is created only after the file was read into the DataSet.
					int IdImportu = Convert.ToInt32(Execution.Sql.ExecToValue("import_add", 1, 1, file));

					// Přidání jednotlivých prvků z DataSetu do databáze a kontrola správného obsahu(non-null) v prvcích
					foreach (DataRow dr in dtsCSVData.Tables[0].Rows)
					{
						try
						{
							System.Windows.Forms.Application.DoEvents();
							// Cells are read by position 0–15 in the select-list order; ToString
							// turns a DBNull cell into an empty string.
							id = dr[dtsCSVData.Tables[0].Columns[0]].ToString();
							time = dr[dtsCSVData.Tables[0].Columns[1]].ToString();
							lat = dr[dtsCSVData.Tables[0].Columns[2]].ToString();
							lon = dr[dtsCSVData.Tables[0].Columns[3]].ToString();
							speed = dr[dtsCSVData.Tables[0].Columns[4]].ToString();
							x = dr[dtsCSVData.Tables[0].Columns[5]].ToString();
							y = dr[dtsCSVData.Tables[0].Columns[6]].ToString();
							fix = dr[dtsCSVData.Tables[0].Columns[7]].ToString();
							sat = dr[dtsCSVData.Tables[0].Columns[8]].ToString();
							hdop = dr[dtsCSVData.Tables[0].Columns[9]].ToString();
							inp = dr[dtsCSVData.Tables[0].Columns[10]].ToString();
							col = dr[dtsCSVData.Tables[0].Columns[11]].ToString();
							msg = dr[dtsCSVData.Tables[0].Columns[12]].ToString();

							milage = dr[dtsCSVData.Tables[0].Columns[13]].ToString();
							golat = dr[dtsCSVData.Tables[0].Columns[14]].ToString();
							golon = dr[dtsCSVData.Tables[0].Columns[15]].ToString();

							Execution.Sql.Execute("importdata_add", IdImportu, id, time, lat, lon, speed, x, y, fix,
								sat, hdop, inp, col, msg, milage, golat, golon);
							// A row whose insert throws is counted in chybPrvku and skipped, and
							// the loop continues with the next row.
							okPrvku++;
						}
						catch
						{
							chybPrvku++;
						}
						lRows.Text = okPrvku.ToString();
						lErrs.Text = chybPrvku.ToString();
						System.Windows.Forms.Application.DoEvents();
					}

					conn.Close();
					// The temporary copy and schema are removed once the data is held in the
					// DataSet.
					File.Delete(AktualniAdr + "\\" + SchemaNazev);
					File.Delete(AktualniAdr + "\\" + JmenoPridavanehoSouboru);
					// With no stored row, the import record is deleted and ImportGPS is not
					// opened.
					if(okPrvku == 0)
					{
						MessageBox.Show("Nepodařilo se načíst žádný záznam do databáze, import končí.", "Upozornění");
						Execution.Sql.Execute("import_delete", IdImportu);
						return;
					}

					// importdata_check receives the company selected in the combo, not _firma,
					// with the success and error counts.
					Execution.Sql.Execute("importdata_check", IdImportu, Convert.ToInt32(_filler.ControlValue("seznamFirem")), okPrvku, chybPrvku);

					ImportGPS importGps = new ImportGPS(IdImportu);
					importGps.ShowDialog(this);
					return;
				}
				else
				{
					// kontrola existence souboru pro import 
					if(!File.Exists(soubor))
					{
						MessageBox.Show("Uvedená cesta k souboru neexistuje, import bude ukončen!", "Import dat - chyba"); 
						return;
					}

					// Práce s daty po jednotlivých hodnotách
					string idImportu = StringUtils.createUniqueId();
					try
					{
						// Read with the StreamReader default UTF-8 decoding, not the code page set
						// in schema.ini.
						StreamReader sr = new StreamReader(soubor);
						int radek = 0;
						while (!sr.EndOfStream)
						{
							string line = sr.ReadLine();
							// Each field becomes one importCSV_add call with its zero-based row
							// and column, e.g. line "a;b" as row 0 gives (0,0,"a") and (0,1,"b");
							// an empty line yields one empty value.
							string[] values = line.Split(';');
							for (int i = 0; i < values.Length; ++i)
							{
								Execution.Sql.Execute("importCSV_add", radek, i, values[i], idImportu);                     // přidej prvek
							}
							radek++;
						}
						// The company passed here is the one selected in the combo, not the
						// constructor value _firma.
						ImportGPSG importGPSG = new ImportGPSG(idImportu, Convert.ToInt32(_filler.ControlValue("seznamFirem")));
						importGPSG.ShowDialog(this);
						return;
					}
					catch(Exception ex) 
					{
						MessageBox.Show(ex.Message);
						return;
					}
					finally
					{
						// Runs after ImportGPSG closes and also after an error, so the stored
						// values exist only while that dialog is open.
						Execution.Sql.Execute("importCSV_clear", idImportu);
					}
				}
			}
		}

		private bool CopyToTemp(string sourceFile, string targetName, string tempFolder)
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(tempFolder);
				if (!di.Exists) di.Create();

				// Copy contents of sourceFile into targetName in tempFolder
				FileInfo file = new FileInfo(sourceFile);
				// Overwrites any import.csv already in the folder.
				file.CopyTo(di.FullName + "\\" + targetName, true);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message + " " + e.Source, "Chyba při vytvoření dočasného souboru.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the schema.ini section for targetName: semicolon-delimited, no header row, 38
		/// text columns; returns false after showing the error, and the writer is closed either
		/// way.
		/// </summary>
		private bool CreateIniFile(string iniName, string targetName, string tempFolder)
		{
			StreamWriter iniWriter = null;
			bool result = true;
			try
			{
				iniWriter =	File.CreateText(tempFolder + "\\" + iniName);
				iniWriter.WriteLine("[" + targetName + "]");
				iniWriter.WriteLine("ColNameHeader=False");
				iniWriter.WriteLine("Format=Delimited(;)");
				iniWriter.WriteLine("MaxScanRows=0");
				iniWriter.WriteLine("CharacterSet=1250");
				// Declares columns f1..f38 as 200-wide text, which gives the names used by the
				// select in Import, which reads up to f21.
				for(int i=1; i<=38; i++)
				{
					iniWriter.WriteLine("Col" + i.ToString() + "=f" + i.ToString() + " Char WIDTH 200");
				}

			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message + " " + e.Source, "Chyba při vytvoření dočasného souboru.");
				result = false;
			}
			finally
			{
				if(iniWriter != null) iniWriter.Close();
			}
			return result;
		}
	}
}
