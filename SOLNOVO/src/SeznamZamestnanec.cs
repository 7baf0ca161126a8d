/*
 * Edits one employee record in a modal dialog with three tabs: general and company data, forbidden
 * periods (weekday check boxes plus a grid), and a GPS Dallas key. On Load, a FormFiller is built
 * for the form, given the id and firma values from the constructor, and handed a DataGridWrapper
 * for the forbidden-periods grid before Select is called. OK calls Update with "kontakt" and
 * closes. Storno closes without that call. The Delete key clears the selection in the title and
 * division combo boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SOLNOVO
{
	public class SeznamZamestnanec : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabObecne;
		private FlatControls.FlatTextBox ftxtPrijmeni;
		private System.Windows.Forms.Label label2;
		private FlatControls.FlatTextBox ftxtJmeno;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tabZakazanaObdobi;
		private System.Windows.Forms.GroupBox groupBydliste;
		private FlatControls.FlatTextBox ftxtAdresa1;
		private System.Windows.Forms.Label label4;
		private FlatControls.FlatTextBox ftxtAdresa2;
		private FlatControls.FlatTextBox ftxtAdresa3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupFirma;
		private FlatControls.FlatTextBox flatTextBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private FlatControls.FlatCheckBox fcheckRidic;
		private FlatControls.DateTimeSlicker dtpUkonceniPracPom;
		private System.Windows.Forms.Label label10;
		private FlatControls.DateTimeSlicker dtpPrijetiDoPracPom;
		private System.Windows.Forms.Label label9;
		private FlatControls.FlatCheckBox fcheckPodnikatel;
		private System.Windows.Forms.Label label11;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set only by the two-argument constructor; with the parameterless one both stay 0, and
		/// Load still passes them to the filler as "id" and "firma".
		/// </summary>
		private int _id;
		private int _firma;
		private FlatControls.FlatComboBox titul;
		private FlatControls.FlatButton fcmdStorno;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatCheckBox checkPodnikatel;
		private System.Windows.Forms.GroupBox groupBox1;
		private FlatControls.FlatComboBox comboDivize;
		private SG2005.Grid gridZakazy;
		private FlatControls.FlatCheckBox chNe;
		private FlatControls.FlatCheckBox chSo;
		private FlatControls.FlatCheckBox chPa;
		private FlatControls.FlatCheckBox chCt;
		private FlatControls.FlatCheckBox chSt;
		private FlatControls.FlatCheckBox chUt;
		private FlatControls.FlatCheckBox chPo;
		/// <summary>
		/// Created in Load, so the OK handler depends on Load having run first.
		/// </summary>
		private FormFiller _filler;
		private FlatControls.DateTimeSlicker uzaverka;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TabPage tabDalsi;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label14;
		private FlatControls.FlatTextBox dallas;
		
		/// <summary>
		/// Binds gridZakazy to its grid definition file and to four named procedures for reading,
		/// updating, inserting and deleting rows.
		/// </summary>
		private DataGridWrapper wrapperZakazy;

		/// <summary>
		/// Needed for designer support; id and firma stay 0.
		/// </summary>
		public SeznamZamestnanec()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Both values must be set here because Load reads them as soon as the form is shown.
		/// </summary>
		public SeznamZamestnanec( int id, int firma )
		{
			InitializeComponent();
			this._id = id;
			this._firma = firma;
		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamZamestnanec));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabObecne = new System.Windows.Forms.TabPage();
			this.label13 = new System.Windows.Forms.Label();
			this.uzaverka = new FlatControls.DateTimeSlicker();
			this.groupBydliste = new System.Windows.Forms.GroupBox();
			this.ftxtAdresa1 = new FlatControls.FlatTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ftxtAdresa2 = new FlatControls.FlatTextBox();
			this.ftxtAdresa3 = new FlatControls.FlatTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.titul = new FlatControls.FlatComboBox();
			this.ftxtJmeno = new FlatControls.FlatTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ftxtPrijmeni = new FlatControls.FlatTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupFirma = new System.Windows.Forms.GroupBox();
			this.comboDivize = new FlatControls.FlatComboBox();
			this.checkPodnikatel = new FlatControls.FlatCheckBox();
			this.dtpUkonceniPracPom = new FlatControls.DateTimeSlicker();
			this.label10 = new System.Windows.Forms.Label();
			this.dtpPrijetiDoPracPom = new FlatControls.DateTimeSlicker();
			this.label9 = new System.Windows.Forms.Label();
			this.fcheckRidic = new FlatControls.FlatCheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.flatTextBox1 = new FlatControls.FlatTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tabZakazanaObdobi = new System.Windows.Forms.TabPage();
			this.gridZakazy = new SG2005.Grid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chNe = new FlatControls.FlatCheckBox();
			this.chSo = new FlatControls.FlatCheckBox();
			this.chPa = new FlatControls.FlatCheckBox();
			this.chCt = new FlatControls.FlatCheckBox();
			this.chSt = new FlatControls.FlatCheckBox();
			this.chUt = new FlatControls.FlatCheckBox();
			this.chPo = new FlatControls.FlatCheckBox();
			this.tabDalsi = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.fcheckPodnikatel = new FlatControls.FlatCheckBox();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.fcmdOK = new FlatControls.FlatButton();
			this.dallas = new FlatControls.FlatTextBox();
			this.tabControl1.SuspendLayout();
			this.tabObecne.SuspendLayout();
			this.groupBydliste.SuspendLayout();
			this.groupFirma.SuspendLayout();
			this.tabZakazanaObdobi.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabDalsi.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabObecne);
			this.tabControl1.Controls.Add(this.tabZakazanaObdobi);
			this.tabControl1.Controls.Add(this.tabDalsi);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(528, 272);
			this.tabControl1.TabIndex = 0;
			// 
			// tabObecne
			// 
			this.tabObecne.Controls.Add(this.label13);
			this.tabObecne.Controls.Add(this.uzaverka);
			this.tabObecne.Controls.Add(this.groupBydliste);
			this.tabObecne.Controls.Add(this.label3);
			this.tabObecne.Controls.Add(this.titul);
			this.tabObecne.Controls.Add(this.ftxtJmeno);
			this.tabObecne.Controls.Add(this.label1);
			this.tabObecne.Controls.Add(this.ftxtPrijmeni);
			this.tabObecne.Controls.Add(this.label2);
			this.tabObecne.Controls.Add(this.groupFirma);
			this.tabObecne.Location = new System.Drawing.Point(4, 22);
			this.tabObecne.Name = "tabObecne";
			this.tabObecne.Size = new System.Drawing.Size(520, 246);
			this.tabObecne.TabIndex = 0;
			this.tabObecne.Text = "Základní údaje";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 211);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 16);
			this.label13.TabIndex = 24;
			this.label13.Text = "Uzávěrka:";
			// 
			// uzaverka
			// 
			this.uzaverka.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.uzaverka.Location = new System.Drawing.Point(72, 208);
			this.uzaverka.Name = "uzaverka";
			this.uzaverka.ShowCheckBox = true;
			this.uzaverka.Size = new System.Drawing.Size(104, 20);
			this.uzaverka.TabIndex = 23;
			this.uzaverka.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// groupBydliste
			// 
			this.groupBydliste.Controls.Add(this.ftxtAdresa1);
			this.groupBydliste.Controls.Add(this.label4);
			this.groupBydliste.Controls.Add(this.ftxtAdresa2);
			this.groupBydliste.Controls.Add(this.ftxtAdresa3);
			this.groupBydliste.Controls.Add(this.label8);
			this.groupBydliste.Location = new System.Drawing.Point(8, 48);
			this.groupBydliste.Name = "groupBydliste";
			this.groupBydliste.Size = new System.Drawing.Size(248, 107);
			this.groupBydliste.TabIndex = 16;
			this.groupBydliste.TabStop = false;
			this.groupBydliste.Text = "Bydliště";
			// 
			// ftxtAdresa1
			// 
			this.ftxtAdresa1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ftxtAdresa1.Location = new System.Drawing.Point(8, 32);
			this.ftxtAdresa1.Name = "ftxtAdresa1";
			this.ftxtAdresa1.Size = new System.Drawing.Size(232, 20);
			this.ftxtAdresa1.TabIndex = 10;
			this.ftxtAdresa1.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Adresa :";
			// 
			// ftxtAdresa2
			// 
			this.ftxtAdresa2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ftxtAdresa2.Location = new System.Drawing.Point(8, 56);
			this.ftxtAdresa2.Name = "ftxtAdresa2";
			this.ftxtAdresa2.Size = new System.Drawing.Size(232, 20);
			this.ftxtAdresa2.TabIndex = 10;
			this.ftxtAdresa2.Text = "";
			// 
			// ftxtAdresa3
			// 
			this.ftxtAdresa3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ftxtAdresa3.Location = new System.Drawing.Point(8, 80);
			this.ftxtAdresa3.Name = "ftxtAdresa3";
			this.ftxtAdresa3.Size = new System.Drawing.Size(80, 20);
			this.ftxtAdresa3.TabIndex = 10;
			this.ftxtAdresa3.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(136, 192);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(8, 16);
			this.label8.TabIndex = 9;
			this.label8.Text = ":";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(408, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "Titul :";
			// 
			// titul
			// 
			this.titul.AllowDrop = true;
			this.titul.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.titul.Location = new System.Drawing.Point(409, 24);
			this.titul.Name = "titul";
			this.titul.Size = new System.Drawing.Size(95, 21);
			this.titul.TabIndex = 17;
			this.titul.KeyDown += new System.Windows.Forms.KeyEventHandler(this.titul_KeyDown);
			// 
			// ftxtJmeno
			// 
			this.ftxtJmeno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ftxtJmeno.Location = new System.Drawing.Point(216, 24);
			this.ftxtJmeno.Name = "ftxtJmeno";
			this.ftxtJmeno.Size = new System.Drawing.Size(184, 20);
			this.ftxtJmeno.TabIndex = 12;
			this.ftxtJmeno.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(216, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 11;
			this.label1.Text = "Jméno :";
			// 
			// ftxtPrijmeni
			// 
			this.ftxtPrijmeni.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ftxtPrijmeni.Location = new System.Drawing.Point(8, 24);
			this.ftxtPrijmeni.Name = "ftxtPrijmeni";
			this.ftxtPrijmeni.Size = new System.Drawing.Size(200, 20);
			this.ftxtPrijmeni.TabIndex = 10;
			this.ftxtPrijmeni.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Příjmení :";
			// 
			// groupFirma
			// 
			this.groupFirma.Controls.Add(this.comboDivize);
			this.groupFirma.Controls.Add(this.checkPodnikatel);
			this.groupFirma.Controls.Add(this.dtpUkonceniPracPom);
			this.groupFirma.Controls.Add(this.label10);
			this.groupFirma.Controls.Add(this.dtpPrijetiDoPracPom);
			this.groupFirma.Controls.Add(this.label9);
			this.groupFirma.Controls.Add(this.fcheckRidic);
			this.groupFirma.Controls.Add(this.label7);
			this.groupFirma.Controls.Add(this.flatTextBox1);
			this.groupFirma.Controls.Add(this.label5);
			this.groupFirma.Controls.Add(this.label6);
			this.groupFirma.Location = new System.Drawing.Point(264, 48);
			this.groupFirma.Name = "groupFirma";
			this.groupFirma.Size = new System.Drawing.Size(248, 192);
			this.groupFirma.TabIndex = 17;
			this.groupFirma.TabStop = false;
			this.groupFirma.Text = "Firma";
			// 
			// comboDivize
			// 
			this.comboDivize.AllowDrop = true;
			this.comboDivize.Location = new System.Drawing.Point(8, 72);
			this.comboDivize.Name = "comboDivize";
			this.comboDivize.Size = new System.Drawing.Size(232, 21);
			this.comboDivize.TabIndex = 26;
			this.comboDivize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboDivize_KeyDown);
			// 
			// checkPodnikatel
			// 
			this.checkPodnikatel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkPodnikatel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkPodnikatel.Location = new System.Drawing.Point(10, 120);
			this.checkPodnikatel.Name = "checkPodnikatel";
			this.checkPodnikatel.Size = new System.Drawing.Size(224, 16);
			this.checkPodnikatel.TabIndex = 25;
			this.checkPodnikatel.Text = "Podnikatel (fyzická osoba - majitel firmy)";
			// 
			// dtpUkonceniPracPom
			// 
			this.dtpUkonceniPracPom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpUkonceniPracPom.Location = new System.Drawing.Point(128, 160);
			this.dtpUkonceniPracPom.Name = "dtpUkonceniPracPom";
			this.dtpUkonceniPracPom.ShowCheckBox = true;
			this.dtpUkonceniPracPom.Size = new System.Drawing.Size(104, 20);
			this.dtpUkonceniPracPom.TabIndex = 24;
			this.dtpUkonceniPracPom.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(128, 144);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(106, 16);
			this.label10.TabIndex = 23;
			this.label10.Text = "Ukončení prac.pom. :";
			// 
			// dtpPrijetiDoPracPom
			// 
			this.dtpPrijetiDoPracPom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpPrijetiDoPracPom.Location = new System.Drawing.Point(8, 160);
			this.dtpPrijetiDoPracPom.Name = "dtpPrijetiDoPracPom";
			this.dtpPrijetiDoPracPom.ShowCheckBox = true;
			this.dtpPrijetiDoPracPom.Size = new System.Drawing.Size(104, 20);
			this.dtpPrijetiDoPracPom.TabIndex = 22;
			this.dtpPrijetiDoPracPom.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 144);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(103, 16);
			this.label9.TabIndex = 21;
			this.label9.Text = "Přijetí do prac pom. :";
			// 
			// fcheckRidic
			// 
			this.fcheckRidic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcheckRidic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.fcheckRidic.Location = new System.Drawing.Point(10, 96);
			this.fcheckRidic.Name = "fcheckRidic";
			this.fcheckRidic.Size = new System.Drawing.Size(172, 24);
			this.fcheckRidic.TabIndex = 18;
			this.fcheckRidic.Text = "Řidič";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(208, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "Pracovní zařazení, útvar, divize :";
			// 
			// flatTextBox1
			// 
			this.flatTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flatTextBox1.Location = new System.Drawing.Point(8, 32);
			this.flatTextBox1.Name = "flatTextBox1";
			this.flatTextBox1.Size = new System.Drawing.Size(232, 20);
			this.flatTextBox1.TabIndex = 10;
			this.flatTextBox1.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Číslo zaměstnance :";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(136, 192);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(8, 16);
			this.label6.TabIndex = 9;
			this.label6.Text = ":";
			// 
			// tabZakazanaObdobi
			// 
			this.tabZakazanaObdobi.Controls.Add(this.gridZakazy);
			this.tabZakazanaObdobi.Controls.Add(this.groupBox1);
			this.tabZakazanaObdobi.Location = new System.Drawing.Point(4, 22);
			this.tabZakazanaObdobi.Name = "tabZakazanaObdobi";
			this.tabZakazanaObdobi.Size = new System.Drawing.Size(520, 246);
			this.tabZakazanaObdobi.TabIndex = 1;
			this.tabZakazanaObdobi.Text = "Zakázaná období";
			// 
			// gridZakazy
			// 
			this.gridZakazy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gridZakazy.AutoSizeMinHeight = 10;
			this.gridZakazy.AutoSizeMinWidth = 10;
			this.gridZakazy.AutoStretchColumnsToFitWidth = false;
			this.gridZakazy.AutoStretchRowsToFitHeight = false;
			this.gridZakazy.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridZakazy.CustomSort = false;
			this.gridZakazy.GridToolTipActive = true;
			this.gridZakazy.Location = new System.Drawing.Point(16, 72);
			this.gridZakazy.Name = "gridZakazy";
			this.gridZakazy.Size = new System.Drawing.Size(488, 160);
			this.gridZakazy.SpecialKeys = SG2005.GridSpecialKeys.Default;
			this.gridZakazy.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chNe);
			this.groupBox1.Controls.Add(this.chSo);
			this.groupBox1.Controls.Add(this.chPa);
			this.groupBox1.Controls.Add(this.chCt);
			this.groupBox1.Controls.Add(this.chSt);
			this.groupBox1.Controls.Add(this.chUt);
			this.groupBox1.Controls.Add(this.chPo);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(488, 48);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Zakázat každý týden";
			// 
			// chNe
			// 
			this.chNe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chNe.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chNe.Location = new System.Drawing.Point(392, 16);
			this.chNe.Name = "chNe";
			this.chNe.Size = new System.Drawing.Size(58, 24);
			this.chNe.TabIndex = 25;
			this.chNe.Text = "Neděle";
			// 
			// chSo
			// 
			this.chSo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chSo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chSo.Location = new System.Drawing.Point(328, 16);
			this.chSo.Name = "chSo";
			this.chSo.Size = new System.Drawing.Size(58, 24);
			this.chSo.TabIndex = 24;
			this.chSo.Text = "Sobota";
			// 
			// chPa
			// 
			this.chPa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chPa.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chPa.Location = new System.Drawing.Point(264, 16);
			this.chPa.Name = "chPa";
			this.chPa.Size = new System.Drawing.Size(50, 24);
			this.chPa.TabIndex = 23;
			this.chPa.Text = "Pátek";
			// 
			// chCt
			// 
			this.chCt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chCt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chCt.Location = new System.Drawing.Point(200, 16);
			this.chCt.Name = "chCt";
			this.chCt.Size = new System.Drawing.Size(66, 24);
			this.chCt.TabIndex = 22;
			this.chCt.Text = "Čtvrtek";
			// 
			// chSt
			// 
			this.chSt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chSt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chSt.Location = new System.Drawing.Point(136, 16);
			this.chSt.Name = "chSt";
			this.chSt.Size = new System.Drawing.Size(56, 24);
			this.chSt.TabIndex = 21;
			this.chSt.Text = "Středa";
			// 
			// chUt
			// 
			this.chUt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chUt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chUt.Location = new System.Drawing.Point(72, 16);
			this.chUt.Name = "chUt";
			this.chUt.Size = new System.Drawing.Size(50, 24);
			this.chUt.TabIndex = 20;
			this.chUt.Text = "Úterý";
			// 
			// chPo
			// 
			this.chPo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chPo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chPo.Location = new System.Drawing.Point(8, 16);
			this.chPo.Name = "chPo";
			this.chPo.Size = new System.Drawing.Size(64, 24);
			this.chPo.TabIndex = 19;
			this.chPo.Text = "Pondělí";
			// 
			// tabDalsi
			// 
			this.tabDalsi.Controls.Add(this.groupBox2);
			this.tabDalsi.Location = new System.Drawing.Point(4, 22);
			this.tabDalsi.Name = "tabDalsi";
			this.tabDalsi.Size = new System.Drawing.Size(520, 246);
			this.tabDalsi.TabIndex = 2;
			this.tabDalsi.Text = "Další možnosti";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dallas);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(504, 56);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "GPS";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(64, 16);
			this.label14.TabIndex = 0;
			this.label14.Text = "Dallas klíč :";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(0, 0);
			this.label12.Name = "label12";
			this.label12.TabIndex = 0;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(0, 0);
			this.label11.Name = "label11";
			this.label11.TabIndex = 0;
			// 
			// fcheckPodnikatel
			// 
			this.fcheckPodnikatel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcheckPodnikatel.Location = new System.Drawing.Point(0, 0);
			this.fcheckPodnikatel.Name = "fcheckPodnikatel";
			this.fcheckPodnikatel.TabIndex = 0;
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(456, 288);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.TabIndex = 21;
			this.fcmdStorno.Text = "Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(376, 288);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.TabIndex = 20;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// dallas
			// 
			this.dallas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dallas.Location = new System.Drawing.Point(72, 21);
			this.dallas.Name = "dallas";
			this.dallas.Size = new System.Drawing.Size(168, 20);
			this.dallas.TabIndex = 1;
			this.dallas.Text = "";
			// 
			// SeznamZamestnanec
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(546, 320);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SeznamZamestnanec";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zaměstnanec";
			this.Load += new System.EventHandler(this.SeznamZamestnanec_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabObecne.ResumeLayout(false);
			this.groupBydliste.ResumeLayout(false);
			this.groupFirma.ResumeLayout(false);
			this.tabZakazanaObdobi.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabDalsi.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		private void SeznamZamestnanec_Load(object sender, System.EventArgs e)
		{
			_filler = new FormFiller(this, "form.kontakt.xml");
			_filler.Param("id", _id);
			_filler.Param("firma", _firma);

			// The wrapper is registered under "wrapperZakazy" before Select so that Select runs
			// with the grid and both parameters already in place.
			wrapperZakazy = new DataGridWrapper( this.gridZakazy, "grid.zakazyzam.xml", "zakazyzam_grid", "zakazyzam_grid_update", "zakazyzam_grid_insert", "zakazyzam_grid_delete" );
			_filler.Control("wrapperZakazy", wrapperZakazy);
            _filler.Select();
        }

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// Update runs before Close, so the values are written while the controls still hold
			// them.
			_filler.Update("kontakt");
			// Close ends ShowDialog; disposing the modal form here would keep Mono's dialog loop
			// waiting.
			this.Close();
		}

		/// <summary>
		/// Closes without calling Update, so edits are dropped.
		/// </summary>
		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Only the Delete key is handled; all other keys keep their normal behaviour.
		/// </summary>
		private void titul_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if ( e.KeyCode == System.Windows.Forms.Keys.Delete )
			{
				titul.SelectedIndex = -1;
				// The assignment is repeated if the control still reports a selection after the
				// first one.
				if ( titul.SelectedIndex != -1) titul.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Same Delete-key clearing as titul_KeyDown, applied to the division combo box.
		/// </summary>
		private void comboDivize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == System.Windows.Forms.Keys.Delete )
			{
				comboDivize.SelectedIndex = -1;
				if ( comboDivize.SelectedIndex != -1) comboDivize.SelectedIndex = -1;
			}
		}

	}
}
