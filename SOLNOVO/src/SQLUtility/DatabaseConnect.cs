/*
 * A modal dialog collects SQL Server connection settings, checks them, and then either selects an
 * existing database or creates a new one. The test button copies the server and login fields into
 * the shared sqlConn and tests the connection. On success it refills the database list and unlocks
 * the action group. Radio, combo and text events call TestNextStep, which keeps OK enabled only
 * when the chosen option has a value. OK connects again for the chosen database, or runs CREATE
 * DATABASE against master, then sets _done and closes. ShowForm reads its result from the same
 * sqlConn, so a successful test has to come before OK.
 */
namespace SQLUtility
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public class DatabaseConnect : System.Windows.Forms.Form
{	
	private System.Windows.Forms.Panel panelHlavni;
	private System.Windows.Forms.Panel panelZahlavi;
	private System.Windows.Forms.Label labelSQLText;
	private System.Windows.Forms.Button cmdNapoveda;
	private System.Windows.Forms.Button cmdStorno;
	private System.Windows.Forms.Panel panelKrok01;
	private System.Windows.Forms.GroupBox groupAutentifikace;
	private System.Windows.Forms.Panel panelUserLogin;
	private System.Windows.Forms.Label labelUserName;
	private System.Windows.Forms.TextBox txtUserName;
	private System.Windows.Forms.Label labelUserPassword;
	private System.Windows.Forms.TextBox txtPassword;
	private System.Windows.Forms.RadioButton radioAutentifikaceSQL;
	private System.Windows.Forms.RadioButton radioAutentifikaceWin;
	private System.Windows.Forms.TextBox txtServer;
	private System.Windows.Forms.Label lblNazevServeru;
	private System.Windows.Forms.Button cmdDalsi;
	private System.Windows.Forms.GroupBox groupSQLAction;
	private System.Windows.Forms.Label labelDatabaze;
	private System.Windows.Forms.RadioButton radioPripojeniKDB;
	private System.Windows.Forms.Panel panelPripojeniKDB;
	private System.Windows.Forms.RadioButton radioVytvoreniDB;
	private System.Windows.Forms.ComboBox comboDatabaze;
	private System.Windows.Forms.Panel panelVytvoreniDB;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox txtNovaDatabaze;
	private System.Windows.Forms.Button cmdTestovatPripojeni;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	/// <summary>
	/// Shared connection settings: SestaveniPripojeni writes them, and cmdDalsi_Click and ShowForm
	/// read them afterwards.
	/// </summary>
	private UniSqlConnection sqlConn = new UniSqlConnection();
	/// <summary>
	/// Set only when OK finishes one of its paths; ShowForm returns real values only when this is
	/// true.
	/// </summary>
	private bool _done;


	public DatabaseConnect()
	{
		InitializeComponent();
	}
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if(disposing && components != null)
		{
			components.Dispose();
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
			this.panelHlavni = new System.Windows.Forms.Panel();
			this.panelZahlavi = new System.Windows.Forms.Panel();
			this.labelSQLText = new System.Windows.Forms.Label();
			this.cmdNapoveda = new System.Windows.Forms.Button();
			this.cmdStorno = new System.Windows.Forms.Button();
			this.panelKrok01 = new System.Windows.Forms.Panel();
			this.groupSQLAction = new System.Windows.Forms.GroupBox();
			this.radioVytvoreniDB = new System.Windows.Forms.RadioButton();
			this.panelVytvoreniDB = new System.Windows.Forms.Panel();
			this.txtNovaDatabaze = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.radioPripojeniKDB = new System.Windows.Forms.RadioButton();
			this.panelPripojeniKDB = new System.Windows.Forms.Panel();
			this.comboDatabaze = new System.Windows.Forms.ComboBox();
			this.labelDatabaze = new System.Windows.Forms.Label();
			this.groupAutentifikace = new System.Windows.Forms.GroupBox();
			this.cmdTestovatPripojeni = new System.Windows.Forms.Button();
			this.panelUserLogin = new System.Windows.Forms.Panel();
			this.labelUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.labelUserPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.radioAutentifikaceSQL = new System.Windows.Forms.RadioButton();
			this.radioAutentifikaceWin = new System.Windows.Forms.RadioButton();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.lblNazevServeru = new System.Windows.Forms.Label();
			this.cmdDalsi = new System.Windows.Forms.Button();
			this.panelHlavni.SuspendLayout();
			this.panelZahlavi.SuspendLayout();
			this.panelKrok01.SuspendLayout();
			this.groupSQLAction.SuspendLayout();
			this.panelVytvoreniDB.SuspendLayout();
			this.panelPripojeniKDB.SuspendLayout();
			this.groupAutentifikace.SuspendLayout();
			this.panelUserLogin.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHlavni
			// 
			this.panelHlavni.Controls.Add(this.panelZahlavi);
			this.panelHlavni.Controls.Add(this.cmdNapoveda);
			this.panelHlavni.Controls.Add(this.cmdStorno);
			this.panelHlavni.Controls.Add(this.panelKrok01);
			this.panelHlavni.Controls.Add(this.cmdDalsi);
			this.panelHlavni.Location = new System.Drawing.Point(-11, -5);
			this.panelHlavni.Name = "panelHlavni";
			this.panelHlavni.Size = new System.Drawing.Size(488, 413);
			this.panelHlavni.TabIndex = 0;
			// 
			// panelZahlavi
			// 
			this.panelZahlavi.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panelZahlavi.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelZahlavi.Controls.Add(this.labelSQLText);
			this.panelZahlavi.Location = new System.Drawing.Point(12, 5);
			this.panelZahlavi.Name = "panelZahlavi";
			this.panelZahlavi.Size = new System.Drawing.Size(476, 56);
			this.panelZahlavi.TabIndex = 9;
			// 
			// labelSQLText
			// 
			this.labelSQLText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labelSQLText.Location = new System.Drawing.Point(8, 15);
			this.labelSQLText.Name = "labelSQLText";
			this.labelSQLText.Size = new System.Drawing.Size(448, 24);
			this.labelSQLText.TabIndex = 0;
			this.labelSQLText.Text = "Připojení k databázovému serveru SQL";
			// 
			// cmdNapoveda
			// 
			this.cmdNapoveda.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdNapoveda.Location = new System.Drawing.Point(16, 386);
			this.cmdNapoveda.Name = "cmdNapoveda";
			this.cmdNapoveda.Size = new System.Drawing.Size(75, 23);
			this.cmdNapoveda.TabIndex = 13;
			this.cmdNapoveda.Text = "Nápověda";
			this.cmdNapoveda.Visible = false;
			// 
			// cmdStorno
			// 
			this.cmdStorno.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdStorno.Location = new System.Drawing.Point(408, 386);
			this.cmdStorno.Name = "cmdStorno";
			this.cmdStorno.Size = new System.Drawing.Size(75, 23);
			this.cmdStorno.TabIndex = 11;
			this.cmdStorno.Text = "Storno";
			this.cmdStorno.Click += new System.EventHandler(this.cmdStorno_Click);
			// 
			// panelKrok01
			// 
			this.panelKrok01.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panelKrok01.Controls.Add(this.groupSQLAction);
			this.panelKrok01.Controls.Add(this.groupAutentifikace);
			this.panelKrok01.Controls.Add(this.txtServer);
			this.panelKrok01.Controls.Add(this.lblNazevServeru);
			this.panelKrok01.Location = new System.Drawing.Point(12, 61);
			this.panelKrok01.Name = "panelKrok01";
			this.panelKrok01.Size = new System.Drawing.Size(476, 315);
			this.panelKrok01.TabIndex = 10;
			// 
			// groupSQLAction
			// 
			this.groupSQLAction.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupSQLAction.Controls.Add(this.radioVytvoreniDB);
			this.groupSQLAction.Controls.Add(this.panelVytvoreniDB);
			this.groupSQLAction.Controls.Add(this.radioPripojeniKDB);
			this.groupSQLAction.Controls.Add(this.panelPripojeniKDB);
			this.groupSQLAction.Enabled = false;
			this.groupSQLAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.groupSQLAction.Location = new System.Drawing.Point(8, 167);
			this.groupSQLAction.Name = "groupSQLAction";
			this.groupSQLAction.Size = new System.Drawing.Size(460, 145);
			this.groupSQLAction.TabIndex = 6;
			this.groupSQLAction.TabStop = false;
			this.groupSQLAction.Text = "Připojení databáze / Vytvoření databáze";
			// 
			// radioVytvoreniDB
			// 
			this.radioVytvoreniDB.Location = new System.Drawing.Point(16, 72);
			this.radioVytvoreniDB.Name = "radioVytvoreniDB";
			this.radioVytvoreniDB.Size = new System.Drawing.Size(176, 24);
			this.radioVytvoreniDB.TabIndex = 1;
			this.radioVytvoreniDB.Text = "Vytvoření nové databáze";
			this.radioVytvoreniDB.CheckedChanged += new System.EventHandler(this.radioVytvoreniDB_CheckedChanged);
			// 
			// panelVytvoreniDB
			// 
			this.panelVytvoreniDB.Controls.Add(this.txtNovaDatabaze);
			this.panelVytvoreniDB.Controls.Add(this.label1);
			this.panelVytvoreniDB.Enabled = false;
			this.panelVytvoreniDB.Location = new System.Drawing.Point(18, 88);
			this.panelVytvoreniDB.Name = "panelVytvoreniDB";
			this.panelVytvoreniDB.Size = new System.Drawing.Size(424, 40);
			this.panelVytvoreniDB.TabIndex = 7;
			// 
			// txtNovaDatabaze
			// 
			this.txtNovaDatabaze.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtNovaDatabaze.Location = new System.Drawing.Point(184, 9);
			this.txtNovaDatabaze.Name = "txtNovaDatabaze";
			this.txtNovaDatabaze.Size = new System.Drawing.Size(232, 20);
			this.txtNovaDatabaze.TabIndex = 9;
			this.txtNovaDatabaze.Text = "";
			this.txtNovaDatabaze.TextChanged += new System.EventHandler(this.txtNovaDatabaze_TextChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Název nové databáze:";
			// 
			// radioPripojeniKDB
			// 
			this.radioPripojeniKDB.Checked = true;
			this.radioPripojeniKDB.Location = new System.Drawing.Point(16, 24);
			this.radioPripojeniKDB.Name = "radioPripojeniKDB";
			this.radioPripojeniKDB.Size = new System.Drawing.Size(208, 24);
			this.radioPripojeniKDB.TabIndex = 0;
			this.radioPripojeniKDB.TabStop = true;
			this.radioPripojeniKDB.Text = "Připojení k existující databázi";
			this.radioPripojeniKDB.CheckedChanged += new System.EventHandler(this.radioPripojeniKDB_CheckedChanged);
			// 
			// panelPripojeniKDB
			// 
			this.panelPripojeniKDB.Controls.Add(this.comboDatabaze);
			this.panelPripojeniKDB.Controls.Add(this.labelDatabaze);
			this.panelPripojeniKDB.Location = new System.Drawing.Point(16, 40);
			this.panelPripojeniKDB.Name = "panelPripojeniKDB";
			this.panelPripojeniKDB.Size = new System.Drawing.Size(424, 40);
			this.panelPripojeniKDB.TabIndex = 6;
			// 
			// comboDatabaze
			// 
			this.comboDatabaze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDatabaze.Location = new System.Drawing.Point(188, 8);
			this.comboDatabaze.Name = "comboDatabaze";
			this.comboDatabaze.Size = new System.Drawing.Size(232, 21);
			this.comboDatabaze.TabIndex = 6;
			this.comboDatabaze.SelectedValueChanged += new System.EventHandler(this.comboDatabaze_SelectedValueChanged);
			// 
			// labelDatabaze
			// 
			this.labelDatabaze.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labelDatabaze.Location = new System.Drawing.Point(16, 8);
			this.labelDatabaze.Name = "labelDatabaze";
			this.labelDatabaze.Size = new System.Drawing.Size(120, 23);
			this.labelDatabaze.TabIndex = 5;
			this.labelDatabaze.Text = "Databáze:";
			// 
			// groupAutentifikace
			// 
			this.groupAutentifikace.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupAutentifikace.Controls.Add(this.cmdTestovatPripojeni);
			this.groupAutentifikace.Controls.Add(this.panelUserLogin);
			this.groupAutentifikace.Controls.Add(this.radioAutentifikaceSQL);
			this.groupAutentifikace.Controls.Add(this.radioAutentifikaceWin);
			this.groupAutentifikace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.groupAutentifikace.Location = new System.Drawing.Point(8, 34);
			this.groupAutentifikace.Name = "groupAutentifikace";
			this.groupAutentifikace.Size = new System.Drawing.Size(460, 127);
			this.groupAutentifikace.TabIndex = 5;
			this.groupAutentifikace.TabStop = false;
			this.groupAutentifikace.Text = "Typ autentifikace";
			// 
			// cmdTestovatPripojeni
			// 
			this.cmdTestovatPripojeni.Location = new System.Drawing.Point(265, 20);
			this.cmdTestovatPripojeni.Name = "cmdTestovatPripojeni";
			this.cmdTestovatPripojeni.Size = new System.Drawing.Size(168, 23);
			this.cmdTestovatPripojeni.TabIndex = 7;
			this.cmdTestovatPripojeni.Text = "Ověřit připojení";
			this.cmdTestovatPripojeni.Click += new System.EventHandler(this.cmdTestovatPripojeni_Click);
			// 
			// panelUserLogin
			// 
			this.panelUserLogin.Controls.Add(this.labelUserName);
			this.panelUserLogin.Controls.Add(this.txtUserName);
			this.panelUserLogin.Controls.Add(this.labelUserPassword);
			this.panelUserLogin.Controls.Add(this.txtPassword);
			this.panelUserLogin.Enabled = false;
			this.panelUserLogin.Location = new System.Drawing.Point(17, 59);
			this.panelUserLogin.Name = "panelUserLogin";
			this.panelUserLogin.Size = new System.Drawing.Size(424, 61);
			this.panelUserLogin.TabIndex = 6;
			// 
			// labelUserName
			// 
			this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labelUserName.Location = new System.Drawing.Point(16, 8);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(160, 23);
			this.labelUserName.TabIndex = 5;
			this.labelUserName.Text = "Uživatelské jméno:";
			// 
			// txtUserName
			// 
			this.txtUserName.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtUserName.Location = new System.Drawing.Point(184, 8);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(232, 20);
			this.txtUserName.TabIndex = 6;
			this.txtUserName.Text = "";
			// 
			// labelUserPassword
			// 
			this.labelUserPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labelUserPassword.Location = new System.Drawing.Point(16, 32);
			this.labelUserPassword.Name = "labelUserPassword";
			this.labelUserPassword.Size = new System.Drawing.Size(160, 23);
			this.labelUserPassword.TabIndex = 7;
			this.labelUserPassword.Text = "Heslo:";
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtPassword.Location = new System.Drawing.Point(184, 32);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(232, 20);
			this.txtPassword.TabIndex = 8;
			this.txtPassword.Text = "";
			// 
			// radioAutentifikaceSQL
			// 
			this.radioAutentifikaceSQL.Location = new System.Drawing.Point(16, 38);
			this.radioAutentifikaceSQL.Name = "radioAutentifikaceSQL";
			this.radioAutentifikaceSQL.Size = new System.Drawing.Size(192, 24);
			this.radioAutentifikaceSQL.TabIndex = 1;
			this.radioAutentifikaceSQL.Text = "SQL Server autentifikace";
			this.radioAutentifikaceSQL.CheckedChanged += new System.EventHandler(this.radioAutentifikaceSQL_CheckedChanged);
			// 
			// radioAutentifikaceWin
			// 
			this.radioAutentifikaceWin.Checked = true;
			this.radioAutentifikaceWin.Location = new System.Drawing.Point(16, 19);
			this.radioAutentifikaceWin.Name = "radioAutentifikaceWin";
			this.radioAutentifikaceWin.Size = new System.Drawing.Size(192, 24);
			this.radioAutentifikaceWin.TabIndex = 0;
			this.radioAutentifikaceWin.TabStop = true;
			this.radioAutentifikaceWin.Text = "Windows autentifikace";
			// 
			// txtServer
			// 
			this.txtServer.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtServer.Location = new System.Drawing.Point(94, 8);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(356, 20);
			this.txtServer.TabIndex = 4;
			this.txtServer.Text = "";
			// 
			// lblNazevServeru
			// 
			this.lblNazevServeru.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNazevServeru.Location = new System.Drawing.Point(9, 11);
			this.lblNazevServeru.Name = "lblNazevServeru";
			this.lblNazevServeru.Size = new System.Drawing.Size(104, 20);
			this.lblNazevServeru.TabIndex = 3;
			this.lblNazevServeru.Text = "Název serveru:";
			// 
			// cmdDalsi
			// 
			this.cmdDalsi.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdDalsi.Enabled = false;
			this.cmdDalsi.Location = new System.Drawing.Point(328, 386);
			this.cmdDalsi.Name = "cmdDalsi";
			this.cmdDalsi.Size = new System.Drawing.Size(75, 23);
			this.cmdDalsi.TabIndex = 12;
			this.cmdDalsi.Text = "OK";
			this.cmdDalsi.Click += new System.EventHandler(this.cmdDalsi_Click);
			// 
			// DatabaseConnect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(474, 407);
			this.ControlBox = false;
			this.Controls.Add(this.panelHlavni);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "DatabaseConnect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Připojení k SQL serveru";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DatabaseConnect_KeyUp);
			this.panelHlavni.ResumeLayout(false);
			this.panelZahlavi.ResumeLayout(false);
			this.panelKrok01.ResumeLayout(false);
			this.panelKrok01.PerformLayout();
			this.groupSQLAction.ResumeLayout(false);
			this.panelVytvoreniDB.ResumeLayout(false);
			this.panelVytvoreniDB.PerformLayout();
			this.panelPripojeniKDB.ResumeLayout(false);
			this.groupAutentifikace.ResumeLayout(false);
			this.panelUserLogin.ResumeLayout(false);
			this.panelUserLogin.PerformLayout();
			this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Key value 27 is Escape. KeyPreview is set in the designer, so the form receives the key even
	/// when a child control has focus.
	/// </summary>
	private void DatabaseConnect_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if(e.KeyValue.Equals(27))
		{
			this.Close();
		}
	}

	private void cmdStorno_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}

	/// <summary>
	/// Windows and SQL login are radios in the same group, so unchecking this one also raises the
	/// event. The login panel follows its state without a handler on the Windows radio.
	/// </summary>
	private void radioAutentifikaceSQL_CheckedChanged(object sender, System.EventArgs e)
	{
		if(this.radioAutentifikaceSQL.Checked)
		{
			this.panelUserLogin.Enabled = true;
		}
		else
		{
			this.panelUserLogin.Enabled = false;
		}
	}

	/// <summary>
	/// Checking one action radio unchecks the other, and both raise this event, so each handler
	/// only updates its own panel and then rechecks OK.
	/// </summary>
	private void radioPripojeniKDB_CheckedChanged(object sender, System.EventArgs e)
	{
		if (this.radioPripojeniKDB.Checked)
		{
			this.panelPripojeniKDB.Enabled = true;
		}
		else
		{
			this.panelPripojeniKDB.Enabled = false;
		}
		TestNextStep();
	}

	private void radioVytvoreniDB_CheckedChanged(object sender, System.EventArgs e)
	{
		if (this.radioVytvoreniDB.Checked)
		{
			this.panelVytvoreniDB.Enabled = true;
		}
		else
		{
			this.panelVytvoreniDB.Enabled = false;
		}
		TestNextStep();
	}

	/// <summary>
	/// Null asks for a plain test: no catalog, a success message and a fresh list of databases.
	/// </summary>
	private void cmdTestovatPripojeni_Click(object sender, System.EventArgs e)
	{
		SestaveniPripojeni(null);
	}

	/// <summary>
	/// Returns true only when TestSqlConnection succeeds. A null DBName refills the combo, and any
	/// other value keeps the list as it is. On success the action group is unlocked, and every
	/// false return unlocks the inputs again.
	/// </summary>
	private bool SestaveniPripojeni(string DBName)
	{
		string sHeslo = "";
		// Inputs stay locked while the test runs, so every return below has to unlock them again.
		this.groupAutentifikace.Enabled = false;
		this.txtServer.Enabled = false;
		// Trim makes a server name of only spaces count as missing.
		if(this.txtServer.Text.ToString().Trim().Equals(""))
		{
			System.Windows.Forms.MessageBox.Show("Nebyl zadán název nebo IP adresa SQL serveru!");
			this.groupAutentifikace.Enabled = true;
			this.txtServer.Enabled = true;
			return(false);
		}
			sqlConn.Server = this.txtServer.Text.ToString();
			// A null name means a plain test, which runs with no database and refills the list;
			// any other value, including "", becomes the catalog.
			if(DBName == null)	sqlConn.Database = "";
								else sqlConn.Database = DBName;
			sqlConn.TrustedConnection = this.radioAutentifikaceWin.Checked;
			// SQL authentication takes the user name and password from the login panel. With
			// Windows authentication they are not copied into sqlConn.
			if(this.radioAutentifikaceWin.Checked == false)
			{
				string sUserName = this.txtUserName.Text.ToString();
				sHeslo = this.txtPassword.Text.ToString();
				// SQL login needs both a user name and a password.
				if(sUserName == "" || sHeslo == "")
				{
					System.Windows.Forms.MessageBox.Show("Pro typ SQL autentifikace musí být vyplněno uživatelské jméno a heslo! ");
					this.groupAutentifikace.Enabled = true;
					this.txtServer.Enabled = true;
					return(false);
				}
				sqlConn.UserName = this.txtUserName.Text.ToString();
				sqlConn.Password = this.txtPassword.Text.ToString();
			}
			if(sqlConn.TestSqlConnection())
			{
				if(DBName == null)
				{
					System.Windows.Forms.MessageBox.Show("Test připojení proběhl úspěšně.");
					// Clearing before refilling stops repeated tests from adding the same names
					// twice.
					comboDatabaze.Items.Clear();
					foreach(String item in sqlConn.AccessibleDatabases())
					{
						comboDatabaze.Items.Add(item);
					}
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Při testu došlo k chybě:\r" + sqlConn.LastError);
				this.groupAutentifikace.Enabled = true;
				this.txtServer.Enabled = true;
				// A failed test locks the action group again, so OK cannot go on with settings
				// that did not connect.
				this.groupSQLAction.Enabled = false;
				return(false);
			}
			this.groupAutentifikace.Enabled = true;
			this.txtServer.Enabled = true;
			this.groupSQLAction.Enabled = true;
			return(true);
	}

	/// <summary>
	/// The existing-database path connects with the selected name and closes at once. The
	/// new-database path tests without a catalog, rejects a name already on the list, creates the
	/// database through master, then closes.
	/// </summary>
	private void cmdDalsi_Click(object sender, System.EventArgs e)
	{
		string connData = "";
		bool bEnd = false;

		if (!this.groupSQLAction.Enabled) return;

		// A child's Enabled reads false while its group is disabled, so this branch runs only
		// after a successful test.
		if (this.radioPripojeniKDB.Enabled && this.radioPripojeniKDB.Checked)
		{
			// The combo is a drop-down list, so its text is either a listed name or "" when
			// nothing is selected.
			if (this.comboDatabaze.Text != "")	
			{
				if (!SestaveniPripojeni(this.comboDatabaze.Text)) return;
				bEnd = true;
			}
			else 
			{
				System.Windows.Forms.MessageBox.Show("Nebyla vybrána žádná databáze!");
				return;
			}
		}
		
		// bEnd is set to false here so that, with this radio checked, the code goes on to the
		// create step below.
		if (this.radioVytvoreniDB.Enabled && this.radioVytvoreniDB.Checked)
		{
			// Runs with an empty database name, so the connection string below holds no target
			// database yet.
			if (!SestaveniPripojeni("")) return;
			bEnd = false;
		}

		// Taken after the last successful SestaveniPripojeni, so it reflects the login settings
		// that connected.
		connData = sqlConn.ConnectionString;

		if(bEnd)
		{
			this._done = true;
			this.Close();
			return;
		}

		//nová databáze
		for(int i=0; i < comboDatabaze.Items.Count; i++)
		{
			// Names are compared case-insensitively with the list from the last successful test.
			if(this.txtNovaDatabaze.Text.ToLower() == comboDatabaze.Items[i].ToString().ToLower())
			{
				System.Windows.Forms.MessageBox.Show("Databáze " + this.txtNovaDatabaze.Text + " je již na daném serveru vytvořena.");
				return;
			}	
		}

		System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection();
		// The create runs against master. If the string holds no "Initial Catalog=", the replace
		// leaves it unchanged.
		string sConnStr = connData.Replace("Initial Catalog=", "Initial Catalog=master");
		conn.ConnectionString = sConnStr;
		// Bracketing the name and doubling "]" keeps it one delimited identifier, so a name like
		// "a]b" becomes [a]]b].
		System.Data.SqlClient.SqlCommand SqlCmd = new System.Data.SqlClient.SqlCommand("create database [" + this.txtNovaDatabaze.Text.Replace("]", "]]") + "]",conn);
		// On failure the message is shown and the dialog stays open with _done unchanged. finally
		// disposes the command and closes the connection either way.
		try
		{
			conn.Open();
			SqlCmd.ExecuteNonQuery();
		}
		catch(Exception ex)
		{
			System.Windows.Forms.MessageBox.Show("Při vytváření databáze došlo k chybě:\r" + ex.Message);
			return;
		}
		finally
		{
			SqlCmd.Dispose();
			conn.Close();
		}

			connData = connData.Replace("Initial Catalog=", "Initial Catalog=" + this.txtNovaDatabaze.Text);
			// ShowForm builds its name from this, e.g. server "srv" and new name "Sales" give
			// "srv_Sales".
			sqlConn.Database = this.txtNovaDatabaze.Text;
			this._done = true;
			this.Close();
	}

	/// <summary>
	/// Enables OK only for the checked option with a non-blank entry. If neither option is checked,
	/// the state is left as it is.
	/// </summary>
	private void TestNextStep()
	{
		// With the existing-database radio checked, an empty combo text disables OK, for example
		// before any test has filled the list.
		if(this.radioPripojeniKDB.Checked)
		{
			if(this.comboDatabaze.Text != "")	this.cmdDalsi.Enabled = true;
			else this.cmdDalsi.Enabled = false;
		}
		
		if(this.radioVytvoreniDB.Checked)
		{
			// Trim keeps OK disabled for a name of only spaces. The duplicate check in
			// cmdDalsi_Click compares the untrimmed text.
			if(this.txtNovaDatabaze.Text.Trim() != "") this.cmdDalsi.Enabled = true;
			else this.cmdDalsi.Enabled = false;
		}
	}

	/// <summary>
	/// A new selection can turn OK on, since TestNextStep reads the combo text.
	/// </summary>
	private void comboDatabaze_SelectedValueChanged(object sender, System.EventArgs e)
	{
		TestNextStep();			
	}

	/// <summary>
	/// Each keystroke re-evaluates OK, so clearing the name disables it again.
	/// </summary>
	private void txtNovaDatabaze_TextChanged(object sender, System.EventArgs e)
	{
		TestNextStep();		
	}
	/// <summary>
	/// Returns {Server + "_" + Database, connection string}, e.g. "srv_Sales". If OK did not
	/// finish, both entries are empty.
	/// </summary>
	public string[] ShowForm()
	{
		// Blocks until the form calls Close, either from OK, Storno or Escape.
		this.ShowDialog();
		if(this._done)
		{
			//na výstupu je název pro konfigurační soubor a connection string
			string [] vypis = {sqlConn.Server + "_" + sqlConn.Database , sqlConn.ConnectionString};
			return vypis;
		}
		else
			return new string[]{string.Empty,string.Empty};
	}}
}
