/*
 * A Windows Forms dialog that replaces the SQL database's data with data from an Access .mdb file.
 * The user first confirms a warning and picks the file in btFile_Click, which enables the import
 * button. btImport_Click then copies the file into a temp directory, rewrites #1/1/100# date
 * values in that copy through OleDb in UpdateMDB, and runs a fixed chain of server procedures
 * through Execution.Sql.Execute, moving the progress bar as it goes. The steps share the log
 * buffer, the copied file path and the _version flag. The first step that fails shows the log
 * through LogPreview and closes the form.
 */
namespace SOLNOVO
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using FlatControls;
	using System.IO;
	using System.Data.OleDb;
	using System.Text;

	/// <summary>
	/// Summary description for PrevodMdb.
	/// </summary>
	public class PrevodMdb : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelAkce;
		private System.Windows.Forms.Label lAkce;
		private FlatControls.FlatTextBox tSoubor;
		private FlatControls.FlatButton btFile;
		private FlatControls.FlatButton btEnd;
		/// <summary>
		/// Timestamped log of the import steps, created anew by btImport_Click; LogText needs it to
		/// exist, so LogText must not run before an import has started.
		/// </summary>
		private StringBuilder log;
		/// <summary>
		/// Full path of the temp copy of the .mdb, set by MDBToTemp; both UpdateMDB and the i_bind
		/// procedure work on this copy, never on the file the user picked.
		/// </summary>
		private string file;
		private FlatControls.FlatButton btImport;
		/// <summary>
		/// Set by UpdateMDB: 0 when every extra column update succeeded, 1 when any of them failed;
		/// btImport_Click uses it to choose between i_access_0 and i_access_1.
		/// </summary>
		private int _version;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrevodMdb()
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
		private void InitializeComponent()
		{
			this.btImport = new FlatControls.FlatButton();
			this.label1 = new System.Windows.Forms.Label();
			this.labelAkce = new System.Windows.Forms.Label();
			this.lAkce = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.tSoubor = new FlatControls.FlatTextBox();
			this.btFile = new FlatControls.FlatButton();
			this.btEnd = new FlatControls.FlatButton();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btImport
			// 
			this.btImport.Enabled = false;
			this.btImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btImport.Location = new System.Drawing.Point(376, 136);
			this.btImport.Name = "btImport";
			this.btImport.Size = new System.Drawing.Size(80, 24);
			this.btImport.TabIndex = 2;
			this.btImport.Text = "Převést";
			this.btImport.Click += new System.EventHandler(this.btImport_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Stav importu :";
			this.label1.Visible = false;
			// 
			// labelAkce
			// 
			this.labelAkce.Location = new System.Drawing.Point(8, 144);
			this.labelAkce.Name = "labelAkce";
			this.labelAkce.Size = new System.Drawing.Size(80, 16);
			this.labelAkce.TabIndex = 2;
			this.labelAkce.Text = "Probíhá akce :";
			this.labelAkce.Visible = false;
			// 
			// lAkce
			// 
			this.lAkce.Location = new System.Drawing.Point(96, 144);
			this.lAkce.Name = "lAkce";
			this.lAkce.Size = new System.Drawing.Size(272, 40);
			this.lAkce.TabIndex = 3;
			this.lAkce.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Vybraný soubor :";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(96, 112);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(360, 16);
			this.progressBar1.Step = 5;
			this.progressBar1.TabIndex = 6;
			this.progressBar1.Visible = false;
			// 
			// tSoubor
			// 
			this.tSoubor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tSoubor.Enabled = false;
			this.tSoubor.Location = new System.Drawing.Point(96, 48);
			this.tSoubor.Name = "tSoubor";
			this.tSoubor.Size = new System.Drawing.Size(360, 20);
			this.tSoubor.TabIndex = 7;
			this.tSoubor.Text = "";
			// 
			// btFile
			// 
			this.btFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btFile.Location = new System.Drawing.Point(376, 72);
			this.btFile.Name = "btFile";
			this.btFile.Size = new System.Drawing.Size(80, 24);
			this.btFile.TabIndex = 0;
			this.btFile.Text = "Soubor MDB";
			this.btFile.Click += new System.EventHandler(this.btFile_Click);
			// 
			// btEnd
			// 
			this.btEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btEnd.Location = new System.Drawing.Point(376, 184);
			this.btEnd.Name = "btEnd";
			this.btEnd.Size = new System.Drawing.Size(80, 24);
			this.btEnd.TabIndex = 3;
			this.btEnd.Text = "Konec";
			this.btEnd.Click += new System.EventHandler(this.btEnd_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(472, 32);
			this.label5.TabIndex = 10;
			this.label5.Text = "Tato funkce umožňuje naimportovat data z vaší stávající aplikace. Pomocí tlačítka" +
				" Soubor MDB vyberte databázi s aktuálními údaji a zvolte tlačítko Převést.";
			// 
			// PrevodMdb
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 222);
			this.ControlBox = false;
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btEnd);
			this.Controls.Add(this.btFile);
			this.Controls.Add(this.tSoubor);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lAkce);
			this.Controls.Add(this.labelAkce);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btImport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrevodMdb";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import dat z MDB databáze";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Opens the temp copy through the Jet OLEDB provider and runs a fixed series of UPDATE
		/// statements on one reused command. Every one of them looks for the date #1/1/100# and
		/// sets it to null or to #1/1/1800#, depending on the column. Returns false only if the
		/// first block fails; a failure in the second block just sets _version to 1.
		/// </summary>
		private bool UpdateMDB()
		{
			OleDbConnection cn = new OleDbConnection();
			OleDbCommand cmd = new OleDbCommand();
			// Reset here so that a value left by an earlier run cannot carry over when the second
			// block succeeds.
			_version = 0;

			try
			{
				LogText("Vytvoření OleDbConnection k mdb databázi.");
				cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file; 

				LogText("Úprava tabulky Auta.");
				cmd.CommandText = "update Auta set datumod = null where datumod = #1/1/100#";
				cmd.Connection = cn;
				cmd.CommandTimeout = 20;
				// The connection is opened once, just before the first statement. All later
				// statements in both blocks reuse it until the finally block closes it.
				cn.Open(); 
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Auta set datumdo = null where datumdo = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Auta set uzaverka = null where uzaverka = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Auta set gpsrtachodatum = null where gpsrtachodatum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky AutaNadrz.");
				// For this and several later tables the date is set to #1/1/1800# instead of null;
				// that column-by-column choice is all the code shows.
				cmd.CommandText = "update AutaNadrz set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update AutaNadrz set KeDni = null where KeDni = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky AutaNaklady.");
				cmd.CommandText = "update AutaNaklady set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update AutaNaklady set OpakDatum = null where OpakDatum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky AutaTacho2.");
				cmd.CommandText = "update AutaTacho2 set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update AutaTacho2 set KeDni = null where KeDni = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky AutaZima.");
				cmd.CommandText = "update AutaZima set DatumJaro = null where DatumJaro = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update AutaZima set DatumPodzim = null where DatumPodzim = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky Zamestnanci.");
				cmd.CommandText = "update Zamestnanci set uzaverka = null where uzaverka = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Zamestnanci set datumod = null where datumod = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Zamestnanci set datumdo = null where datumdo = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky ZamZakazObdobi.");
				cmd.CommandText = "update ZamZakazObdobi set datumod = #1/1/1800# where datumod = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update ZamZakazObdobi set datumdo = #1/1/1800# where datumdo = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky ZakazObdobi.");
				cmd.CommandText = "update ZakazObdobi set datumod = #1/1/1800# where datumod = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update ZakazObdobi set datumdo = #1/1/1800# where datumdo = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky Vyluky.");
				cmd.CommandText = "update Vyluky set datumod = #1/1/1800# where datumod = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Vyluky set datumdo = #1/1/1800# where datumdo = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky Meny.");

				LogText("Úprava tabulky MistaJednani.");
				cmd.CommandText = "update MistaJednani set PrijezdDatum = #1/1/1800# where PrijezdDatum = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update MistaJednani set OdjezdDatum = #1/1/1800# where OdjezdDatum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky NadrzMesic.");

				LogText("Úprava tabulky Obce.");

				LogText("Úprava tabulky PrikazStravne.");
				cmd.CommandText = "update PrikazStravne set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky Prikazy.");
				cmd.CommandText = "update Prikazy set Odjezd = #1/1/1800# where Odjezd = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set Prijezd = #1/1/1800# where Prijezd = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set MistoPrijezdDatum = #1/1/1800# where MistoPrijezdDatum = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set MistoOdjezdDatum = #1/1/1800# where MistoOdjezdDatum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky Radky.");
				cmd.CommandText = "update Radky set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky SjednaneStravne.");
				cmd.CommandText = "update Smeny set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky Smeny.");

				LogText("Úprava tabulky Spolucestujici.");

				LogText("Úprava tabulky Stravne.");
				cmd.CommandText = "update Stravne set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky ZadaniZaloh.");
				cmd.CommandText = "update ZadaniZaloh set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky ZahrStravne.");
				cmd.CommandText = "update ZahrStravne set Datum = #1/1/1800# where Datum = #1/1/100#";
				cmd.ExecuteNonQuery();

				LogText("Úprava tabulky Zalohy.");

				LogText("Úprava tabulky Zeme.");
			}
			catch(Exception ex)
			{
				// Any failure in this block ends the method here, so the second block never runs
				// and _version stays 0.
				LogText(ex.Message + " " + ex.Source);
				if(cmd != null) cmd.Dispose();
				if(cn != null)
				{	
					cn.Close();
					cn.Dispose();
				}
				return false;
			}

			// These updates touch columns that may not exist in every .mdb. The first statement
			// that throws sets _version to 1 and skips the statements after it, but the method
			// still returns true.
			try
			{
				LogText("Vytvoření OleDbConnection k mdb databázi pro doplňující aktualizaci.");

				LogText("Úprava tabulky Auta.");
				cmd.CommandText = "update Auta set kartaplatnost = null where kartaplatnost = #1/1/100#";
				cmd.ExecuteNonQuery();
				LogText("Úprava tabulky Upozorneni.");
				cmd.CommandText = "update Upozorneni set datum = #1/1/1800# where datum = #1/1/100#";
				cmd.ExecuteNonQuery();
				LogText("Úprava tabulky prikazy.");

				cmd.CommandText = "update Prikazy set TiskZalDatum = #1/1/1800# where TiskZalDatum = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskZalSchvDat = #1/1/1800# where TiskZalSchvDat = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskZprDatum = #1/1/1800# where TiskZprDatum = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskZprSchvDat = #1/1/1800# where TiskZprSchvDat = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskUprDat = #1/1/1800# where TiskUprDat = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskPrijDat = #1/1/1800# where TiskPrijDat = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskPoklDat = #1/1/1800# where TiskPoklDat = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskSchvDat = #1/1/1800# where TiskSchvDat = #1/1/100#";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "update Prikazy set TiskUctDat = #1/1/1800# where TiskUctDat = #1/1/100#";
				cmd.ExecuteNonQuery();
			}
			catch(Exception) { _version = 1; }
			finally
			{
				// Runs after either outcome of the second block, so the connection is closed
				// before the SQL procedures attach the file.
				if(cmd != null) cmd.Dispose();
				if(cn != null)
				{	
					cn.Close();
					cn.Dispose();
				}
			}
			return true;
		}

		/// <summary>
		/// The user first has to answer Yes to a warning that the SQL data will be replaced, not
		/// added to. The default button is No, and answering No disposes and closes the form.
		/// </summary>
		private void btFile_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.DialogResult.No == MessageBox.Show("Tato importní funkce neslouží k rozšíření nové SQL databáze záznamy z MDB databáze, ale k počatečnímu importu starších dat do nové databáze. Data v SQL databázi budou zcela nahrazena, nikoliv do ni přidána. \r\n\r\n Chcete opravdu pokračovat a veškerá data nahradit?", "UPOZORNĚNÍ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2))
			{
				base.Dispose();
				this.Close();
				return;
			}

			// The dialog only shows *.mdb files. Cancelling leaves the text box and the button
			// states as they were.
			OpenFileDialog fdlg = new OpenFileDialog();
			fdlg.Title = "Vyberte .mdb soubor s daty";
			fdlg.InitialDirectory = @"c:\" ;
			fdlg.Filter = "MDB soubor (*.mdb)|*.mdb";
			fdlg.FilterIndex = 2;
			fdlg.RestoreDirectory = true ;
			if(fdlg.ShowDialog() == DialogResult.OK)
			{
				// Import controls show up and the Převést button is enabled only once a file has
				// been chosen, so btImport_Click always has a path in tSoubor.
				tSoubor.Text = fdlg.FileName;
				label1.Visible = true;
				progressBar1.Visible = true;
				labelAkce.Visible = true;
				lAkce.Visible = true;
				btImport.Enabled = true;
			}
		}

		/// <summary>
		/// Closes and disposes the form. btImport_Click disables this button while an import runs
		/// and enables it again only on success.
		/// </summary>
		private void btEnd_Click(object sender, System.EventArgs e)
		{
			this.Close();
			base.Dispose();
		}

		/// <summary>
		/// Copies the chosen file into the "temp" folder under Execution.Path, creating the folder
		/// if needed, and stores the copy's path in file. Any I/O exception is logged and gives
		/// false.
		/// </summary>
		private bool MDBToTemp()
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(Execution.Path + "temp");
				if(!di.Exists)
				{
					LogText("Vytvoření dočasného adresáře.");
					di.Create();
				}
				FileInfo fi = new FileInfo(tSoubor.Text);
				LogText("Kopírování souboru " + fi.Name + " do dočasného adresáře.");
				// The overwrite flag is true, so a copy left by an earlier run with the same name
				// is replaced rather than causing an error.
				FileInfo fis = fi.CopyTo(di.FullName +  @"\" + fi.Name, true);
				file = fis.FullName;
			}
			catch(Exception ex)
			{
				this.LogText(ex.Message + " " + ex.Source);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Runs the whole import on the UI thread in a fixed order, and every step has to succeed
		/// before the next one starts. The order is: copy, patch the .mdb, i_bind the file,
		/// truncate, copy the Access tables (i_access_*), convert them (i_import_*), then i_unbind.
		/// The second argument of each RunProcedure call is only a code written to the log.
		/// </summary>
		private void btImport_Click(object sender, System.EventArgs e)
		{
			// A fresh log for each run, created before any step calls LogText.
			log = new StringBuilder(10000);
			// All three buttons stay disabled during the run. After a failure FinishOnError closes
			// the form, so they are never enabled again.
			btFile.Enabled = false;
			btImport.Enabled = false;
			btEnd.Enabled = false;
			_version = 0;
						
			this.ShowAction("Kopírování .mdb souboru do dočasného adresáře...", 0);
			if(!MDBToTemp())
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Příprava mdb databáze pro import...", 5);
			if(!UpdateMDB())
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Připojování mdb k SQL databázi...", 10);
			// Only this call passes the temp file path to the server; the procedures after it take
			// no arguments.
			if(!this.RunProcedure("i_bind", file, "MPI01"))
			{
				this.FinishOnError();
				return;
			}

			if(!this.RunProcedure("i_truncate", "MPI10"))
			{
				this.FinishOnError();
				return;
			}

			if(!this.RunProcedure("i_truncateCP", "MPI10CP"))
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Kopírování pomocných tabulek...", 15);

			// With _version 1, meaning the second block of UpdateMDB failed, i_access_1 runs
			// instead of i_access_0.
			if(_version == 0)
			{
				if(!this.RunProcedure("i_access_0", "MPI09"))
				{
					this.FinishOnError();
					return;
				}
			}
			else
			{
				if(!this.RunProcedure("i_access_1", "MPI09"))
				{
					this.FinishOnError();
					return;
				}
			}

			if(!this.RunProcedure("i_access_a", "MPI11"))
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Kopírování firem, aut, zaměstnanců...", 20);
			if(!this.RunProcedure("i_access_b", "MPI12"))
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Kopírování jízd...", 25);
			if(!this.RunProcedure("i_access_c", "MPI13"))
			{
				this.FinishOnError();
				return;
			}
			
			this.ShowAction("Převod firem, aut, zaměstnanců...", 50);
			if(!this.RunProcedure("i_import_a", "MPI14"))
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Převod pomocných tabulek...", 55);
			if(!this.RunProcedure("i_import_b", "MPI15"))
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Převod jízd a účelů...", 60);
			if(!this.RunProcedure("i_import_c", "MPI16"))
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Kopírování cestovních příkazů...", 80);
			if(!this.RunProcedure("i_access_d", "MPI17"))
			{
				this.FinishOnError();
				return;
			}

			this.ShowAction("Převod cestovních příkazů...", 90);
			if(!this.RunProcedure("i_import_d", "MPI18"))
			{
				this.FinishOnError();
				return;
			}

			if(!this.RunProcedure("i_import_cp", "MPI19"))
			{
				this.FinishOnError();
				return;
			}

			if(!this.RunProcedure("i_import_cp2", "MPI20"))
			{
				this.FinishOnError();
				return;
			}

			// Reaching 100 here is within the progress bar's default 0–100 range; ShowAction
			// expects every value in that range.
			this.ShowAction("Odpojení mdb databáze...", 100);
			if(!this.RunProcedure("i_unbind", "MPI02"))
			{
				this.FinishOnError();
				return;
			}

			// On success the bar is reset and Konec and Soubor MDB are enabled again. Převést
			// stays disabled until a new file is chosen.
			progressBar1.Value = 0;
			lAkce.Text = "Import úspěšně dokončen.";
			btEnd.Enabled = true;
			btFile.Enabled = true;
		}

		/// <summary>
		/// Adds one line to the log: the local time from DateTime.Now, a space, the text and "\n".
		/// </summary>
		private void LogText(string text)
		{
			log.Append(DateTime.Now.ToString() + " " + text + "\n");
		}

		/// <summary>
		/// Sets the step caption and the progress bar value. A state outside the bar's range makes
		/// ProgressBar.Value throw.
		/// </summary>
		private void ShowAction(string text, int state)
		{
			lAkce.Text = text;
			progressBar1.Value = state;
			// The import holds the UI thread, so this lets the new caption and bar value repaint
			// before the next long step starts.
			Application.DoEvents();
		}

		/// <summary>
		/// Shows the whole log in a modal LogPreview window and only closes the form after the user
		/// dismisses it.
		/// </summary>
		private void FinishOnError()
		{
			LogPreview preview = new LogPreview(log.ToString());
			preview.ShowDialog();
			this.Close();
			base.Dispose();
		}

		/// <summary>
		/// Runs the named server procedure with no parameters. Any exception is logged with its
		/// message and source and turned into false, so callers only check the result.
		/// </summary>
		private bool RunProcedure(string name, string code)
		{
			LogText("Spuštění procedury " + code);
			try
			{
				Execution.Sql.Execute(name, new object[0]);
			}
			catch(Exception ex)
			{
				LogText(ex.Message + " " + ex.Source);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same as the parameterless overload, but passes fileName as the only parameter and also
		/// writes it to the log line.
		/// </summary>
		private bool RunProcedure(string name, string fileName, string code)
		{
			LogText("Spuštění procedury " + code + "; " + fileName);
			try
			{
				Execution.Sql.Execute(name, new object[] { fileName });
			}
			catch(Exception ex)
			{
				LogText(ex.Message + " " + ex.Source);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Passes an integer version as the only parameter and logs it after a "V" prefix. For
		/// example, version 1 with code MPI09 logs "Spuštění procedury MPI09; V1".
		/// </summary>
		private bool RunProcedure(string name, int version, string code)
		{
			LogText("Spuštění procedury " + code + "; V" + version.ToString());
			try
			{
				Execution.Sql.Execute(name, new object[] { version });
			}
			catch(Exception ex)
			{
				LogText(ex.Message + " " + ex.Source);
				return false;
			}
			return true;
		}

	}
}
