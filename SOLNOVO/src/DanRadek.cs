/*
 * Edits one vehicle row of a road-tax form, either a row of the tax return (first constructor) or
 * a row of an advance-payment calculation for a firm, year and period (second constructor). On
 * load, a row id of 0 makes the form first create the row in the database and keep the returned
 * id. It then binds the controls through FormFiller, reads the row by id and year, and sets which
 * controls are shown from the year, vehicle kind, rate type and period. The "..." buttons open
 * DanVolby pickers whose XML list depends on the year. OK validates the inputs, rewrites the § 6
 * code into one form and saves the row. Storno removes a row that was created on opening and
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace SOLNOVO
{
	/// <summary>
	/// Dialog for one road-tax row; both constructors only store parameters, and all data work
	/// waits until the Load event.
	/// </summary>
	public class DanRadek : System.Windows.Forms.Form
	{
		private FlatControls.FlatTextBox hmotnost;
		private FlatControls.FlatTextBox pocetNaprav;
		private System.Windows.Forms.Label labelKg;
		private System.Windows.Forms.Label labelHmotnost;
		private System.Windows.Forms.Label labelNapravy;
		private FlatControls.FlatCheckBox fcheckPred1989;
		private System.Windows.Forms.Label labelCCM;
		private FlatControls.FlatTextBox ftxtObjemMotoru;
		private System.Windows.Forms.Label labelObjem;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown num4;
		private System.Windows.Forms.NumericUpDown num5;
		private System.Windows.Forms.NumericUpDown num2;
		private System.Windows.Forms.NumericUpDown num3;
		private System.Windows.Forms.NumericUpDown num1;
		private FlatControls.FlatRadioButton radioDenni;
		private FlatControls.FlatRadioButton radioRocni;
		private FlatControls.FlatTextBox d270;
		private System.Windows.Forms.Label label14;
		private FlatControls.FlatButton buttonStorno;
		private FlatControls.FlatButton buttonOK;
		private FlatControls.FlatComboBox comboLimity;

		/// <summary>
		/// Created in DanRadek_Load; the picker buttons and OK read and write control values
		/// through it, so they depend on Load having run.
		/// </summary>
		private FormFiller _filler;
		/// <summary>
		/// True when the row id passed in was 0; it makes Load create the row and makes Storno
		/// remove it again.
		/// </summary>
		private bool _insert;
		/// <summary>
		/// Selects advance-payment mode: it hides the row-type combo, chooses the add procedure and
		/// locks the periods other than _obdobi.
		/// </summary>
		private bool _zalohy;
		private FlatControls.FlatButton button205;
		private FlatControls.FlatButton button31;
		private FlatControls.FlatButton button12;
		private FlatControls.FlatTextBox osvobozeniPocet;
		private FlatControls.FlatTextBox osvobozeni;
		private FlatControls.FlatTextBox prominuti;
		private FlatControls.FlatButton button270;
		private FlatControls.FlatButton button6;
		private System.Windows.Forms.Label l3;
		private System.Windows.Forms.Label l1;
		private System.Windows.Forms.Label l2;
		private FlatControls.FlatTextBox sleva;
		private FlatControls.FlatTextBox snizeni6;
		private FlatControls.FlatComboBox comboDruh;
		private FlatControls.FlatTextBox spz;
		private FlatControls.FlatComboBox comboTR;
		private System.Windows.Forms.Label label10;
	
		private int _priznani;
		/// <summary>
		/// Holds 0 for a new row until Load replaces it with the id returned by the add procedure;
		/// it is the "id" parameter for Select and Update.
		/// </summary>
		private int _radek;
		/// <summary>
		/// A value of "R" hides the row-type label and combo on load.
		/// </summary>
		private string _ptyp;

		/// <summary>
		/// Window title; Load assigns it to Text, and CheckZalohy07/CheckZalohy08 append the period
		/// name to it.
		/// </summary>
		private string _formText;

		private int _firma;
		private int _rok;
		/// <summary>
		/// Period number; only 1 to 4 are handled by the CheckZalohy methods, and other values lock
		/// nothing per period.
		/// </summary>
		private int _obdobi;
		private FlatControls.FlatCheckBox checkArmada;
		private FlatControls.DateTimeSlicker datumRegistrace;
		private System.Windows.Forms.Label label11;
		private FlatControls.FlatCheckBox m3;
		private FlatControls.FlatCheckBox m2;
		private FlatControls.FlatCheckBox m1;
		private FlatControls.FlatCheckBox m12;
		private FlatControls.FlatCheckBox m11;
		private FlatControls.FlatCheckBox m10;
		private FlatControls.FlatCheckBox m9;
		private FlatControls.FlatCheckBox m8;
		private FlatControls.FlatCheckBox m7;
		private FlatControls.FlatCheckBox m6;
		private FlatControls.FlatCheckBox m5;
		private FlatControls.FlatCheckBox m4;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Return-row mode: priznani identifies the return that a new row is added to, and typ
		/// controls whether the row-type combo is shown.
		/// </summary>
		public DanRadek(int priznani, int radek, string typ, int rok)
		{
			_priznani = priznani;
			_radek = radek;
			if (_radek == 0) 
			{
				_insert = true;
			} 
			else 
			{
				_insert = false;
			}
			_ptyp = typ;
			_zalohy = false;
			_formText = "Řádek II. oddílu přiznání k silniční dani";
			_rok = rok;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Advance-payment mode: firma, rok and obdobi are passed to the add procedure when radek
		/// is 0.
		/// </summary>
		public DanRadek(int firma, int rok, int obdobi, int radek)
		{
			_priznani = 0;
			_radek = radek;
			if (_radek == 0) 
			{
				_insert = true;
			} 
			else 
			{
				_insert = false;
			}
			_ptyp = "";
			_zalohy = true;
			_formText = "Řádek výpočtu záloh na silniční daň za období ";
			_firma = firma;
			_rok = rok;
			_obdobi = obdobi;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DanRadek));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.datumRegistrace = new FlatControls.DateTimeSlicker();
			this.checkArmada = new FlatControls.FlatCheckBox();
			this.comboDruh = new FlatControls.FlatComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.spz = new FlatControls.FlatTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.hmotnost = new FlatControls.FlatTextBox();
			this.pocetNaprav = new FlatControls.FlatTextBox();
			this.labelKg = new System.Windows.Forms.Label();
			this.labelHmotnost = new System.Windows.Forms.Label();
			this.labelNapravy = new System.Windows.Forms.Label();
			this.fcheckPred1989 = new FlatControls.FlatCheckBox();
			this.labelCCM = new System.Windows.Forms.Label();
			this.ftxtObjemMotoru = new FlatControls.FlatTextBox();
			this.labelObjem = new System.Windows.Forms.Label();
			this.comboLimity = new FlatControls.FlatComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m12 = new FlatControls.FlatCheckBox();
			this.m11 = new FlatControls.FlatCheckBox();
			this.m10 = new FlatControls.FlatCheckBox();
			this.m9 = new FlatControls.FlatCheckBox();
			this.m8 = new FlatControls.FlatCheckBox();
			this.m7 = new FlatControls.FlatCheckBox();
			this.m6 = new FlatControls.FlatCheckBox();
			this.m5 = new FlatControls.FlatCheckBox();
			this.m4 = new FlatControls.FlatCheckBox();
			this.m3 = new FlatControls.FlatCheckBox();
			this.m2 = new FlatControls.FlatCheckBox();
			this.m1 = new FlatControls.FlatCheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.num4 = new System.Windows.Forms.NumericUpDown();
			this.num5 = new System.Windows.Forms.NumericUpDown();
			this.num2 = new System.Windows.Forms.NumericUpDown();
			this.num3 = new System.Windows.Forms.NumericUpDown();
			this.num1 = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.radioDenni = new FlatControls.FlatRadioButton();
			this.radioRocni = new FlatControls.FlatRadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.button205 = new FlatControls.FlatButton();
			this.button31 = new FlatControls.FlatButton();
			this.button12 = new FlatControls.FlatButton();
			this.osvobozeniPocet = new FlatControls.FlatTextBox();
			this.osvobozeni = new FlatControls.FlatTextBox();
			this.prominuti = new FlatControls.FlatTextBox();
			this.button270 = new FlatControls.FlatButton();
			this.button6 = new FlatControls.FlatButton();
			this.l3 = new System.Windows.Forms.Label();
			this.l1 = new System.Windows.Forms.Label();
			this.l2 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.sleva = new FlatControls.FlatTextBox();
			this.snizeni6 = new FlatControls.FlatTextBox();
			this.d270 = new FlatControls.FlatTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonStorno = new FlatControls.FlatButton();
			this.buttonOK = new FlatControls.FlatButton();
			this.comboTR = new FlatControls.FlatComboBox();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.num4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num1)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.datumRegistrace);
			this.groupBox2.Controls.Add(this.checkArmada);
			this.groupBox2.Controls.Add(this.comboDruh);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.spz);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.hmotnost);
			this.groupBox2.Controls.Add(this.pocetNaprav);
			this.groupBox2.Controls.Add(this.labelKg);
			this.groupBox2.Controls.Add(this.labelHmotnost);
			this.groupBox2.Controls.Add(this.labelNapravy);
			this.groupBox2.Controls.Add(this.fcheckPred1989);
			this.groupBox2.Controls.Add(this.labelCCM);
			this.groupBox2.Controls.Add(this.ftxtObjemMotoru);
			this.groupBox2.Controls.Add(this.labelObjem);
			this.groupBox2.Controls.Add(this.comboLimity);
			this.groupBox2.Controls.Add(this.label24);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(392, 250);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Vozidlo";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 170);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(178, 16);
			this.label11.TabIndex = 26;
			this.label11.Text = "Datum první registrace vozidla:";
			this.label11.Visible = false;
			// 
			// datumRegistrace
			// 
			this.datumRegistrace.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datumRegistrace.Location = new System.Drawing.Point(192, 170);
			this.datumRegistrace.Name = "datumRegistrace";
			this.datumRegistrace.ShowCheckBox = true;
			this.datumRegistrace.Size = new System.Drawing.Size(104, 20);
			this.datumRegistrace.TabIndex = 25;
			this.datumRegistrace.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			this.datumRegistrace.Visible = false;
			// 
			// checkArmada
			// 
			this.checkArmada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkArmada.Location = new System.Drawing.Point(6, 228);
			this.checkArmada.Name = "checkArmada";
			this.checkArmada.Size = new System.Drawing.Size(304, 16);
			this.checkArmada.TabIndex = 25;
			this.checkArmada.Text = "Vozidlo provozovala do 1.1.1998 Armáda ČR";
			this.checkArmada.Visible = false;
			// 
			// comboDruh
			// 
			this.comboDruh.AllowDrop = true;
			this.comboDruh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDruh.Location = new System.Drawing.Point(192, 72);
			this.comboDruh.Name = "comboDruh";
			this.comboDruh.Size = new System.Drawing.Size(184, 21);
			this.comboDruh.TabIndex = 3;
			this.comboDruh.SelectedIndexChanged += new System.EventHandler(this.comboDruh_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 48);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(178, 16);
			this.label14.TabIndex = 24;
			this.label14.Text = "Limity:";
			// 
			// spz
			// 
			this.spz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.spz.Location = new System.Drawing.Point(192, 24);
			this.spz.Name = "spz";
			this.spz.Size = new System.Drawing.Size(96, 20);
			this.spz.TabIndex = 1;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(104, 16);
			this.label13.TabIndex = 21;
			this.label13.Text = "Registrační značka:";
			// 
			// hmotnost
			// 
			this.hmotnost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.hmotnost.Location = new System.Drawing.Point(192, 144);
			this.hmotnost.Name = "hmotnost";
			this.hmotnost.Size = new System.Drawing.Size(56, 20);
			this.hmotnost.TabIndex = 6;
			this.hmotnost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numhandler_KeyDown);
			this.hmotnost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numhandler_KeyPress);
			// 
			// pocetNaprav
			// 
			this.pocetNaprav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pocetNaprav.Location = new System.Drawing.Point(192, 120);
			this.pocetNaprav.Name = "pocetNaprav";
			this.pocetNaprav.Size = new System.Drawing.Size(56, 20);
			this.pocetNaprav.TabIndex = 5;
			this.pocetNaprav.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numhandler_KeyDown);
			this.pocetNaprav.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numhandler_KeyPress);
			// 
			// labelKg
			// 
			this.labelKg.Location = new System.Drawing.Point(256, 144);
			this.labelKg.Name = "labelKg";
			this.labelKg.Size = new System.Drawing.Size(32, 16);
			this.labelKg.TabIndex = 18;
			this.labelKg.Text = "kg";
			// 
			// labelHmotnost
			// 
			this.labelHmotnost.Location = new System.Drawing.Point(8, 144);
			this.labelHmotnost.Name = "labelHmotnost";
			this.labelHmotnost.Size = new System.Drawing.Size(192, 32);
			this.labelHmotnost.TabIndex = 17;
			this.labelHmotnost.Text = "Největší povolená hmotnost vozidla:";
			// 
			// labelNapravy
			// 
			this.labelNapravy.Location = new System.Drawing.Point(8, 120);
			this.labelNapravy.Name = "labelNapravy";
			this.labelNapravy.Size = new System.Drawing.Size(82, 16);
			this.labelNapravy.TabIndex = 16;
			this.labelNapravy.Text = "Počet náprav:";
			// 
			// fcheckPred1989
			// 
			this.fcheckPred1989.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcheckPred1989.Location = new System.Drawing.Point(6, 206);
			this.fcheckPred1989.Name = "fcheckPred1989";
			this.fcheckPred1989.Size = new System.Drawing.Size(304, 16);
			this.fcheckPred1989.TabIndex = 15;
			this.fcheckPred1989.Text = "Vozidlo bylo v ČR registrováno před rokem 1989";
			this.fcheckPred1989.CheckedChanged += new System.EventHandler(this.fcheckPred1989_CheckedChanged);
			// 
			// labelCCM
			// 
			this.labelCCM.Location = new System.Drawing.Point(256, 96);
			this.labelCCM.Name = "labelCCM";
			this.labelCCM.Size = new System.Drawing.Size(48, 16);
			this.labelCCM.TabIndex = 14;
			this.labelCCM.Text = "ccm";
			// 
			// ftxtObjemMotoru
			// 
			this.ftxtObjemMotoru.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ftxtObjemMotoru.Location = new System.Drawing.Point(192, 96);
			this.ftxtObjemMotoru.Name = "ftxtObjemMotoru";
			this.ftxtObjemMotoru.Size = new System.Drawing.Size(56, 20);
			this.ftxtObjemMotoru.TabIndex = 4;
			this.ftxtObjemMotoru.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numhandler_KeyDown);
			this.ftxtObjemMotoru.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numhandler_KeyPress);
			// 
			// labelObjem
			// 
			this.labelObjem.Location = new System.Drawing.Point(8, 96);
			this.labelObjem.Name = "labelObjem";
			this.labelObjem.Size = new System.Drawing.Size(128, 16);
			this.labelObjem.TabIndex = 12;
			this.labelObjem.Text = "Zdvihový objem motoru:";
			// 
			// comboLimity
			// 
			this.comboLimity.AllowDrop = true;
			this.comboLimity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLimity.Location = new System.Drawing.Point(192, 48);
			this.comboLimity.Name = "comboLimity";
			this.comboLimity.Size = new System.Drawing.Size(184, 21);
			this.comboLimity.TabIndex = 2;
			this.comboLimity.SelectedIndexChanged += new System.EventHandler(this.comboLimity_SelectedIndexChanged);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 72);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(72, 16);
			this.label24.TabIndex = 8;
			this.label24.Text = "Druh vozidla:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m12);
			this.groupBox1.Controls.Add(this.m11);
			this.groupBox1.Controls.Add(this.m10);
			this.groupBox1.Controls.Add(this.m9);
			this.groupBox1.Controls.Add(this.m8);
			this.groupBox1.Controls.Add(this.m7);
			this.groupBox1.Controls.Add(this.m6);
			this.groupBox1.Controls.Add(this.m5);
			this.groupBox1.Controls.Add(this.m4);
			this.groupBox1.Controls.Add(this.m3);
			this.groupBox1.Controls.Add(this.m2);
			this.groupBox1.Controls.Add(this.m1);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.num4);
			this.groupBox1.Controls.Add(this.num5);
			this.groupBox1.Controls.Add(this.num2);
			this.groupBox1.Controls.Add(this.num3);
			this.groupBox1.Controls.Add(this.num1);
			this.groupBox1.Location = new System.Drawing.Point(8, 264);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(274, 208);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Počet měsíců (dní) daňové povinnosti (23):";
			// 
			// m12
			// 
			this.m12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m12.Location = new System.Drawing.Point(112, 147);
			this.m12.Name = "m12";
			this.m12.Size = new System.Drawing.Size(28, 24);
			this.m12.TabIndex = 38;
			this.m12.Text = "1";
			// 
			// m11
			// 
			this.m11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m11.Location = new System.Drawing.Point(145, 115);
			this.m11.Name = "m11";
			this.m11.Size = new System.Drawing.Size(29, 24);
			this.m11.TabIndex = 37;
			this.m11.Text = "2";
			// 
			// m10
			// 
			this.m10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m10.Location = new System.Drawing.Point(112, 115);
			this.m10.Name = "m10";
			this.m10.Size = new System.Drawing.Size(30, 24);
			this.m10.TabIndex = 36;
			this.m10.Text = "1";
			// 
			// m9
			// 
			this.m9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m9.Location = new System.Drawing.Point(177, 83);
			this.m9.Name = "m9";
			this.m9.Size = new System.Drawing.Size(28, 24);
			this.m9.TabIndex = 35;
			this.m9.Text = "3";
			// 
			// m8
			// 
			this.m8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m8.Location = new System.Drawing.Point(145, 83);
			this.m8.Name = "m8";
			this.m8.Size = new System.Drawing.Size(29, 24);
			this.m8.TabIndex = 34;
			this.m8.Text = "2";
			// 
			// m7
			// 
			this.m7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m7.Location = new System.Drawing.Point(112, 83);
			this.m7.Name = "m7";
			this.m7.Size = new System.Drawing.Size(30, 24);
			this.m7.TabIndex = 33;
			this.m7.Text = "1";
			// 
			// m6
			// 
			this.m6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m6.Location = new System.Drawing.Point(177, 52);
			this.m6.Name = "m6";
			this.m6.Size = new System.Drawing.Size(28, 24);
			this.m6.TabIndex = 32;
			this.m6.Text = "3";
			// 
			// m5
			// 
			this.m5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m5.Location = new System.Drawing.Point(145, 52);
			this.m5.Name = "m5";
			this.m5.Size = new System.Drawing.Size(29, 24);
			this.m5.TabIndex = 31;
			this.m5.Text = "2";
			// 
			// m4
			// 
			this.m4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m4.Location = new System.Drawing.Point(112, 52);
			this.m4.Name = "m4";
			this.m4.Size = new System.Drawing.Size(30, 24);
			this.m4.TabIndex = 30;
			this.m4.Text = "1";
			// 
			// m3
			// 
			this.m3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m3.Location = new System.Drawing.Point(177, 19);
			this.m3.Name = "m3";
			this.m3.Size = new System.Drawing.Size(28, 24);
			this.m3.TabIndex = 29;
			this.m3.Text = "3";
			// 
			// m2
			// 
			this.m2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m2.Location = new System.Drawing.Point(145, 19);
			this.m2.Name = "m2";
			this.m2.Size = new System.Drawing.Size(29, 24);
			this.m2.TabIndex = 28;
			this.m2.Text = "2";
			// 
			// m1
			// 
			this.m1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m1.Location = new System.Drawing.Point(112, 19);
			this.m1.Name = "m1";
			this.m1.Size = new System.Drawing.Size(30, 24);
			this.m1.TabIndex = 27;
			this.m1.Text = "1";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "V (prosinec):";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "IV (říjen - listopad):";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "III (červenec - září):";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "II (duben - červen):";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "I (leden - březen):";
			// 
			// num4
			// 
			this.num4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.num4.Location = new System.Drawing.Point(211, 118);
			this.num4.Name = "num4";
			this.num4.Size = new System.Drawing.Size(48, 20);
			this.num4.TabIndex = 10;
			// 
			// num5
			// 
			this.num5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.num5.Location = new System.Drawing.Point(211, 150);
			this.num5.Name = "num5";
			this.num5.Size = new System.Drawing.Size(48, 20);
			this.num5.TabIndex = 11;
			// 
			// num2
			// 
			this.num2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.num2.Location = new System.Drawing.Point(211, 52);
			this.num2.Name = "num2";
			this.num2.Size = new System.Drawing.Size(48, 20);
			this.num2.TabIndex = 8;
			// 
			// num3
			// 
			this.num3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.num3.Location = new System.Drawing.Point(211, 86);
			this.num3.Name = "num3";
			this.num3.Size = new System.Drawing.Size(48, 20);
			this.num3.TabIndex = 9;
			// 
			// num1
			// 
			this.num1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.num1.Location = new System.Drawing.Point(211, 20);
			this.num1.Name = "num1";
			this.num1.Size = new System.Drawing.Size(48, 20);
			this.num1.TabIndex = 7;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.radioDenni);
			this.groupBox3.Controls.Add(this.radioRocni);
			this.groupBox3.Location = new System.Drawing.Point(416, 48);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(280, 136);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Sazba daně:";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 80);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(224, 44);
			this.label10.TabIndex = 15;
			this.label10.Text = "Lze použít jen u soukromých vozidel zaměstnanců, je-li to pro poplatníka (zaměstna" +
				"vatele) výhodnější.";
			// 
			// radioDenni
			// 
			this.radioDenni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDenni.Location = new System.Drawing.Point(16, 48);
			this.radioDenni.Name = "radioDenni";
			this.radioDenni.Size = new System.Drawing.Size(144, 24);
			this.radioDenni.TabIndex = 14;
			this.radioDenni.Text = "Denní sazba daně";
			this.radioDenni.CheckedChanged += new System.EventHandler(this.radioDenni_CheckedChanged);
			// 
			// radioRocni
			// 
			this.radioRocni.Checked = true;
			this.radioRocni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioRocni.Location = new System.Drawing.Point(16, 24);
			this.radioRocni.Name = "radioRocni";
			this.radioRocni.Size = new System.Drawing.Size(136, 24);
			this.radioRocni.TabIndex = 13;
			this.radioRocni.TabStop = true;
			this.radioRocni.Text = "Roční sazba daně";
			this.radioRocni.CheckedChanged += new System.EventHandler(this.radioRocni_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.button205);
			this.groupBox4.Controls.Add(this.button31);
			this.groupBox4.Controls.Add(this.button12);
			this.groupBox4.Controls.Add(this.osvobozeniPocet);
			this.groupBox4.Controls.Add(this.osvobozeni);
			this.groupBox4.Controls.Add(this.prominuti);
			this.groupBox4.Controls.Add(this.button270);
			this.groupBox4.Controls.Add(this.button6);
			this.groupBox4.Controls.Add(this.l3);
			this.groupBox4.Controls.Add(this.l1);
			this.groupBox4.Controls.Add(this.l2);
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.sleva);
			this.groupBox4.Controls.Add(this.snizeni6);
			this.groupBox4.Controls.Add(this.d270);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Location = new System.Drawing.Point(288, 264);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(408, 208);
			this.groupBox4.TabIndex = 6;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Snížení/zvýšení, osvobození, sleva, prominutí daně";
			// 
			// button205
			// 
			this.button205.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button205.Location = new System.Drawing.Point(367, 176);
			this.button205.Name = "button205";
			this.button205.Size = new System.Drawing.Size(24, 20);
			this.button205.TabIndex = 21;
			this.button205.Text = "...";
			this.button205.Click += new System.EventHandler(this.button205_Click);
			// 
			// button31
			// 
			this.button31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button31.Location = new System.Drawing.Point(367, 88);
			this.button31.Name = "button31";
			this.button31.Size = new System.Drawing.Size(24, 20);
			this.button31.TabIndex = 20;
			this.button31.Text = "...";
			this.button31.Click += new System.EventHandler(this.button31_Click);
			// 
			// button12
			// 
			this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button12.Location = new System.Drawing.Point(367, 144);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(24, 20);
			this.button12.TabIndex = 19;
			this.button12.Text = "...";
			this.button12.Click += new System.EventHandler(this.button12_Click);
			// 
			// osvobozeniPocet
			// 
			this.osvobozeniPocet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.osvobozeniPocet.Location = new System.Drawing.Point(320, 112);
			this.osvobozeniPocet.MaxLength = 2;
			this.osvobozeniPocet.Name = "osvobozeniPocet";
			this.osvobozeniPocet.Size = new System.Drawing.Size(48, 20);
			this.osvobozeniPocet.TabIndex = 18;
			this.osvobozeniPocet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numhandler_KeyDown);
			this.osvobozeniPocet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numhandler_KeyPress);
			// 
			// osvobozeni
			// 
			this.osvobozeni.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.osvobozeni.Location = new System.Drawing.Point(320, 88);
			this.osvobozeni.MaxLength = 1;
			this.osvobozeni.Name = "osvobozeni";
			this.osvobozeni.Size = new System.Drawing.Size(48, 20);
			this.osvobozeni.TabIndex = 17;
			// 
			// prominuti
			// 
			this.prominuti.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.prominuti.Location = new System.Drawing.Point(320, 176);
			this.prominuti.MaxLength = 2;
			this.prominuti.Name = "prominuti";
			this.prominuti.Size = new System.Drawing.Size(48, 20);
			this.prominuti.TabIndex = 20;
			this.prominuti.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numhandler_KeyDown);
			this.prominuti.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numhandler_KeyPress);
			// 
			// button270
			// 
			this.button270.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button270.Location = new System.Drawing.Point(367, 24);
			this.button270.Name = "button270";
			this.button270.Size = new System.Drawing.Size(24, 20);
			this.button270.TabIndex = 15;
			this.button270.Text = "...";
			this.button270.Click += new System.EventHandler(this.button270_Click);
			// 
			// button6
			// 
			this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button6.Location = new System.Drawing.Point(367, 56);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(24, 20);
			this.button6.TabIndex = 14;
			this.button6.Text = "...";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// l3
			// 
			this.l3.Location = new System.Drawing.Point(8, 176);
			this.l3.Name = "l3";
			this.l3.Size = new System.Drawing.Size(320, 16);
			this.l3.TabIndex = 13;
			this.l3.Text = "Prominutá daň podle pokynů D-205, D-241; počet měsíců (30):";
			// 
			// l1
			// 
			this.l1.Location = new System.Drawing.Point(8, 144);
			this.l1.Name = "l1";
			this.l1.Size = new System.Drawing.Size(174, 16);
			this.l1.TabIndex = 12;
			this.l1.Text = "Sleva na dani dle § 12 v % (28):";
			// 
			// l2
			// 
			this.l2.Location = new System.Drawing.Point(8, 112);
			this.l2.Name = "l2";
			this.l2.Size = new System.Drawing.Size(232, 16);
			this.l2.TabIndex = 11;
			this.l2.Text = "Počet měsíců (dní) osvobození (26):";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 88);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(216, 16);
			this.label9.TabIndex = 10;
			this.label9.Text = "Osvobození § 3/1 dle písmene (25):";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 16);
			this.label7.TabIndex = 8;
			this.label7.Text = "Pokyn D-270 (16a):";
			// 
			// sleva
			// 
			this.sleva.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sleva.Location = new System.Drawing.Point(320, 144);
			this.sleva.MaxLength = 3;
			this.sleva.Name = "sleva";
			this.sleva.Size = new System.Drawing.Size(48, 20);
			this.sleva.TabIndex = 19;
			this.sleva.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numhandler_KeyDown);
			this.sleva.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numhandler_KeyPress);
			// 
			// snizeni6
			// 
			this.snizeni6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.snizeni6.Location = new System.Drawing.Point(320, 56);
			this.snizeni6.MaxLength = 3;
			this.snizeni6.Name = "snizeni6";
			this.snizeni6.Size = new System.Drawing.Size(48, 20);
			this.snizeni6.TabIndex = 16;
			// 
			// d270
			// 
			this.d270.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.d270.Location = new System.Drawing.Point(320, 24);
			this.d270.MaxLength = 4;
			this.d270.Name = "d270";
			this.d270.Size = new System.Drawing.Size(48, 20);
			this.d270.TabIndex = 15;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 56);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(304, 16);
			this.label8.TabIndex = 9;
			this.label8.Text = "Číslo odst. snížení resp. zvýšení roční sazby daně § 6 (21):";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(416, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.TabIndex = 8;
			this.label6.Text = "Typ řádku (32):";
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.Location = new System.Drawing.Point(624, 487);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.Size = new System.Drawing.Size(72, 24);
			this.buttonStorno.TabIndex = 22;
			this.buttonStorno.Text = "Storno";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(544, 487);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 21;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboTR
			// 
			this.comboTR.AllowDrop = true;
			this.comboTR.Location = new System.Drawing.Point(496, 16);
			this.comboTR.Name = "comboTR";
			this.comboTR.Size = new System.Drawing.Size(176, 21);
			this.comboTR.TabIndex = 0;
			// 
			// DanRadek
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(708, 523);
			this.Controls.Add(this.comboTR);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DanRadek";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Řádek II. oddílu přiznání k silniční dani";
			this.Load += new System.EventHandler(this.DanRadek_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.num4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num1)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonStorno_Click(object sender, System.EventArgs e)
		{
			// _radek already holds the id created in Load, so cancelling a new row does not leave
			// an empty record behind.
			if (_insert) 
			{
				Execution.Sql.Execute("danradek_delete", _radek);
			}
			this.Close();
			Dispose();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			CheckOnOk();
		}

		private void button270_Click(object sender, System.EventArgs e)
		{
			// The current code is passed to the picker, and an empty result is treated as no
			// choice, so the field keeps its value.
			DanVolby dv = new DanVolby("Pokyn D-270", "type.d270.xml", _filler.ControlValue("d270").ToString());
			string text = dv.ShowRows();
			if (text != string.Empty) 
			{
				_filler.ControlValue("d270", text, "textbox");
			}
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			// Zavedeni sporne v roce 2008, protooze se v nem zaroven snizuje dan zpet na 5800 a k nejakemu procentu zvyseni.
			if (_rok > 2007 && _rok < 2010) 
			{
				DanVolby dv = new DanVolby("Snížení sazby podle § 6 odstavce", "type.snizeni2008.xml", _filler.ControlValue("snizeni6").ToString());
				string text = dv.ShowRows();
				if (text != string.Empty) 
				{
					if (text.Equals("8")) 
					{
						// In this year range only paragraphs 5 and 6 are carried over; any other
						// current text becomes just "8".
						if (snizeni6.Text.IndexOf("5") != -1) 
						{
							snizeni6.Text = "5,8";
						}
						else if (snizeni6.Text.IndexOf("6") != -1) 
						{
							snizeni6.Text = "6,8";
						}
						else 
						{
							snizeni6.Text = "8";
						}
					} 
					else 
					{
						_filler.ControlValue("snizeni6", text, "textbox");
					}
				}
			} 
			else if (_rok >= 2010) 
			{
				DanVolby dv = new DanVolby("Snížení sazby podle § 6 odstavce", "type.snizeni2010.xml", _filler.ControlValue("snizeni6").ToString());
				string text = dv.ShowRows();
				if (text != string.Empty) 
				{
					if (text.Equals("8")) 
					{
						// IndexOf matches a digit anywhere, so "5,8" is found by the "5" test and
						// stays "5,8"; "10" contains none of 5, 6, 7 or 9, so it reaches its own
						// test and becomes "10,8".
						if (snizeni6.Text.IndexOf("5") != -1) 
						{
							snizeni6.Text = "5,8";
						}
						else if (snizeni6.Text.IndexOf("6") != -1) 
						{
							snizeni6.Text = "6,8";
						}
						else if (snizeni6.Text.IndexOf("7") != -1) 
						{
							snizeni6.Text = "7,8";
						}
						else if (snizeni6.Text.IndexOf("9") != -1) 
						{
							snizeni6.Text = "9,8";							
						}
						else if (snizeni6.Text.IndexOf("10") != -1) 
						{
							snizeni6.Text = "10,8";							
						}
						else 
						{
							snizeni6.Text = "8";
						}
					} 
					else 
					{
						_filler.ControlValue("snizeni6", text, "textbox");
					}
				}
			} 
			else 
			{
				DanVolby dv = new DanVolby("Snížení sazby podle § 6 odstavce", "type.snizeni.xml", _filler.ControlValue("snizeni6").ToString());
				string text = dv.ShowRows();
				if (text != string.Empty) 
				{
					if (text.Equals("8")) 
					{
						if (snizeni6.Text.IndexOf("5") != -1) 
						{
							snizeni6.Text = "5,8";
						}
						else if (snizeni6.Text.IndexOf("6") != -1) 
						{
							snizeni6.Text = "6,8";
						}
						else if (snizeni6.Text.IndexOf("7") != -1) 
						{
							snizeni6.Text = "7,8";
						}
						else 
						{
							snizeni6.Text = "8";
						}
					} 
					else 
					{
						_filler.ControlValue("snizeni6", text, "textbox");
					}
				}
			}
		}

		private void DanRadek_Load(object sender, System.EventArgs e)
		{
			// From 2008 on, emission limits and the D-205/D-241 waiver are hidden, and the
			// registration date and army checkbox are shown.
			if (_rok > 2007) 
			{
				this.label14.Visible = false;
				this.comboLimity.Visible = false;
				this.datumRegistrace.Visible = true;
				this.label11.Visible = true;
				this.checkArmada.Visible = true;
                this.l3.Visible = false;
                this.prominuti.Visible = false;
                this.button205.Visible = false;
				groupBox2.PerformLayout();
			}
			// The row-type combo is hidden for return type "R" and in advance mode.
			if (_ptyp.Equals("R") || _zalohy) 
			{
				label6.Visible = false;
				comboTR.Visible = false;
			}

			this.Text = _formText;
			
			_filler = new FormFiller(this, "form.danradek.xml");
			// The row has to exist before Select, because the filler loads and later updates it by
			// the id passed as "id".
			if (_insert) 
			{
				if (_zalohy)
				{
					// The add procedures return the new row id, and Convert.ToInt32 turns that
					// value into _radek.
					_radek = System.Convert.ToInt32(Execution.Sql.ExecToValue("zalohy_rowadd", _firma, _rok, _obdobi));
				}
				else 
				{
					_radek = System.Convert.ToInt32(Execution.Sql.ExecToValue("danradek_add", _priznani));
				}
			}
			_filler.Param("id", _radek);
			_filler.Param("rok", _rok);
			_filler.Select();
			// After 2008 D-270 is disabled and cleared after Select, so any loaded value is
			// replaced by empty text and OK will not reject it.
			if (_rok > 2008) 
			{
				button270.Enabled = false;
				d270.Enabled = false;
				d270.Text = "";
			}
			// Runs after Select so visibility follows the loaded vehicle kind, rate type and year
			// rather than the designer defaults.
			CheckAll();
		}

		private void button31_Click(object sender, System.EventArgs e)
		{
			// From 2010 a different list of exemption letters is offered; the chosen letter
			// replaces the field.
			if(_rok >= 2010)
			{
				DanVolby dv = new DanVolby("Osvobození podle § 3/1 dle písmene", "type.osvobozeni2010.xml", _filler.ControlValue("osvobozeni").ToString());
				string text = dv.ShowRows();
				if (text != string.Empty) 
				{
					_filler.ControlValue("osvobozeni", text, "textbox");
				}
			}
			else
			{
				DanVolby dv = new DanVolby("Osvobození podle § 3/1 dle písmene", "type.osvobozeni.xml", _filler.ControlValue("osvobozeni").ToString());
				string text = dv.ShowRows();
				if (text != string.Empty) 
				{
					_filler.ControlValue("osvobozeni", text, "textbox");
				}
			}
		}

		private void button12_Click(object sender, System.EventArgs e)
		{
			// From 2010 a different list of discount percentages is offered; OK still accepts only
			// 25, 50, 75, 90 or 100.
			if (_rok >= 2010)
			{
				DanVolby dv = new DanVolby("Sleva na dani dle § 12 v %", "type.sleva2010.xml", _filler.ControlValue("sleva").ToString());
				string text = dv.ShowRows();
				if (text != string.Empty) 
				{
					_filler.ControlValue("sleva", text, "textbox");
				}
			}
			else
			{
				DanVolby dv = new DanVolby("Sleva na dani dle § 12 v %", "type.sleva.xml", _filler.ControlValue("sleva").ToString());
				string text = dv.ShowRows();
				if (text != string.Empty) 
				{
					_filler.ControlValue("sleva", text, "textbox");
				}
			}
		}

		private void button205_Click(object sender, System.EventArgs e)
		{
			// Opens the waiver list with nothing preselected and ignores its result, so it only
			// displays the options.
			DanVolby dv = new DanVolby("Prominutí daně podle pokynů D-205, D-241", "type.prominuti.xml", "");
			dv.ShowRows();
		}

		public void CheckSD2008() 
		{
			// Od roku 2008 lze standardni danovy usek rozdelit na 12 mesicu.
			if (radioDenni.Checked || _rok < 2008) 
			{
				this.m1.Visible = false;
				this.m2.Visible = false;
				this.m3.Visible = false;
				this.m4.Visible = false;
				this.m5.Visible = false;
				this.m6.Visible = false;
				this.m7.Visible = false;
				this.m8.Visible = false;
				this.m9.Visible = false;
				this.m10.Visible = false;
				this.m11.Visible = false;
				this.m12.Visible = false;
				this.num1.ReadOnly = false;
				this.num2.ReadOnly = false;
				this.num3.ReadOnly = false;
				this.num4.ReadOnly = false;
				this.num5.ReadOnly = false;
				CheckZalohy07();
			}
			// Roccni sazba
			else 
			{
				this.m1.Visible = true;
				this.m2.Visible = true;
				this.m3.Visible = true;
				this.m4.Visible = true;
				this.m5.Visible = true;
				this.m6.Visible = true;
				this.m7.Visible = true;
				this.m8.Visible = true;
				this.m9.Visible = true;
				this.m10.Visible = true;
				this.m11.Visible = true;
				this.m12.Visible = true;
				this.num1.ReadOnly = true;
				this.num2.ReadOnly = true;
				this.num3.ReadOnly = true;
				this.num4.ReadOnly = true;
				this.num5.ReadOnly = true;
				CheckZalohy08();
			}
		}

		/// <summary>
		/// Advance mode only: num5 is always locked, and for periods 1–4 only the counter of that
		/// period stays editable, e.g. period 3 leaves num3.
		/// </summary>
		private void CheckZalohy07() 
		{
			if (_zalohy) 
			{
				num5.ReadOnly = true;
				switch (_obdobi) 
				{
					case 1:
						_formText += "I. (leden - březen)";
						num2.ReadOnly = true;
						num3.ReadOnly = true;
						num4.ReadOnly = true;
						break;
					case 2:
						_formText += "II. (duben - červen)";
						num1.ReadOnly = true;
						num3.ReadOnly = true;
						num4.ReadOnly = true;
						break;
					case 3:
						_formText += "III. (červenec - září)";
						num2.ReadOnly = true;
						num1.ReadOnly = true;
						num4.ReadOnly = true;
						break;
					case 4:
						_formText += "IV. (říjen - listopad)";
						num2.ReadOnly = true;
						num3.ReadOnly = true;
						num1.ReadOnly = true;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Advance mode only: m12 is always hidden, and only the month checkboxes of the current
		/// period stay visible, e.g. period 4 leaves m10 and m11.
		/// </summary>
		private void CheckZalohy08() 
		{
			if (_zalohy) 
			{
				m12.Visible = false;
				switch (_obdobi) 
				{
					case 1:
						_formText += "I. (leden - březen)";
						m4.Visible = false;
						m5.Visible = false;
						m6.Visible = false; 
						m7.Visible = false;
						m8.Visible = false;
						m9.Visible = false;
						m10.Visible = false;
						m11.Visible = false;
						break;
					case 2:
						_formText += "II. (duben - červen)";
						m1.Visible = false;
						m2.Visible = false;
						m3.Visible = false;
						m7.Visible = false;
						m8.Visible = false;
						m9.Visible = false;
						m10.Visible = false;
						m11.Visible = false;
						break;
					case 3:
						_formText += "III. (červenec - září)";
						m1.Visible = false;
						m2.Visible = false;
						m3.Visible = false;
						m4.Visible = false;
						m5.Visible = false;
						m6.Visible = false;
						m10.Visible = false;
						m11.Visible = false;
						m12.Visible = false;
						break;
					case 4:
						_formText += "IV. (říjen - listopad)";
						m1.Visible = false;
						m2.Visible = false;
						m3.Visible = false;
						m4.Visible = false;
						m5.Visible = false;
						m6.Visible = false;
						m7.Visible = false;
						m8.Visible = false;
						m9.Visible = false;
						break;
					default:
						break;
				}
			}
		}

		public void CheckDruh() 
		{
			// Kind "1" is described by engine volume; every other kind is described by axle count
			// and weight. The hidden fields are not cleared.
			if (comboDruh.SelectedValue.ToString().Equals("1")) 
			{
				labelNapravy.Visible = false;
				labelHmotnost.Visible = false;
				labelKg.Visible = false;
				hmotnost.Visible = false;
				pocetNaprav.Visible = false;
				labelObjem.Visible = true;
				labelCCM.Visible = true;
				ftxtObjemMotoru.Visible = true;
			} 
			else 
			{
				labelNapravy.Visible = true;
				labelHmotnost.Visible = true;
				labelKg.Visible = true;
				hmotnost.Visible = true;
				pocetNaprav.Visible = true;
				labelObjem.Visible = false;
				labelCCM.Visible = false;
				ftxtObjemMotoru.Visible = false;
			} 
			if (comboDruh.SelectedValue.ToString().Equals("3")) 
			{
				labelHmotnost.Text = "Součet největších povolených hmotností (zatížení) náprav:";
			} 
			else 
			{
				labelHmotnost.Text = "Největší povolená hmotnost vozidla:";
			}
			// Kind "7" with no exemption letter gets letter "f" and a count equal to the sum of
			// the five counters, capped at 12 for the annual rate or 365 for the daily rate; e.g.
			// 3+3+3+2+1 gives 12.
			if (comboDruh.SelectedValue.ToString().Equals("7") && osvobozeni.Text.Length == 0) 
			{
				osvobozeni.Text = "f";			
				decimal vsechny = num1.Value + num2.Value +num3.Value + num4.Value + num5.Value;
				if (radioRocni.Checked && vsechny > 12) 
				{
					vsechny = 12;
				}
				if (radioDenni.Checked && vsechny > 365) 
				{
					vsechny = 365;
				}
				osvobozeniPocet.Text = vsechny.ToString();
			}
			// Kind "8" defaults the § 6 code to "5", or to "5,8" when only the increase "8" was
			// set.
			if (comboDruh.SelectedValue.ToString().Equals("8")) 
			{
				if (snizeni6.Text == string.Empty) 
				{
					snizeni6.Text = "5";
				}
				if (snizeni6.Text.Equals("8")) 
				{
					snizeni6.Text = "5,8";
				}
			}
		}

		private void comboDruh_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckDruh();
		}

		private void radioRocni_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching the rate fires CheckedChanged on both radio buttons, so both handlers run
			// for one switch.
			CheckRocniDenni();
			CheckSD2008();
		}

		private void radioDenni_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckRocniDenni();
			CheckSD2008();
		}

		private void CheckRocniDenni() 
		{
			if (radioRocni.Checked) 
			{
				label10.Visible = false;
			} 
			else 
			{
				label10.Visible = true;
			}
		}

		/// <summary>
		/// Shared by Load; CheckSD2008 runs last, so its ReadOnly and visibility settings win.
		/// </summary>
		private void CheckAll() 
		{
			CheckRocniDenni();
			CheckDruh();
			CheckSD2008();
		}

		private void numhandler_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
			no = false;
			// KeyValues 48–57 are the top-row digits, 96–105 the keypad digits, and 8 is
			// Backspace; any other key sets the flag so the KeyPress that follows is swallowed.
			if ((e.KeyValue < 48 || e.KeyValue > 57) && (e.KeyValue < 96 || e.KeyValue > 105) && e.KeyValue != 8) 
			{
				no = true;
			}
		}

		/// <summary>
		/// Shared by every numeric box: KeyDown sets it and KeyPress of the same keystroke reads
		/// it.
		/// </summary>
		bool no;
		private void numhandler_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (no) 
			{
				e.Handled = true;
			}
		}

		private void fcheckPred1989_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ticking adds ",8" to a current paragraph 5, 6 or 7, otherwise sets "8"; unticking
			// strips it back, e.g. "6,8" becomes "6" and a lone "8" becomes "".
			if (fcheckPred1989.Checked) 
			{
				if (snizeni6.Text.IndexOf("5") != -1) 
				{
					snizeni6.Text = "5,8";
				}
				else if (snizeni6.Text.IndexOf("6") != -1) 
				{
					snizeni6.Text = "6,8";
				}
				else if (snizeni6.Text.IndexOf("7") != -1) 
				{
					snizeni6.Text = "7,8";
				}
				else 
				{
					snizeni6.Text = "8";
				}
			} 
			else 
			{
				if (snizeni6.Text.IndexOf("5") != -1) 
				{
					snizeni6.Text = "5";
				}
				else if (snizeni6.Text.IndexOf("6") != -1) 
				{
					snizeni6.Text = "6";
				}
				else if (snizeni6.Text.IndexOf("7") != -1) 
				{
					snizeni6.Text = "7";
				} 
				else 
				{
					snizeni6.Text = "";
				}
			}

		}

		/// <summary>
		/// Checks run in order and the first failure shows a message and returns, so the form stays
		/// open and nothing is saved.
		/// </summary>
		private void CheckOnOk() 
		{
			if (spz.Text.Length == 0) 
			{
				Message("Musíte vyplnit registrační značku.");
				return;
			}
			if (comboDruh.SelectedValue.ToString().Equals("1")) 
			{
				if (ftxtObjemMotoru.Text.Length == 0) 
				{
					Message("Musíte vyplnit zdvihový objem motoru.");
					return;
				}
			} 
			else 
			{
				if (pocetNaprav.Text.Length == 0) 
				{
					Message("Musíte vyplnit počet náprav.");
					return;
				}
				if (hmotnost.Text.Length == 0) 
				{
					Message("Musíte vyplnit hmotnost (zatížení) vozidla.");
					return;
				}
			}
			// Annual limits are months per period (3, 3, 3, 2, 1); daily limits are days (90, 91,
			// 92, 61, 31), which add up to 365.
			if (radioRocni.Checked) 
			{
				if (num1.Value > 3) 
				{
					Message("Počet měsíců daňové povinnosti I musíte zvolit v rozsahu 0 - 3 měsíce.");
					return;
				}
				if (num2.Value > 3) 
				{
					Message("Počet měsíců daňové povinnosti II musíte zvolit v rozsahu 0 - 3 měsíce.");
					return;
				}
				if (num3.Value > 3) 
				{
					Message("Počet měsíců daňové povinnosti III musíte zvolit v rozsahu 0 - 3 měsíce.");
					return;
				}
				if (num4.Value > 2) 
				{
					Message("Počet měsíců daňové povinnosti IV musíte zvolit v rozsahu 0 - 2 měsíce.");
					return;
				}
				if (num5.Value > 1) 
				{
					Message("Počet měsíců daňové povinnosti V musíte zvolit v rozsahu 0 - 1 měsíc.");
					return;
				}
			} 
			else 
			{
				if (num1.Value > 90) 
				{
					Message("Počet dnů daňové povinnosti I musíte zvolit v rozsahu 0 - 90 dnů.");
					return;
				}
				if (num2.Value > 91) 
				{
					Message("Počet dnů daňové povinnosti II musíte zvolit v rozsahu 0 - 91 dnů.");
					return;
				}
				if (num3.Value > 92) 
				{
					Message("Počet měsíců daňové povinnosti III musíte zvolit v rozsahu 0 - 92 dnů.");
					return;
				}
				if (num4.Value > 61) 
				{
					Message("Počet měsíců daňové povinnosti IV musíte zvolit v rozsahu 0 - 61 dnů.");
					return;
				}
				if (num5.Value > 31) 
				{
					Message("Počet měsíců daňové povinnosti V musíte zvolit v rozsahu 0 - 31 dnů.");
					return;
				}
				if (prominuti.Text.Length > 0) 
				{
					Message("U denní sazby nemůžete uplatnit prominutí daňe.");
					return;
				}
				if (d270.Text.Length > 0) 
				{
					Message("U denní sazby nemůžete uplatnit pokyn D-270.");
					return;
				}
			}
			if (d270.Text.Length > 0 && (!d270.Text.Equals("I") && !d270.Text.Equals("II/1") && !d270.Text.Equals("II/2"))) 
			{
				Message("Chybně vyplněný pokyn D-270. Zapište I nebo II/1 nebo II/2.");
				return;
			}
			if (d270.Text.Length > 0) 
			{
				// The weight test uses kilograms: 12000 is 12 t. The digit-only key filter is what
				// lets Convert.ToInt32 read the text.
				if (comboDruh.SelectedValue.ToString().Equals("1") ||
					hmotnost.Text.Length == 0 || 
					Convert.ToInt32(hmotnost.Text) < 12000) 
				{
					Message("Snížení sazby dle pokynu D-270 můžete uplatnit u vozidla, jehož nejvyšší povolená hmotnost je alespoň 12 tun.");
					return;
				}
			}
			bool p5 = false;
			bool p6 = false;
			bool p7 = false;
			bool p8 = false;
			bool p9 = false;
			bool p10 = false;
			// The flags are set by searching for digits, so "5,8" sets both p5 and p8; "10" is
			// searched as a whole string.
			if (snizeni6.Text.IndexOf("5") != -1) 
			{
				p5 = true;
			}
			if (snizeni6.Text.IndexOf("6") != -1) 
			{
				p6 = true;
			}
			if (snizeni6.Text.IndexOf("7") != -1) 
			{
				p7 = true;
			}
			if (snizeni6.Text.IndexOf("8") != -1) 
			{
				p8 = true;
			}
			if (snizeni6.Text.IndexOf("9") != -1) 
			{
				p9 = true;
			}
			if (snizeni6.Text.IndexOf("10") != -1) 
			{
				p10 = true;
			}
			if ((p5 && p6) || (p5 && p7) || (p6 && p7)) 
			{
				Message("Nelze kombinovat snížení sazby dle odstavce 5, 6 nebo 7.");
				return;
			}
			if (p5 && !comboDruh.SelectedValue.ToString().Equals("8")) 
			{
				Message("Snížení sazby dle odstavce 5 lze uplatnit jen u vozidel určených pro práce výrobní povahy v rostlinné výrobě.");
				return;
			}

			// Kontroly na fazi se rusi od roku 2008
			if (_rok < 2008) 
			{
				if ((p6||p7) && comboDruh.SelectedValue.ToString().Equals("1")) 
				{
					Message("Snížení sazby dle odstavce 6 nebo 7 nelze uplatnit u osobních automobilů.");
					return;
				}
				if (p6 && !comboLimity.SelectedValue.ToString().Equals("1")) 
				{
					Message("Snížení sazby dle odstavce 6 můžete uplatnit pouze u vozidel splňujících limit Euro2.");
					return;
				}
				if (p7 && !(comboLimity.SelectedValue.ToString().Equals("2") || comboLimity.SelectedValue.ToString().Equals("4"))) 
				{
					Message("Snížení sazby dle odstavce 7 můžete uplatnit pouze u vozidel splňujících limit Euro3 a vyšší.");
					return;
				}
			}
			if (p8 && !fcheckPred1989.Checked) 
			{
				Message("Zvýšení sazby dle odstavce 8 se uplatňuje pouze u vozidel registrovaných před rokem 1989.");
				return;
			}
			// This rewrites the text to its normal form: the single paragraph from 5, 6, 7, 9 or 10,
			// followed by ",8" when the increase applies.
			if (p9) 
			{
				snizeni6.Text = "9";
			}
			if (p10) 
			{
				snizeni6.Text = "10";
			}
			// These assignments run in order, so 5, 6 or 7 overwrite 9 or 10; the text is
			// rewritten before the later checks, so a failure below still leaves the rewritten
			// text in the box.
			if (p5) 
			{
				snizeni6.Text = "5";
			}
			if (p6) 
			{
				snizeni6.Text = "6";
			}
			if (p7) 
			{
				snizeni6.Text = "7";
			}
			if (p8) 
			{
				if (p5 | p6 | p7 | p9 | p10) 
				{
					snizeni6.Text += ",8";
				} 
				else 
				{
					snizeni6.Text = "8";
				}
			}
			if (sleva.Text.Length > 0 && (!sleva.Text.Equals("25") && !sleva.Text.Equals("50") && !sleva.Text.Equals("75") && !sleva.Text.Equals("90") && !sleva.Text.Equals("100"))) 
			{
				Message("Sleva na dani dle § 12 může být 25, 50, 75, 90 nebo 100%.");
				return;
			}
			// An exemption letter without a count, or a count without a letter, is cleared instead
			// of rejected.
			if (osvobozeni.Text.Length > 0 && osvobozeniPocet.Text.Length == 0) 
			{
				osvobozeni.Text = "";
			}
			if (osvobozeniPocet.Text.Length > 0 && osvobozeni.Text.Length == 0) 
			{
				osvobozeniPocet.Text = "";
			}
			if (radioRocni.Checked && osvobozeniPocet.Text.Length > 0 && Convert.ToInt32(osvobozeniPocet.Text) > 12) 
			{
				Message("Počet měsíců osvobození nemůže být vyšší než 12.");
				return;
			}
			if (radioDenni.Checked && osvobozeniPocet.Text.Length > 0 && Convert.ToInt32(osvobozeniPocet.Text) > 365) 
			{
				Message("Počet dnů osvobození nemůže být vyšší než 365.");
				return;
			}
			if (osvobozeni.Text.Length > 0 && !(osvobozeni.Text.Equals("a") || osvobozeni.Text.Equals("b") || osvobozeni.Text.Equals("c") || osvobozeni.Text.Equals("d") || osvobozeni.Text.Equals("e") || osvobozeni.Text.Equals("f"))) 
			{
				Message("Osvobození může být jen podle písmen a, b, c, d, e nebo f.");
				return;
			}

			// Writes the controls back to the row loaded in Load, then closes the form.
			_filler.Update("radek");
			this.Close();
			Dispose();
		}

		private void Message(string msg) 
		{
			MessageBox.Show(msg, "Upozornění");
		}

		private void comboLimity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Before 2008 only, for kinds other than "1": limit "1" prefills paragraph 6, limits
			// "2" and "4" prefill 7, and a lone "8" gains the same paragraph, e.g. "7,8".
			if (_rok < 2008) 
			{
				if (comboLimity.SelectedValue.ToString().Equals("1") && !comboDruh.SelectedValue.ToString().Equals("1")) 
				{
					if (snizeni6.Text == string.Empty) 
					{
						snizeni6.Text = "6";
					}
					if (snizeni6.Text.Equals("8")) 
					{
						snizeni6.Text = "6,8";
					}
				}
				if (comboLimity.SelectedValue.ToString().Equals("2") && !comboDruh.SelectedValue.ToString().Equals("1")) 
				{
					if (snizeni6.Text == string.Empty) 
					{
						snizeni6.Text = "7";
					}
					if (snizeni6.Text.Equals("8")) 
					{
						snizeni6.Text = "7,8";
					}
				}
				if (comboLimity.SelectedValue.ToString().Equals("4") && !comboDruh.SelectedValue.ToString().Equals("1")) 
				{
					if (snizeni6.Text == string.Empty) 
					{
						snizeni6.Text = "7";
					}
					if (snizeni6.Text.Equals("8")) 
					{
						snizeni6.Text = "7,8";
					}
				}
			}
		}
	}
}
