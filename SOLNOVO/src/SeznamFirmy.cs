/*
 * A Windows Forms dialog for maintaining companies. It lets the user pick a company, edit its
 * details, manage its employees and divisions, and edit a plan grid. Loading, saving and deleting
 * all go through one FormFiller built from "form.firmy.xml", which every handler shares. Because
 * the filler is only created in the Load handler, every button handler depends on Load having run
 * first. Each delete sets the "error" and "message" parameters, calls Delete, then reads "error"
 * back to decide whether to warn the user, undo the action or run a further SQL command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FlatControls;
using Microsoft.SqlServer.Server;


namespace SOLNOVO
{
	public class SeznamFirmy : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatButton fbuttSmazatFirmu;
		private FlatControls.FlatButton fbuttNovaFirma;
		private System.Windows.Forms.GroupBox groupUdajeOFirme;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.Windows.Forms.GroupBox groupZamestnanci;
		private FlatControls.FlatTextBox ftxtNazev;
		private System.Windows.Forms.Label label2;
		private FlatControls.FlatTextBox ftxtAdresa1;
		private System.Windows.Forms.Label label3;
		private FlatControls.FlatTextBox ftxtAdresa2;
		private FlatControls.FlatTextBox ftxtAdresa3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox lbZamestnanci;
		private FlatControls.FlatButton fcmdOdebrat;
		private FlatControls.FlatButton fcmdZmenit;
		private FlatControls.FlatButton fcmdPridat;
		private FlatComboBox seznamFirem;
		/// <summary>
		/// Company id given to the constructor; only a positive value preselects a company when the
		/// form loads.
		/// </summary>
		private int _firma;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox listDivize;
		private FlatControls.FlatButton DivizeAdd;
		private FlatControls.FlatButton DivizeChange;
		private FlatControls.FlatButton DivizeDel;
		/// <summary>
		/// Created in SeznamFirmy_Load and null until then; every data action in the handlers below
		/// goes through it.
		/// </summary>
		private FormFiller _filler;
		private SG2005.Grid grid1;
		private FlatControls.FlatCheckBox chRozpoctova;
		private System.Windows.Forms.GroupBox groupBox2;
		private FlatControls.FlatRadioButton radioDPH1;
		private FlatControls.FlatRadioButton radioDPH2;
		private DataGridWrapper wrapperPlan;

		/// <summary>
		/// The id is stored before InitializeComponent, and the Load handler reads it later.
		/// </summary>
		public SeznamFirmy(int firma)
		{
			_firma = firma;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamFirmy));
            this.grid1 = new SG2005.Grid();
            this.label1 = new System.Windows.Forms.Label();
            this.seznamFirem = new FlatControls.FlatComboBox();
            this.fbuttSmazatFirmu = new FlatControls.FlatButton();
            this.fbuttNovaFirma = new FlatControls.FlatButton();
            this.groupUdajeOFirme = new System.Windows.Forms.GroupBox();
            this.chRozpoctova = new FlatControls.FlatCheckBox();
            this.ftxtAdresa1 = new FlatControls.FlatTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ftxtNazev = new FlatControls.FlatTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ftxtAdresa2 = new FlatControls.FlatTextBox();
            this.ftxtAdresa3 = new FlatControls.FlatTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.fcmdOK = new FlatControls.FlatButton();
            this.fcmdStorno = new FlatControls.FlatButton();
            this.groupZamestnanci = new System.Windows.Forms.GroupBox();
            this.fcmdOdebrat = new FlatControls.FlatButton();
            this.fcmdZmenit = new FlatControls.FlatButton();
            this.fcmdPridat = new FlatControls.FlatButton();
            this.lbZamestnanci = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DivizeDel = new FlatControls.FlatButton();
            this.DivizeChange = new FlatControls.FlatButton();
            this.DivizeAdd = new FlatControls.FlatButton();
            this.listDivize = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioDPH2 = new FlatControls.FlatRadioButton();
            this.radioDPH1 = new FlatControls.FlatRadioButton();
            this.groupUdajeOFirme.SuspendLayout();
            this.groupZamestnanci.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grid1.AutoSizeMinHeight = 10;
            this.grid1.AutoSizeMinWidth = 10;
            this.grid1.AutoStretchColumnsToFitWidth = false;
            this.grid1.AutoStretchRowsToFitHeight = false;
            this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.None;
            this.grid1.CustomSort = false;
            this.grid1.GridToolTipActive = true;
            this.grid1.Location = new System.Drawing.Point(8, 288);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(264, 96);
            this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.Copy | SG2005.GridSpecialKeys.Paste) 
            | SG2005.GridSpecialKeys.MoveCellsByArrows) 
            | SG2005.GridSpecialKeys.MoveCellsByEnter) 
            | SG2005.GridSpecialKeys.MoveCellsByTab) 
            | SG2005.GridSpecialKeys.DataChangeByTab) 
            | SG2005.GridSpecialKeys.AutoEdit) 
            | SG2005.GridSpecialKeys.DataChangeByArrows) 
            | SG2005.GridSpecialKeys.DataChangeWriteText) 
            | SG2005.GridSpecialKeys.DataChangeByEnter) 
            | SG2005.GridSpecialKeys.SortColumns) 
            | SG2005.GridSpecialKeys.MoveCellByClick));
            this.grid1.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Seznam firem :";
            // 
            // seznamFirem
            // 
            this.seznamFirem.AllowDrop = true;
            this.seznamFirem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.seznamFirem.Location = new System.Drawing.Point(8, 24);
            this.seznamFirem.Name = "seznamFirem";
            this.seznamFirem.Size = new System.Drawing.Size(344, 21);
            this.seznamFirem.TabIndex = 13;
            this.seznamFirem.SelectedIndexChanged += new System.EventHandler(this.seznamFirem_SelectedIndexChanged);
            // 
            // fbuttSmazatFirmu
            // 
            this.fbuttSmazatFirmu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fbuttSmazatFirmu.Location = new System.Drawing.Point(448, 24);
            this.fbuttSmazatFirmu.Name = "fbuttSmazatFirmu";
            this.fbuttSmazatFirmu.Size = new System.Drawing.Size(88, 22);
            this.fbuttSmazatFirmu.TabIndex = 6;
            this.fbuttSmazatFirmu.Text = "Smazat firmu";
            this.fbuttSmazatFirmu.Click += new System.EventHandler(this.fbuttSmazatFirmu_Click);
            // 
            // fbuttNovaFirma
            // 
            this.fbuttNovaFirma.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fbuttNovaFirma.Location = new System.Drawing.Point(360, 24);
            this.fbuttNovaFirma.Name = "fbuttNovaFirma";
            this.fbuttNovaFirma.Size = new System.Drawing.Size(80, 22);
            this.fbuttNovaFirma.TabIndex = 5;
            this.fbuttNovaFirma.Text = "Nová firma";
            this.fbuttNovaFirma.Click += new System.EventHandler(this.fbuttNovaFirma_Click);
            // 
            // groupUdajeOFirme
            // 
            this.groupUdajeOFirme.Controls.Add(this.chRozpoctova);
            this.groupUdajeOFirme.Controls.Add(this.ftxtAdresa1);
            this.groupUdajeOFirme.Controls.Add(this.label3);
            this.groupUdajeOFirme.Controls.Add(this.ftxtNazev);
            this.groupUdajeOFirme.Controls.Add(this.label2);
            this.groupUdajeOFirme.Controls.Add(this.ftxtAdresa2);
            this.groupUdajeOFirme.Controls.Add(this.ftxtAdresa3);
            this.groupUdajeOFirme.Controls.Add(this.label6);
            this.groupUdajeOFirme.Location = new System.Drawing.Point(8, 56);
            this.groupUdajeOFirme.Name = "groupUdajeOFirme";
            this.groupUdajeOFirme.Size = new System.Drawing.Size(264, 192);
            this.groupUdajeOFirme.TabIndex = 9;
            this.groupUdajeOFirme.TabStop = false;
            this.groupUdajeOFirme.Text = "Údaje o firmě";
            // 
            // chRozpoctova
            // 
            this.chRozpoctova.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chRozpoctova.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chRozpoctova.Location = new System.Drawing.Point(16, 152);
            this.chRozpoctova.Name = "chRozpoctova";
            this.chRozpoctova.Size = new System.Drawing.Size(232, 32);
            this.chRozpoctova.TabIndex = 11;
            this.chRozpoctova.Text = "Rozpočtová organizace / nepodnikatelský sektor";
            // 
            // ftxtAdresa1
            // 
            this.ftxtAdresa1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtAdresa1.Location = new System.Drawing.Point(16, 80);
            this.ftxtAdresa1.Name = "ftxtAdresa1";
            this.ftxtAdresa1.Size = new System.Drawing.Size(232, 20);
            this.ftxtAdresa1.TabIndex = 10;
            this.ftxtAdresa1.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Adresa :";
            // 
            // ftxtNazev
            // 
            this.ftxtNazev.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtNazev.Location = new System.Drawing.Point(16, 36);
            this.ftxtNazev.Name = "ftxtNazev";
            this.ftxtNazev.Size = new System.Drawing.Size(232, 20);
            this.ftxtNazev.TabIndex = 8;
            this.ftxtNazev.Text = "";
            this.ftxtNazev.TextChanged += new System.EventHandler(this.ftxtNazev_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Název :";
            // 
            // ftxtAdresa2
            // 
            this.ftxtAdresa2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtAdresa2.Location = new System.Drawing.Point(16, 104);
            this.ftxtAdresa2.Name = "ftxtAdresa2";
            this.ftxtAdresa2.Size = new System.Drawing.Size(232, 20);
            this.ftxtAdresa2.TabIndex = 10;
            this.ftxtAdresa2.Text = "";
            // 
            // ftxtAdresa3
            // 
            this.ftxtAdresa3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftxtAdresa3.Location = new System.Drawing.Point(16, 128);
            this.ftxtAdresa3.Name = "ftxtAdresa3";
            this.ftxtAdresa3.Size = new System.Drawing.Size(80, 20);
            this.ftxtAdresa3.TabIndex = 10;
            this.ftxtAdresa3.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(136, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(8, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = ":";
            // 
            // fcmdOK
            // 
            this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdOK.Location = new System.Drawing.Point(378, 432);
            this.fcmdOK.Name = "fcmdOK";
            this.fcmdOK.TabIndex = 11;
            this.fcmdOK.Text = "OK";
            this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
            // 
            // fcmdStorno
            // 
            this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdStorno.Location = new System.Drawing.Point(460, 432);
            this.fcmdStorno.Name = "fcmdStorno";
            this.fcmdStorno.TabIndex = 10;
            this.fcmdStorno.Text = "Storno";
            this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
            // 
            // groupZamestnanci
            // 
            this.groupZamestnanci.Controls.Add(this.fcmdOdebrat);
            this.groupZamestnanci.Controls.Add(this.fcmdZmenit);
            this.groupZamestnanci.Controls.Add(this.fcmdPridat);
            this.groupZamestnanci.Controls.Add(this.lbZamestnanci);
            this.groupZamestnanci.Location = new System.Drawing.Point(280, 56);
            this.groupZamestnanci.Name = "groupZamestnanci";
            this.groupZamestnanci.Size = new System.Drawing.Size(256, 192);
            this.groupZamestnanci.TabIndex = 12;
            this.groupZamestnanci.TabStop = false;
            this.groupZamestnanci.Text = "Zaměstnanci";
            // 
            // fcmdOdebrat
            // 
            this.fcmdOdebrat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdOdebrat.Location = new System.Drawing.Point(173, 80);
            this.fcmdOdebrat.Name = "fcmdOdebrat";
            this.fcmdOdebrat.TabIndex = 15;
            this.fcmdOdebrat.Text = "Odebrat";
            this.fcmdOdebrat.Click += new System.EventHandler(this.fcmdOdebrat_Click);
            // 
            // fcmdZmenit
            // 
            this.fcmdZmenit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdZmenit.Location = new System.Drawing.Point(173, 48);
            this.fcmdZmenit.Name = "fcmdZmenit";
            this.fcmdZmenit.TabIndex = 14;
            this.fcmdZmenit.Text = "Změnit";
            this.fcmdZmenit.Click += new System.EventHandler(this.fcmdZmenit_Click);
            // 
            // fcmdPridat
            // 
            this.fcmdPridat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fcmdPridat.Location = new System.Drawing.Point(173, 16);
            this.fcmdPridat.Name = "fcmdPridat";
            this.fcmdPridat.TabIndex = 13;
            this.fcmdPridat.Text = "Přidat";
            this.fcmdPridat.Click += new System.EventHandler(this.fcmdPridat_Click);
            // 
            // lbZamestnanci
            // 
            this.lbZamestnanci.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbZamestnanci.Location = new System.Drawing.Point(8, 16);
            this.lbZamestnanci.Name = "lbZamestnanci";
            this.lbZamestnanci.Size = new System.Drawing.Size(160, 171);
            this.lbZamestnanci.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 256);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(232, 24);
            this.label4.TabIndex = 14;
            this.label4.Text = "Plánovaná celková náhrada firmy za všechna soukromá auta: ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DivizeDel);
            this.groupBox1.Controls.Add(this.DivizeChange);
            this.groupBox1.Controls.Add(this.DivizeAdd);
            this.groupBox1.Controls.Add(this.listDivize);
            this.groupBox1.Location = new System.Drawing.Point(280, 256);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 128);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Seznam útvarů, divizí";
            // 
            // DivizeDel
            // 
            this.DivizeDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DivizeDel.Location = new System.Drawing.Point(176, 80);
            this.DivizeDel.Name = "DivizeDel";
            this.DivizeDel.TabIndex = 3;
            this.DivizeDel.Text = "Odebrat";
            this.DivizeDel.Click += new System.EventHandler(this.DivizeDel_Click);
            // 
            // DivizeChange
            // 
            this.DivizeChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DivizeChange.Location = new System.Drawing.Point(176, 48);
            this.DivizeChange.Name = "DivizeChange";
            this.DivizeChange.TabIndex = 2;
            this.DivizeChange.Text = "Změnit";
            this.DivizeChange.Click += new System.EventHandler(this.DivizeChange_Click);
            // 
            // DivizeAdd
            // 
            this.DivizeAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DivizeAdd.Location = new System.Drawing.Point(176, 16);
            this.DivizeAdd.Name = "DivizeAdd";
            this.DivizeAdd.TabIndex = 1;
            this.DivizeAdd.Text = "Přidat";
            this.DivizeAdd.Click += new System.EventHandler(this.DivizeAdd_Click);
            // 
            // listDivize
            // 
            this.listDivize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listDivize.Location = new System.Drawing.Point(8, 16);
            this.listDivize.Name = "listDivize";
            this.listDivize.Size = new System.Drawing.Size(160, 106);
            this.listDivize.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioDPH2);
            this.groupBox2.Controls.Add(this.radioDPH1);
            this.groupBox2.Location = new System.Drawing.Point(8, 392);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(363, 64);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Typ ceny PHM zadávané v knize jízd u vozidel této firmy";
            // 
            // radioDPH2
            // 
            this.radioDPH2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDPH2.Location = new System.Drawing.Point(24, 37);
            this.radioDPH2.Name = "radioDPH2";
            this.radioDPH2.Size = new System.Drawing.Size(296, 16);
            this.radioDPH2.TabIndex = 1;
            this.radioDPH2.Text = "Cena PHM zadávaná v knize jízd je uváděna bez DPH";
            // 
            // radioDPH1
            // 
            this.radioDPH1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDPH1.Location = new System.Drawing.Point(24, 19);
            this.radioDPH1.Name = "radioDPH1";
            this.radioDPH1.Size = new System.Drawing.Size(312, 16);
            this.radioDPH1.TabIndex = 0;
            this.radioDPH1.Text = "Cena PHM zadávaná v knize jízd je uváděna včetně DPH";
            // 
            // SeznamFirmy
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(546, 464);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupZamestnanci);
            this.Controls.Add(this.fcmdOK);
            this.Controls.Add(this.fcmdStorno);
            this.Controls.Add(this.groupUdajeOFirme);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.seznamFirem);
            this.Controls.Add(this.fbuttSmazatFirmu);
            this.Controls.Add(this.fbuttNovaFirma);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeznamFirmy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seznam firem";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SeznamFirmy_KeyPress);
            this.Load += new System.EventHandler(this.SeznamFirmy_Load);
            this.groupUdajeOFirme.ResumeLayout(false);
            this.groupZamestnanci.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		private void SeznamFirmy_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			formsUtility.CloseFormWhenPressESC(e,this);	
		}

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// Saves through the filler's "firma" action before closing; Storno closes without this
			// call.
			_filler.Update("firma");
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void SeznamFirmy_Load(object sender, System.EventArgs e)
		{
			// Binds grid1 to "grid.plan.xml" plus four further names, passed in that order; the
			// wrapper is then registered with the filler as "wrapperPlan".
			wrapperPlan = new DataGridWrapper(grid1,"grid.plan.xml","plan_grid","plan_grid_update","plan_grid_insert","plan_grid_delete");
			_filler = new FormFiller( this,"form.firmy.xml");
			// This registration happens before Select, so the wrapper is already known to the
			// filler when data is first loaded.
			_filler.Control("wrapperPlan",wrapperPlan);
			// Ids of 0 or below set no "seznamFirem" parameter, which leaves the initial selection
			// to the filler.
			if(_firma>0)
			{
				_filler.Param("seznamFirem",_firma);
			}
			_filler.Select();
			// Short-circuit: the new-company prompt appears only when Select left the combo with
			// no selection. If the user then enters no name, NovaFirma returns false and the form
			// closes at once.
			if( (seznamFirem.SelectedIndex==-1) && (!NovaFirma()))
			{
				// Reuses the Storno handler, which ignores its arguments, so passing nulls is
				// harmless.
				fcmdStorno_Click(null,null);
			}

		}

		private void seznamFirem_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void ftxtNazev_TextChanged(object sender, System.EventArgs e)
		{
		
		}


		private void fcmdPridat_Click(object sender, System.EventArgs e)
		{
			AddItem addItem = new AddItem();
			// Both the first name and the surname must be changed in the dialog; otherwise nothing
			// is inserted.
			NewItem[] newItem = new NewItem[2] {new NewItem("Jméno"),new NewItem("Příjmení")}; 
			newItem = addItem.Setup("Nový zaměstnanec",newItem);
			if(newItem[0].Changed && newItem[1].Changed)
			{
				_filler.Param("jmeno",newItem[0].Name);
				_filler.Param("prijmeni",newItem[1].Name);
				_filler.Insert("kontakty");

				// Reads the filler's current value for lbZamestnanci after the insert. That value
				// and the selected company are passed to the detail dialog, and "kontakty" is
				// reloaded once the dialog closes.
				int firma=Convert.ToInt32(_filler.ControlValue("lbZamestnanci"));
				SeznamZamestnanec f = new SeznamZamestnanec(firma,Convert.ToInt32(_filler.Param("seznamFirem")));
				f.ShowDialog(this);
				_filler.Select("kontakty");
				
			}
		
		}

		private void fcmdZmenit_Click(object sender, System.EventArgs e)
		{
			if(lbZamestnanci.SelectedIndex>=0)
			{
				int firma=Convert.ToInt32(_filler.ControlValue("lbZamestnanci"));
				SeznamZamestnanec f = new SeznamZamestnanec(firma,Convert.ToInt32(_filler.Param("seznamFirem")));
				f.ShowDialog(this);
				_filler.Select("kontakty");
			}
		}

		private void fcmdOdebrat_Click(object sender, System.EventArgs e)
		{
			if(lbZamestnanci.SelectedIndex>=0)
			{
                if (MessageBox.Show("Má se vybraný zaměstnanec skutečně smazat ?", "Smazat zaměstnance.", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Clears "error" and "message" first, so a "1" left over from an earlier
					// delete is not mistaken for a new failure.
					_filler.Param("error",0);
					_filler.Param("message","");
					_filler.Delete("kontakty",false);
					// The filler reports failure as the string "1"; on failure the message is
					// shown and the last "kontakty" action is reset.
					if(_filler.Param("error").ToString().Equals("1"))
					{
                        MessageBox.Show(_filler.Param("message").ToString(), "Upozornění.");
						_filler.ResetLastAction("kontakty");
					}
					_filler.Select("kontakty");
				}
			}	

		}

		/// <summary>
		/// Asks for a single name and inserts it through "firmy". Returns true only when the name
		/// field was changed, which is how the Load handler decides whether to stay open.
		/// </summary>
		private bool NovaFirma()
		{
			AddItem addItem = new AddItem();
			NewItem[] newItem = new NewItem[1] {new NewItem("Název")}; 
			newItem = addItem.Setup("Zavedení nové firmy",newItem);
			if(newItem[0].Changed)
			{
				_filler.Param("nazev",newItem[0].Name);
				_filler.Insert("firmy");
				return true;
			}
			return false;
		}

		private void fbuttNovaFirma_Click(object sender, System.EventArgs e)
		{
			NovaFirma();		
		}

		private void fbuttSmazatFirmu_Click(object sender, System.EventArgs e)
		{
			if(seznamFirem.SelectedIndex>=0)
			{
                if (MessageBox.Show("Má se firma skutečně smazat ? Zároveň se smažou zaměstnanci, střediska, jízdy a firemní auta této firmy.", "Smazat firmu.", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
				{

                    try
                    {

                        _filler.Param("error", 0);
                        _filler.Param("message", 0);
                        _filler.Delete("firmy", false);
                        if (_filler.Param("error").ToString().Equals("1"))
                        {
                            // The filler's message is followed by a confirmation question. Yes
                            // runs "firma_delete_all" for the selected company; No resets the last
                            // "firmy" action and returns without reloading.
                            if (MessageBox.Show(_filler.Param("message").ToString() + "\nOpravdu chcete vybranou firmu včetně všech uvedených záznamů smazat?", "Upozornění.", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                Execution.Sql.Execute("firma_delete_all", seznamFirem.SelectedValue);
                            }
                            else
                            {
                                _filler.ResetLastAction("firmy");
                                return;
                            }
                        }
                        _filler.Select("firmy");

                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Došlo k chybám. Formulář nyní musí být uzavřen.", "Upozornění");
                        this.fcmdStorno_Click(null, null);
                    }
				}
			}

		}

		private void DivizeAdd_Click(object sender, System.EventArgs e)
		{
			NovaPolozka nova = new NovaPolozka();
			NewItem nd;
			// A single-field dialog; the division is inserted only if its name was changed.
			nd = nova.Setup("Nová divize",new NewItem());
			if(nd.Changed)
			{
				_filler.Param("divize",nd.Name);
                _filler.Insert("divize");
			}		
		}

		private void DivizeDel_Click(object sender, System.EventArgs e)
		{
			if(listDivize.SelectedIndex>=0)
			{
                if (MessageBox.Show("Chcete vybranou divizi opravdu smazat?", "Smazat divizi", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					//Jdem maznout - jeste je mozna pouzita v nejakem aute.Pokud ano, tak upozornime usera, ze tam bude smazana!
					_filler.Param("error",0);
					_filler.Param("message",0);
					_filler.Delete("divize",false);
					if(_filler.Param("error").ToString().Equals("1"))
					{
                        // Here "message" carries the number of cars that use the division, and
                        // that count is placed in the warning text.
                        if (MessageBox.Show("Tato divize je uvedena v autech celkem " + _filler.Param("message").ToString() + "x.Pokud ji vymažete, bude odstraněna i u těchto aut.", "Upozornění.", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
                            // Runs "divize_auta_delete" for the selected division, then clears the
                            // parameters and calls Delete a second time; the result of that second
                            // attempt is not checked.
                            Execution.Sql.Execute("divize_auta_delete", listDivize.SelectedValue);
							_filler.Param("error",0);
							_filler.Param("message",0);
							_filler.Delete("divize",false);
						}
						else
						{
							_filler.ResetLastAction("divize");
							return;
						}
					}
					_filler.Select("divize");
				}
			}		
		}

		private void DivizeChange_Click(object sender, System.EventArgs e)
		{
			if(listDivize.SelectedIndex>=0)
			{
				// The selected item is cast to ListItem, and its name and value seed the edit
				// dialog so that it opens with the current values; Update("divize") runs only if
				// the name changed.
				ListItem li = (ListItem) listDivize.SelectedItem;
				NewItem ni = new NewItem(li.Name,li.Value);
				NovaPolozka editace = new NovaPolozka();
				ni = editace.Setup("Upravit divizi",ni);
				if(ni.Changed)
				{
					_filler.Param("divize",ni.Name);
					_filler.Update("divize");
				}
			}		
		}



	}//eof public class SeznamFirmy
}//eof namespace SOLNOVO
