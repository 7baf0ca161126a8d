/*
 * Shows one year's road-tax advances for a company chosen in a combo box, on two tabs. The Load
 * handler builds a FormFiller from an XML layout and binds three DataGridWrapper grids: grid1
 * through the filler, grid3 for one year of payment rows, and grid2 for the rows of the quarter
 * picked by radio buttons r1 to r4. Changing the company, editing grid1, or adding, changing or
 * deleting a grid2 row runs LoadRows and Payments, which query stored procedures and refresh the
 * grids and the read-only totals. Printing fills an XML document from the same procedures, runs an
 * XSLT chosen by year on it, writes an HTML file and opens it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Xml;
using System.IO;

namespace SOLNOVO
{
	/// <summary>
	/// Summary description for DanZalohy.
	/// </summary>
	public class DanZalohy : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both are set only in the constructor and read from the Load handler onward.
		/// </summary>
		int				_firma;
		int				_rok;

		/// <summary>
		/// Created in the Load handler. Its ControlValue("seznamFirem") is the company value that
		/// every query below is run with, so no handler may run before Load.
		/// </summary>
		private FormFiller				_filler;
		/// <summary>
		/// Wrapper for grid1. It is registered with the filler, and its OnEditEnd event refreshes
		/// the payment totals.
		/// </summary>
		private DataGridWrapper			wrapper;
		/// <summary>
		/// Wrapper for grid2, which holds the rows of the selected quarter. Its Row property and
		/// the Tag of column 0 identify the row to edit or delete.
		/// </summary>
		private DataGridWrapper			wrapper2;
		/// <summary>
		/// Wrapper for grid3, which is selected by company and year only, with no quarter.
		/// </summary>
		private DataGridWrapper			wrapper3;
		private FlatControls.FlatButton buttonOK;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabZalohy;
		private System.Windows.Forms.TabPage tabRozpis;
		private SG2005.Grid grid1;
		private FlatControls.FlatComboBox seznamFirem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label38;
		private SG2005.Grid grid2;
		private System.Windows.Forms.Label label36;
		private FlatControls.FlatTextBox celkem;
		private FlatControls.FlatTextBox vozidel;
		private FlatControls.FlatButton buttonAddRow;
		private FlatControls.FlatButton buttonDelRow;
		private FlatControls.FlatButton buttonChangeRow;
		private System.Windows.Forms.Label label37;
		private FlatControls.FlatRadioButton r1;
		private FlatControls.FlatRadioButton r2;
		private FlatControls.FlatRadioButton r3;
		private FlatControls.FlatRadioButton r4;
		private SG2005.Grid grid3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private FlatControls.FlatTextBox celkem1;
		private FlatControls.FlatTextBox celkem2;
		private FlatControls.FlatButton buttonVypocet;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private FlatControls.FlatButton butPrint;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The values are stored before InitializeComponent, and Load reads them later. A company
		/// id of 0 or less means no company is preselected.
		/// </summary>
		public DanZalohy(int firma, int rok)
		{
			_firma		= firma;
			_rok		= rok;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DanZalohy));
			this.buttonOK = new FlatControls.FlatButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabZalohy = new System.Windows.Forms.TabPage();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonVypocet = new FlatControls.FlatButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.celkem2 = new FlatControls.FlatTextBox();
			this.celkem1 = new FlatControls.FlatTextBox();
			this.grid3 = new SG2005.Grid();
			this.grid1 = new SG2005.Grid();
			this.tabRozpis = new System.Windows.Forms.TabPage();
			this.r4 = new FlatControls.FlatRadioButton();
			this.r3 = new FlatControls.FlatRadioButton();
			this.r2 = new FlatControls.FlatRadioButton();
			this.r1 = new FlatControls.FlatRadioButton();
			this.label38 = new System.Windows.Forms.Label();
			this.grid2 = new SG2005.Grid();
			this.label36 = new System.Windows.Forms.Label();
			this.celkem = new FlatControls.FlatTextBox();
			this.vozidel = new FlatControls.FlatTextBox();
			this.buttonAddRow = new FlatControls.FlatButton();
			this.buttonDelRow = new FlatControls.FlatButton();
			this.buttonChangeRow = new FlatControls.FlatButton();
			this.label37 = new System.Windows.Forms.Label();
			this.seznamFirem = new FlatControls.FlatComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.butPrint = new FlatControls.FlatButton();
			this.tabControl1.SuspendLayout();
			this.tabZalohy.SuspendLayout();
			this.tabRozpis.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(680, 416);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabZalohy);
			this.tabControl1.Controls.Add(this.tabRozpis);
			this.tabControl1.Location = new System.Drawing.Point(8, 40);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(744, 368);
			this.tabControl1.TabIndex = 1;
			// 
			// tabZalohy
			// 
			this.tabZalohy.Controls.Add(this.label7);
			this.tabZalohy.Controls.Add(this.label6);
			this.tabZalohy.Controls.Add(this.buttonVypocet);
			this.tabZalohy.Controls.Add(this.label5);
			this.tabZalohy.Controls.Add(this.label4);
			this.tabZalohy.Controls.Add(this.label3);
			this.tabZalohy.Controls.Add(this.label2);
			this.tabZalohy.Controls.Add(this.celkem2);
			this.tabZalohy.Controls.Add(this.celkem1);
			this.tabZalohy.Controls.Add(this.grid3);
			this.tabZalohy.Controls.Add(this.grid1);
			this.tabZalohy.Location = new System.Drawing.Point(4, 22);
			this.tabZalohy.Name = "tabZalohy";
			this.tabZalohy.Size = new System.Drawing.Size(736, 342);
			this.tabZalohy.TabIndex = 0;
			this.tabZalohy.Text = "Zálohy";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(706, 252);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(21, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "Kč";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(322, 252);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Kč";
			// 
			// buttonVypocet
			// 
			this.buttonVypocet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonVypocet.Location = new System.Drawing.Point(616, 312);
			this.buttonVypocet.Name = "buttonVypocet";
			this.buttonVypocet.Size = new System.Drawing.Size(112, 24);
			this.buttonVypocet.TabIndex = 10;
			this.buttonVypocet.Text = "Výpočet záloh";
			this.buttonVypocet.Click += new System.EventHandler(this.buttonVypocet_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(360, 250);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Celkem:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 250);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 8;
			this.label4.Text = "Celkem:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(360, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "Zaplacené zálohy:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(208, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Vypočítané zalohy za jednotlivá období:";
			// 
			// celkem2
			// 
			this.celkem2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.celkem2.Location = new System.Drawing.Point(432, 248);
			this.celkem2.Name = "celkem2";
			this.celkem2.ReadOnly = true;
			this.celkem2.Size = new System.Drawing.Size(272, 20);
			this.celkem2.TabIndex = 5;
			this.celkem2.Text = "";
			this.celkem2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// celkem1
			// 
			this.celkem1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.celkem1.Location = new System.Drawing.Point(80, 248);
			this.celkem1.Name = "celkem1";
			this.celkem1.ReadOnly = true;
			this.celkem1.Size = new System.Drawing.Size(240, 20);
			this.celkem1.TabIndex = 4;
			this.celkem1.Text = "";
			this.celkem1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// grid3
			// 
			this.grid3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.grid3.AutoSizeMinHeight = 10;
			this.grid3.AutoSizeMinWidth = 10;
			this.grid3.AutoStretchColumnsToFitWidth = false;
			this.grid3.AutoStretchRowsToFitHeight = false;
			this.grid3.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid3.CustomSort = false;
			this.grid3.GridToolTipActive = true;
			this.grid3.Location = new System.Drawing.Point(8, 24);
			this.grid3.Name = "grid3";
			this.grid3.Size = new System.Drawing.Size(344, 216);
			this.grid3.SpecialKeys = ((SG2005.GridSpecialKeys)((((((SG2005.GridSpecialKeys.GA_ARROWS | SG2005.GridSpecialKeys.GA_ENTERKEY) 
				| SG2005.GridSpecialKeys.GA_F2KEY) 
				| SG2005.GridSpecialKeys.GA_DELKEY) 
				| SG2005.GridSpecialKeys.GA_PAGEKEYS) 
				| SG2005.GridSpecialKeys.GA_CTRLPAGEKEYS)));
			this.grid3.TabIndex = 3;
			// 
			// grid1
			// 
			this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.grid1.AutoSizeMinHeight = 10;
			this.grid1.AutoSizeMinWidth = 10;
			this.grid1.AutoStretchColumnsToFitWidth = false;
			this.grid1.AutoStretchRowsToFitHeight = false;
			this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid1.CustomSort = false;
			this.grid1.GridToolTipActive = true;
			this.grid1.Location = new System.Drawing.Point(360, 24);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(368, 216);
			this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)((((((SG2005.GridSpecialKeys.GA_ARROWS | SG2005.GridSpecialKeys.GA_ENTERKEY) 
				| SG2005.GridSpecialKeys.GA_F2KEY) 
				| SG2005.GridSpecialKeys.GA_DELKEY) 
				| SG2005.GridSpecialKeys.GA_PAGEKEYS) 
				| SG2005.GridSpecialKeys.GA_CTRLPAGEKEYS)));
			this.grid1.TabIndex = 2;
			// 
			// tabRozpis
			// 
			this.tabRozpis.Controls.Add(this.butPrint);
			this.tabRozpis.Controls.Add(this.r4);
			this.tabRozpis.Controls.Add(this.r3);
			this.tabRozpis.Controls.Add(this.r2);
			this.tabRozpis.Controls.Add(this.r1);
			this.tabRozpis.Controls.Add(this.label38);
			this.tabRozpis.Controls.Add(this.grid2);
			this.tabRozpis.Controls.Add(this.celkem);
			this.tabRozpis.Controls.Add(this.vozidel);
			this.tabRozpis.Controls.Add(this.buttonAddRow);
			this.tabRozpis.Controls.Add(this.buttonDelRow);
			this.tabRozpis.Controls.Add(this.buttonChangeRow);
			this.tabRozpis.Controls.Add(this.label37);
			this.tabRozpis.Controls.Add(this.label36);
			this.tabRozpis.Location = new System.Drawing.Point(4, 22);
			this.tabRozpis.Name = "tabRozpis";
			this.tabRozpis.Size = new System.Drawing.Size(736, 342);
			this.tabRozpis.TabIndex = 1;
			this.tabRozpis.Text = "Rozpis za období";
			// 
			// r4
			// 
			this.r4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r4.Location = new System.Drawing.Point(392, 8);
			this.r4.Name = "r4";
			this.r4.Size = new System.Drawing.Size(128, 16);
			this.r4.TabIndex = 20;
			this.r4.Text = "IV. (říjen - listopad)";
			this.r4.CheckedChanged += new System.EventHandler(this.r4_CheckedChanged);
			// 
			// r3
			// 
			this.r3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r3.Location = new System.Drawing.Point(264, 8);
			this.r3.Name = "r3";
			this.r3.Size = new System.Drawing.Size(120, 16);
			this.r3.TabIndex = 19;
			this.r3.Text = "III. (červenec - září)";
			this.r3.CheckedChanged += new System.EventHandler(this.r3_CheckedChanged);
			// 
			// r2
			// 
			this.r2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r2.Location = new System.Drawing.Point(136, 8);
			this.r2.Name = "r2";
			this.r2.Size = new System.Drawing.Size(120, 16);
			this.r2.TabIndex = 18;
			this.r2.Text = "II. (duben - červen)";
			this.r2.CheckedChanged += new System.EventHandler(this.r2_CheckedChanged);
			// 
			// r1
			// 
			this.r1.Checked = true;
			this.r1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r1.Location = new System.Drawing.Point(16, 8);
			this.r1.Name = "r1";
			this.r1.Size = new System.Drawing.Size(112, 16);
			this.r1.TabIndex = 17;
			this.r1.TabStop = true;
			this.r1.Text = "I. (leden - březen)";
			this.r1.CheckedChanged += new System.EventHandler(this.r1_CheckedChanged);
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(376, 320);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(32, 16);
			this.label38.TabIndex = 16;
			this.label38.Text = "Kč";
			// 
			// grid2
			// 
			this.grid2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.grid2.AutoSizeMinHeight = 10;
			this.grid2.AutoSizeMinWidth = 10;
			this.grid2.AutoStretchColumnsToFitWidth = false;
			this.grid2.AutoStretchRowsToFitHeight = false;
			this.grid2.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid2.CustomSort = false;
			this.grid2.GridToolTipActive = true;
			this.grid2.Location = new System.Drawing.Point(8, 32);
			this.grid2.Name = "grid2";
			this.grid2.Size = new System.Drawing.Size(720, 280);
			this.grid2.SpecialKeys = ((SG2005.GridSpecialKeys)((((((SG2005.GridSpecialKeys.GA_ARROWS | SG2005.GridSpecialKeys.GA_ENTERKEY) 
				| SG2005.GridSpecialKeys.GA_F2KEY) 
				| SG2005.GridSpecialKeys.GA_DELKEY) 
				| SG2005.GridSpecialKeys.GA_PAGEKEYS) 
				| SG2005.GridSpecialKeys.GA_CTRLPAGEKEYS)));
			this.grid2.TabIndex = 8;
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(8, 319);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(80, 16);
			this.label36.TabIndex = 14;
			this.label36.Text = "Počet vozidel:";
			// 
			// celkem
			// 
			this.celkem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.celkem.Location = new System.Drawing.Point(295, 316);
			this.celkem.Name = "celkem";
			this.celkem.ReadOnly = true;
			this.celkem.Size = new System.Drawing.Size(80, 20);
			this.celkem.TabIndex = 13;
			this.celkem.Text = "";
			this.celkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// vozidel
			// 
			this.vozidel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.vozidel.Location = new System.Drawing.Point(81, 316);
			this.vozidel.Name = "vozidel";
			this.vozidel.ReadOnly = true;
			this.vozidel.Size = new System.Drawing.Size(56, 20);
			this.vozidel.TabIndex = 12;
			this.vozidel.Text = "";
			this.vozidel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// buttonAddRow
			// 
			this.buttonAddRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddRow.Location = new System.Drawing.Point(493, 316);
			this.buttonAddRow.Name = "buttonAddRow";
			this.buttonAddRow.TabIndex = 11;
			this.buttonAddRow.Text = "Přidat";
			this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
			// 
			// buttonDelRow
			// 
			this.buttonDelRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDelRow.Location = new System.Drawing.Point(653, 316);
			this.buttonDelRow.Name = "buttonDelRow";
			this.buttonDelRow.TabIndex = 10;
			this.buttonDelRow.Text = "Odebrat";
			this.buttonDelRow.Click += new System.EventHandler(this.buttonDelRow_Click);
			// 
			// buttonChangeRow
			// 
			this.buttonChangeRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonChangeRow.Location = new System.Drawing.Point(573, 316);
			this.buttonChangeRow.Name = "buttonChangeRow";
			this.buttonChangeRow.TabIndex = 9;
			this.buttonChangeRow.Text = "Změnit";
			this.buttonChangeRow.Click += new System.EventHandler(this.buttonChangeRow_Click);
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(144, 319);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(160, 16);
			this.label37.TabIndex = 15;
			this.label37.Text = "Celkem záloha na toto období:";
			// 
			// seznamFirem
			// 
			this.seznamFirem.AllowDrop = true;
			this.seznamFirem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.seznamFirem.Location = new System.Drawing.Point(56, 8);
			this.seznamFirem.Name = "seznamFirem";
			this.seznamFirem.Size = new System.Drawing.Size(200, 21);
			this.seznamFirem.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Firma:";
			// 
			// butPrint
			// 
			this.butPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butPrint.Location = new System.Drawing.Point(413, 316);
			this.butPrint.Name = "butPrint";
			this.butPrint.TabIndex = 21;
			this.butPrint.Text = "Tisk";
			this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
			// 
			// DanZalohy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(762, 448);
			this.Controls.Add(this.seznamFirem);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DanZalohy";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Zálohy na silniční daň";
			this.Load += new System.EventHandler(this.DanZalohy_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabZalohy.ResumeLayout(false);
			this.tabRozpis.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The form is closed and then disposed explicitly, so it cannot be shown again after OK.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Close();
			Dispose();
		}

		private void DanZalohy_Load(object sender, System.EventArgs e)
		{
			// Example: year 2008 appends " za rok 2008" to the title.
			Text							= Text + " za rok " + _rok.ToString();

			// The filler has to exist before any Param or Control call. The company and year
			// parameters and grid1's wrapper are all registered before Select is called.
			_filler							= new FormFiller(this, "form.danzalohy.xml");
			// A company is preselected only for ids above zero.
			if ( _firma > 0 )
				_filler.Param("seznamFirem", _firma);

			wrapper							= new DataGridWrapper(grid1, "grid.danzalohy.xml", "danzalohy", "danzalohy_update", "danzalohy_insert", "danzalohy_delete");
			_filler.Control("wrapper", wrapper);

			_filler.Param("rok", _rok);

			_filler.Select();

			string gridRows					= "grid.danradky.xml";
			// Years after 2007 use the 2008 row layout. Keep this test in step with the XSLT
			// choice in butPrint_Click.
			if ( this._rok > 2007 )
				gridRows					= "grid.danradky2008.xml";
			wrapper2						= new DataGridWrapper(grid2, gridRows, "zalohy_rows", "danauta_update");
			wrapper3						= new DataGridWrapper(grid3, "grid.danplatby.xml","danplatby", "danauta_update");
			LoadRows();
			Payments();

			// Subscribed only after wrapper2 and wrapper3 exist, because the handlers call
			// LoadRows and Payments, which use both.
			wrapper.OnEditEnd				+= new DataGridWrapper.OnEditEndEventHandler(this.wrapper_OnEditEnd);
			// Both events share one handler, so selecting a company or changing the company list
			// reloads the quarter rows and the payments.
			_filler.AfterGroupSelected		+= new FormFiller.AfterGroupSelectedEventHandler(this.filler_AfterGroupSelected);
			_filler.AfterGroupListChanged	+= new FormFiller.AfterGroupListChangedEventHandler(this.filler_AfterGroupSelected);
		}

		private void filler_AfterGroupSelected(object sender, FormFillerEventArgs e)
		{
			LoadRows();
			Payments();
		}

		/// <summary>
		/// Only acts when a company is selected. The count returned by danauta_prepare decides
		/// which dialog supplies the value passed to zalohy_createrows.
		/// </summary>
		private void buttonVypocet_Click(object sender, System.EventArgs e)
		{
			int			result = 0;

			if( seznamFirem.SelectedIndex != -1 )
			{
				// Если есть какая-нибудь запись, то записи будем добавлять; иначе открывается окошко с месяцами
				if ( Convert.ToInt32 ( Execution.Sql.ExecToValue("danauta_prepare", _filler.ControlValue("seznamFirem"), _rok ) ) > 0 )
				{
					// The combo value is converted to int for the dialog, while the SQL calls
					// receive it unconverted.
					DanAuta auta						= new DanAuta( Convert.ToInt32( _filler.ControlValue("seznamFirem") ), _rok );
					result								= auta.ShowZalohy();
				}
				else
				{
					DanObdobi obdobi					= new DanObdobi();
					result								= obdobi.ShowForm();
				}

				// A result of 0 creates no rows and leaves the grids unchanged.
				if ( result == 0 )
					return;

				// Rows are created for the selected company and year from the dialog result, and
				// then both tabs are reloaded.
				Execution.Sql.Execute("zalohy_createrows", _filler.ControlValue("seznamFirem"), _rok, result);
				LoadRows();
				Payments();
			}
		}

		/// <summary>
		/// Reloads grid2 and the vehicle count and quarter total. The same company, year and
		/// quarter are passed to both procedures, so the grid and the totals always describe the
		/// same quarter.
		/// </summary>
		private void LoadRows()
		{
			if( seznamFirem.SelectedIndex != -1 )
			{
				int				type;

				type									= 0;
				// Quarter 1 to 4 from the checked radio button. It stays 0 only if none is
				// checked, and r1 starts checked.
				if ( this.r1.Checked == true )
					type								= 1;
				if ( this.r2.Checked == true )
					type								= 2;
				if ( this.r3.Checked == true )
					type								= 3;
				if ( this.r4.Checked == true )
					type								= 4;
				// Example: r3 checked gives type 3, so grid2 shows the third quarter of the year.
				wrapper2.Select(_filler.ControlValue("seznamFirem"), _rok, type);
				
				System.Data.SqlClient.SqlDataReader		reader;
				reader									= Execution.Sql.ExecToRow("zalohy_sumrows", _filler.ControlValue("seznamFirem"), _rok, type);
				// With no sum row, the previous counts stay on screen.
				if ( reader.Read() )
				{
					vozidel.Text						= reader["pocet"].ToString();
					celkem.Text							= reader["celkem"].ToString();
				}
				// The reader is closed on both paths, whether or not a sum row was read.
				reader.Close();
			}
		}

		/// <summary>
		/// The totals are refreshed before grid3 is reselected. The whole refresh is skipped when
		/// no company is selected.
		/// </summary>
		private void Payments()
		{
			if( seznamFirem.SelectedIndex != -1 )
			{
				this.CelkemPaZ();
				wrapper3.Select(_filler.ControlValue("seznamFirem"), _rok);
			}
		}

		/// <summary>
		/// Refreshes the totals after each edit in grid1.
		/// </summary>
		private void wrapper_OnEditEnd(object sender, PropertyEventArgs e)
		{
			this.CelkemPaZ();
		}

		/// <summary>
		/// Reads both payment totals from one danplatby_count row. If the procedure returns no row,
		/// the old text stays in the boxes. Unlike its other callers, this method does not check
		/// the combo selection itself.
		/// </summary>
		private void CelkemPaZ()
		{
			System.Data.SqlClient.SqlDataReader		reader;
			reader									= Execution.Sql.ExecToRow("danplatby_count", _filler.ControlValue("seznamFirem"), _rok);
			if ( reader.Read() )
			{
				celkem1.Text						= reader["celkem"].ToString();
				celkem2.Text						= reader["zalohy"].ToString();
			}
			reader.Close();
		}

		/// <summary>
		/// CheckedChanged fires for the button being cleared and the one being set, so switching
		/// quarters runs LoadRows twice. Each run reads the current state, so both give the same
		/// result.
		/// </summary>
		private void r1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.LoadRows();
		}

		private void r2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.LoadRows();
		}

		private void r3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.LoadRows();
		}

		private void r4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.LoadRows();
		}

		/// <summary>
		/// A new row is always created for the checked quarter. Both tabs are reloaded after the
		/// dialog closes, whatever result the dialog returns.
		/// </summary>
		private void buttonAddRow_Click(object sender, System.EventArgs e)
		{
			if( seznamFirem.SelectedIndex != -1 )
			{
				int				oddel;

				oddel									= 0;
				if ( this.r1.Checked == true )
					oddel								= 1;
				if ( this.r2.Checked == true )
					oddel								= 2;
				if ( this.r3.Checked == true )
					oddel								= 3;
				if ( this.r4.Checked == true )
					oddel								= 4;

				// Id 0 is passed for a new row. Editing passes the Tag id of the selected row.
				DanRadek	radek						= new DanRadek(Convert.ToInt32( _filler.ControlValue("seznamFirem") ), _rok, oddel, 0);

				radek.ShowDialog();

				LoadRows();
				Payments();
			}
		}

		private void buttonChangeRow_Click(object sender, System.EventArgs e)
		{
			// Row 0 is never treated as a data row. A row whose first cell has no Tag has no id to
			// edit or delete.
			if( wrapper2.Row != 0 && grid2[wrapper2.Row,0].Tag != null )
			{
				int				oddel;

				oddel									= 0;
				if ( this.r1.Checked == true )
					oddel								= 1;
				if ( this.r2.Checked == true )
					oddel								= 2;
				if ( this.r3.Checked == true )
					oddel								= 3;
				if ( this.r4.Checked == true )
					oddel								= 4;

				// The id of the edited row is read from the Tag of column 0 of the current grid2
				// row.
				DanRadek	radek						= new DanRadek(Convert.ToInt32( _filler.ControlValue("seznamFirem") ), _rok, oddel, Convert.ToInt32( grid2[wrapper2.Row,0].Tag ));

				radek.ShowDialog();

				LoadRows();
				Payments();
			}
		}

		/// <summary>
		/// Uses the same row and Tag test as the change handler. The row is deleted by its Tag id
		/// only after the user answers Yes, and then both tabs are reloaded.
		/// </summary>
		private void buttonDelRow_Click(object sender, System.EventArgs e)
		{
			if( wrapper2.Row != 0 && grid2[wrapper2.Row,0].Tag != null )
			{
				if ( DialogResult.Yes == MessageBox.Show( "Chcete smazat zvolený řádek ?", "Smazat řadek.", MessageBoxButtons.YesNo) )
				{
					Execution.Sql.Execute("danradek_delete", Convert.ToInt32( grid2[wrapper2.Row,0].Tag ));
					LoadRows();
					Payments();
				}
			}
		}

		/// <summary>
		/// Builds the quarter report in three steps: template parameters from the sum row, an XML
		/// document of the print rows, and an HTML file produced by the XSLT.
		/// </summary>
		private void butPrint_Click(object sender, System.EventArgs e)
		{
			int			oddel;
			string		typ;
			string		firma		= "";
			string		celkem29	= "";
			string		celkem24	= "";
			string		celkem27	= "";
			string		celkem28	= "";
			string		celkem31	= "";

			if ( seznamFirem.SelectedIndex == -1 )
				return;

			// The quarter number is chosen from the same radio buttons as in LoadRows, and the
			// title text for the report is chosen alongside it.
			oddel		= 0;
			typ			= "";
			if ( this.r1.Checked == true )
			{
				oddel	= 1;
				typ		= "I. čtvrtletí (leden - březen) ";
			}
			if ( this.r2.Checked == true )
			{
				oddel	= 2;
				typ		= "II. čtvrtletí (duben - červen) ";
			}
			if ( this.r3.Checked == true )
			{
				oddel	= 3;
				typ		= "III. čtvrtletí (červenec - září) ";
			}
			if ( this.r4.Checked == true )
			{
				oddel	= 4;
				typ		= "IV. období (říjen - listopad) ";
			}
			// Example: r1 checked and year 2008 give "I. čtvrtletí (leden - březen) roku 2008".
			typ			= typ + "roku " + this._rok.ToString();

			System.Data.SqlClient.SqlDataReader		reader;
			// This uses the same sum procedure as LoadRows. Here the company name and the five
			// total columns are read instead of the vehicle count and total.
			reader										= Execution.Sql.ExecToRow("zalohy_sumrows", _filler.ControlValue("seznamFirem"), _rok, oddel);
			// With no sum row, the firm and all totals go to the template as empty strings.
			if ( reader.Read() )
			{
				firma									= reader["firma"].ToString();
				celkem29								= reader["celkem29"].ToString();
				celkem24								= reader["celkem24"].ToString();
				celkem27								= reader["celkem27"].ToString();
				celkem28								= reader["celkem28"].ToString();
				celkem31								= reader["celkem31"].ToString();
			}
			reader.Close();

			XslTransform								xslt = new XslTransform();
			string xsltname								= "zsd.xslt";
			// Same year split as the grid layout in DanZalohy_Load.
			if ( this._rok > 2007 )
				xsltname								= "zsd2008.xslt";
			// The template is loaded from the program path, so the chosen file must be there.
			xslt.Load(Execution.Path + xsltname);

			XsltArgumentList							argsList = null;
			argsList									= new XsltArgumentList();
			// The company name and the totals reach the template only as parameters. None of them
			// is placed in the XML document.
			argsList.AddParam("firma", "", firma);
			argsList.AddParam("otext", "", typ);
			argsList.AddParam("zaloha29", "", celkem29);
			argsList.AddParam("zaloha24", "", celkem24);
			argsList.AddParam("zaloha27", "", celkem27);
			argsList.AddParam("zaloha28", "", celkem28);
			argsList.AddParam("zaloha31", "", celkem31);

			// Создаем Memory для сбора данных
			MemoryStream								msresult = null;
			msresult									= new MemoryStream();
			XmlTextWriter								xtresult = null;
			xtresult									=  new XmlTextWriter(msresult, null);
			// Начало документа. Сбор данных
			xtresult.WriteStartDocument();

			// The root element holds a firma element with fixed text and a radky element, which
			// receives the row XML.
			xtresult.WriteStartElement("zalohy");
				xtresult.WriteStartElement("firma");
					xtresult.WriteString("Firma název");
				xtresult.WriteEndElement();

				xtresult.WriteStartElement("radky");

				XmlReader								xreader = null;
				// Row XML for the same company, year and quarter as the sum row above.
				xreader									= Execution.Sql.ExecToXReader("zalohy_printrows", _filler.ControlValue("seznamFirem"), _rok, oddel);

				// Skips to the first element of the row XML. WriteNode with true moves the reader
				// past each node it copies, so the loop below copies every top-level row in turn.
				// If the reader has no element, nothing is copied and "radky" stays empty.
				do {
					if ( !xreader.Read() )
						break;
				} while (xreader.NodeType != XmlNodeType.Element);

				while ( !xreader.EOF )
					xtresult.WriteNode(xreader, true);
				
				xreader.Close();

				xtresult.WriteEndElement();
				xtresult.WriteEndElement();
			// Завершение формирования документа
			xtresult.WriteEndDocument();
			// Flush has to happen before the stream is rewound and loaded, or XmlDocument may see
			// incomplete XML.
			xtresult.Flush();

			// Результирующий документ в MemoryStream
			msresult.Position							= 0;

			XmlDocument									xresult = new XmlDocument();
			// The document is loaded from the rewound stream, so the XSLT reads the complete
			// content written above.
			xresult.Load(msresult);

			// Closing the writer also closes the MemoryStream, so it must stay after the load.
			xtresult.Close();

			// И вывод
			XmlTextWriter								xwriter = null;
			// Any exception while creating the writer or transforming is swallowed. The finally
			// block still closes the writer, which releases the file before it is opened below.
			try
			{
				// The output file at a fixed name in the program path is overwritten on each
				// print.
				xwriter									= new XmlTextWriter(Execution.Path + "ReportHTML.htm", null);
				xslt.Transform(xresult, argsList, xwriter, null);
			}
			catch {}
			finally
			{
				if (xwriter != null)
					xwriter.Close();
			}
			if ( File.Exists( Execution.Path + "ReportHTML.htm" ) )
			{
				try
				{
					// The HTML file is opened with the program the system associates with it. If
					// that fails, an error box is shown.
					System.Diagnostics.Process.Start( Execution.Path + "ReportHTML.htm");
				}
				catch
				{
					MessageBox.Show("Chyba při otevírání souboru HTML.", "Chyba tisku.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}

		}
	}
}
