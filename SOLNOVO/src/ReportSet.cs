/*
 * Edits the ReportSetUp handed to ShowForm as one modal step of a wizard. On load it restores the
 * saved period, fills the purpose and driver combos and loads the car, contact and column grids.
 * The period controls keep the two date pickers in step: the year option gives a whole year, the
 * month option a whole month, and the explicit period keeps the picked dates. Each period change
 * reloads both combos for the report's DateFrom and DateTo. Show saves the choices, runs the head
 * and data queries into one XML document, turns it into an HTML file with the report's XSLT
 * template and opens that file. Back and Close only set the next Step and close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FlatControls;
using System.Data.SqlClient;
using XmlServer;

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using System.Xml;
using System.Xml.Xsl;
using System.IO;

namespace SOLNOVO
{
	/// <summary>
	/// Wizard step for the report settings. ShowForm shows it modally and returns the same
	/// ReportSetUp, with the choices and the next Step written into it.
	/// </summary>
	public class ReportSet : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupObdobi;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label label5;
		private FlatControls.FlatDateTimePicker datumOd;
		private FlatControls.FlatComboBox comboMesic;
		private FlatControls.FlatComboBox comboRok;
		private FlatControls.FlatRadioButton optionBetween;
		private FlatControls.FlatRadioButton optionMonth;
		private FlatControls.FlatRadioButton optionYear;
		private FlatControls.FlatButton buttonClose;
		private FlatControls.FlatButton buttonBack;

		/// <summary>
		/// Set only by ShowForm. ReportSet_Load and every handler read it, so the form must be
		/// opened through ShowForm.
		/// </summary>
		private ReportSetUp _report = null;
		/// <summary>
		/// Per row, column 0's Tag holds the car id, column 1 holds the check box and column 5
		/// holds the firm id. Row 0 is the header.
		/// </summary>
		private SG2005.Grid gridAuta = null;//rpsetauta
		private System.Windows.Forms.Label lText;
		private FlatControls.FlatDateTimePicker datumDo;
		private SG2005.Grid gridKontakty;//rpsetkontakty xml
		private DataGridWrapper wrapperAuta;
		private DataGridWrapper wrapperKontakty;
		private DataGridWrapper wrapperCols;
		private FlatControls.FlatButton buttonShow;
		/// <summary>
		/// Per row, column 0's Tag names an XSLT parameter and column 1 holds the check box. Row 0
		/// is the header.
		/// </summary>
		private SG2005.Grid gridCols;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupMoznosti;
		private FlatControls.FlatComboBox comboUcel;
		private System.Windows.Forms.Label label3;
		private FlatControls.FlatComboBox comboKontakt;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.Container components = null;
		
		public ReportSet()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSet));
			this.buttonBack = new FlatControls.FlatButton();
			this.buttonClose = new FlatControls.FlatButton();
			this.labelName = new System.Windows.Forms.Label();
			this.groupObdobi = new System.Windows.Forms.GroupBox();
			this.datumDo = new FlatControls.FlatDateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.datumOd = new FlatControls.FlatDateTimePicker();
			this.comboMesic = new FlatControls.FlatComboBox();
			this.comboRok = new FlatControls.FlatComboBox();
			this.optionBetween = new FlatControls.FlatRadioButton();
			this.optionMonth = new FlatControls.FlatRadioButton();
			this.optionYear = new FlatControls.FlatRadioButton();
			this.gridAuta = new SG2005.Grid();
			this.lText = new System.Windows.Forms.Label();
			this.gridKontakty = new SG2005.Grid();
			this.buttonShow = new FlatControls.FlatButton();
			this.gridCols = new SG2005.Grid();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupMoznosti = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboKontakt = new FlatControls.FlatComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboUcel = new FlatControls.FlatComboBox();
			this.groupObdobi.SuspendLayout();
			this.groupMoznosti.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonBack
			// 
			this.buttonBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBack.Location = new System.Drawing.Point(472, 456);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(96, 23);
			this.buttonBack.TabIndex = 0;
			this.buttonBack.Text = "< Zpět na výběr";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonClose.Location = new System.Drawing.Point(677, 456);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Zavřít";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labelName.Location = new System.Drawing.Point(8, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(88, 16);
			this.labelName.TabIndex = 2;
			this.labelName.Text = "Vybraný report:";
			// 
			// groupObdobi
			// 
			this.groupObdobi.Controls.Add(this.datumDo);
			this.groupObdobi.Controls.Add(this.label5);
			this.groupObdobi.Controls.Add(this.datumOd);
			this.groupObdobi.Controls.Add(this.comboMesic);
			this.groupObdobi.Controls.Add(this.comboRok);
			this.groupObdobi.Controls.Add(this.optionBetween);
			this.groupObdobi.Controls.Add(this.optionMonth);
			this.groupObdobi.Controls.Add(this.optionYear);
			this.groupObdobi.Location = new System.Drawing.Point(8, 32);
			this.groupObdobi.Name = "groupObdobi";
			this.groupObdobi.Size = new System.Drawing.Size(744, 56);
			this.groupObdobi.TabIndex = 3;
			this.groupObdobi.TabStop = false;
			this.groupObdobi.Text = "Zvolte období";
			// 
			// datumDo
			// 
			this.datumDo.Checked = false;
			this.datumDo.Location = new System.Drawing.Point(608, 22);
			this.datumDo.Name = "datumDo";
			this.datumDo.ShowCheckBox = true;
			this.datumDo.Size = new System.Drawing.Size(120, 20);
			this.datumDo.TabIndex = 18;
			this.datumDo.CloseUp += new System.EventHandler(this.datumOdDo_ValueClosedUpChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(584, 25);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(24, 16);
			this.label5.TabIndex = 17;
			this.label5.Text = "do";
			// 
			// datumOd
			// 
			this.datumOd.Checked = false;
			this.datumOd.Location = new System.Drawing.Point(456, 22);
			this.datumOd.Name = "datumOd";
			this.datumOd.ShowCheckBox = true;
			this.datumOd.Size = new System.Drawing.Size(120, 20);
			this.datumOd.TabIndex = 11;
			this.datumOd.CloseUp += new System.EventHandler(this.datumOdDo_ValueClosedUpChanged);
			// 
			// comboMesic
			// 
			this.comboMesic.AllowDrop = true;
			this.comboMesic.Items.AddRange(new object[] {
															"Leden",
															"Únor",
															"Březen",
															"Duben",
															"Květen",
															"Červen",
															"Červenec",
															"Srpen",
															"Září",
															"Říjen",
															"Listopad",
															"Prosinec"});
			this.comboMesic.Location = new System.Drawing.Point(240, 23);
			this.comboMesic.Name = "comboMesic";
			this.comboMesic.Size = new System.Drawing.Size(96, 21);
			this.comboMesic.TabIndex = 16;
			this.comboMesic.SelectedIndexChanged += new System.EventHandler(this.comboMesic_SelectedIndexChanged);
			// 
			// comboRok
			// 
			this.comboRok.AllowDrop = true;
			this.comboRok.Items.AddRange(new object[] {
														  "2000",
														  "2001",
														  "2002",
														  "2003",
														  "2004",
														  "2005",
														  "2006",
														  "2007",
														  "2008",
														  "2009",
														  "2010",
														  "2011",
														  "2012",
														  "2013",
														  "2014",
														  "2015",
														  "2016",
														  "2017",
														  "2018",
														  "2019",
														  "2020",
														  "2021",
														  "2022",
														  "2023",
														  "2024",
														  "2025"});
			this.comboRok.Location = new System.Drawing.Point(72, 22);
			this.comboRok.Name = "comboRok";
			this.comboRok.Size = new System.Drawing.Size(72, 21);
			this.comboRok.TabIndex = 15;
			this.comboRok.SelectedIndexChanged += new System.EventHandler(this.comboRok_SelectedIndexChanged);
			// 
			// optionBetween
			// 
			this.optionBetween.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.optionBetween.Location = new System.Drawing.Point(376, 24);
			this.optionBetween.Name = "optionBetween";
			this.optionBetween.Size = new System.Drawing.Size(80, 16);
			this.optionBetween.TabIndex = 14;
			this.optionBetween.Text = "Období od";
			this.optionBetween.CheckedChanged += new System.EventHandler(this.optionBetween_CheckedChanged);
			// 
			// optionMonth
			// 
			this.optionMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.optionMonth.Location = new System.Drawing.Point(184, 24);
			this.optionMonth.Name = "optionMonth";
			this.optionMonth.Size = new System.Drawing.Size(72, 16);
			this.optionMonth.TabIndex = 13;
			this.optionMonth.Text = "Měsíc";
			this.optionMonth.CheckedChanged += new System.EventHandler(this.optionMonth_CheckedChanged);
			// 
			// optionYear
			// 
			this.optionYear.BackColor = System.Drawing.SystemColors.Control;
			this.optionYear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.optionYear.Location = new System.Drawing.Point(8, 24);
			this.optionYear.Name = "optionYear";
			this.optionYear.Size = new System.Drawing.Size(72, 16);
			this.optionYear.TabIndex = 12;
			this.optionYear.Text = "Celý rok";
			this.optionYear.UseVisualStyleBackColor = false;
			this.optionYear.CheckedChanged += new System.EventHandler(this.optionYear_CheckedChanged);
			// 
			// gridAuta
			// 
			this.gridAuta.AutoSizeMinHeight = 10;
			this.gridAuta.AutoSizeMinWidth = 10;
			this.gridAuta.AutoStretchColumnsToFitWidth = false;
			this.gridAuta.AutoStretchRowsToFitHeight = false;
			this.gridAuta.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridAuta.CustomSort = false;
			this.gridAuta.GridToolTipActive = true;
			this.gridAuta.Location = new System.Drawing.Point(8, 167);
			this.gridAuta.Name = "gridAuta";
			this.gridAuta.Size = new System.Drawing.Size(440, 281);
			this.gridAuta.SpecialKeys = ((SG2005.GridSpecialKeys)(((((SG2005.GridSpecialKeys.Arrows | SG2005.GridSpecialKeys.PageDownUp) 
				| SG2005.GridSpecialKeys.CtrlPageDownUp) 
				| SG2005.GridSpecialKeys.CtrlAltArrowsHomeEnd) 
				| SG2005.GridSpecialKeys.Tab) 
				| SG2005.GridSpecialKeys.F2));
			this.gridAuta.TabIndex = 8;
			// 
			// lText
			// 
			this.lText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lText.Location = new System.Drawing.Point(104, 8);
			this.lText.Name = "lText";
			this.lText.Size = new System.Drawing.Size(576, 16);
			this.lText.TabIndex = 9;
			// 
			// gridKontakty
			// 
			this.gridKontakty.AutoSizeMinHeight = 10;
			this.gridKontakty.AutoSizeMinWidth = 10;
			this.gridKontakty.AutoStretchColumnsToFitWidth = false;
			this.gridKontakty.AutoStretchRowsToFitHeight = false;
			this.gridKontakty.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridKontakty.CustomSort = false;
			this.gridKontakty.GridToolTipActive = true;
			this.gridKontakty.Location = new System.Drawing.Point(8, 456);
			this.gridKontakty.Name = "gridKontakty";
			this.gridKontakty.Size = new System.Drawing.Size(440, 24);
			this.gridKontakty.SpecialKeys = ((SG2005.GridSpecialKeys)(((((SG2005.GridSpecialKeys.Arrows | SG2005.GridSpecialKeys.PageDownUp) 
				| SG2005.GridSpecialKeys.CtrlPageDownUp) 
				| SG2005.GridSpecialKeys.CtrlAltArrowsHomeEnd) 
				| SG2005.GridSpecialKeys.Tab) 
				| SG2005.GridSpecialKeys.F2));
			this.gridKontakty.TabIndex = 10;
			this.gridKontakty.Visible = false;
			// 
			// buttonShow
			// 
			this.buttonShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonShow.Location = new System.Drawing.Point(575, 456);
			this.buttonShow.Name = "buttonShow";
			this.buttonShow.Size = new System.Drawing.Size(96, 23);
			this.buttonShow.TabIndex = 11;
			this.buttonShow.Text = "Zobrazit report";
			this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
			// 
			// gridCols
			// 
			this.gridCols.AutoSizeMinHeight = 10;
			this.gridCols.AutoSizeMinWidth = 10;
			this.gridCols.AutoStretchColumnsToFitWidth = false;
			this.gridCols.AutoStretchRowsToFitHeight = false;
			this.gridCols.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridCols.CustomSort = false;
			this.gridCols.GridToolTipActive = true;
			this.gridCols.Location = new System.Drawing.Point(464, 167);
			this.gridCols.Name = "gridCols";
			this.gridCols.Size = new System.Drawing.Size(288, 281);
			this.gridCols.SpecialKeys = ((SG2005.GridSpecialKeys)(((((SG2005.GridSpecialKeys.Arrows | SG2005.GridSpecialKeys.PageDownUp) 
				| SG2005.GridSpecialKeys.CtrlPageDownUp) 
				| SG2005.GridSpecialKeys.CtrlAltArrowsHomeEnd) 
				| SG2005.GridSpecialKeys.Tab) 
				| SG2005.GridSpecialKeys.F2));
			this.gridCols.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 148);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Zvolte vozidlo";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(461, 148);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(216, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "Zvolte sloupce, které se mají zobrazovat";
			// 
			// groupMoznosti
			// 
			this.groupMoznosti.Controls.Add(this.label4);
			this.groupMoznosti.Controls.Add(this.comboKontakt);
			this.groupMoznosti.Controls.Add(this.label3);
			this.groupMoznosti.Controls.Add(this.comboUcel);
			this.groupMoznosti.Location = new System.Drawing.Point(8, 95);
			this.groupMoznosti.Name = "groupMoznosti";
			this.groupMoznosti.Size = new System.Drawing.Size(744, 50);
			this.groupMoznosti.TabIndex = 15;
			this.groupMoznosti.TabStop = false;
			this.groupMoznosti.Text = "Možnost výběru jízd";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(417, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Řidič";
			// 
			// comboKontakt
			// 
			this.comboKontakt.AllowDrop = true;
			this.comboKontakt.Location = new System.Drawing.Point(456, 18);
			this.comboKontakt.Name = "flatComboBox1";
			this.comboKontakt.Size = new System.Drawing.Size(272, 21);
			this.comboKontakt.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Účel jízdy";
			// 
			// comboUcel
			// 
			this.comboUcel.AllowDrop = true;
			this.comboUcel.Location = new System.Drawing.Point(72, 19);
			this.comboUcel.Name = "comboUcel";
			this.comboUcel.Size = new System.Drawing.Size(264, 21);
			this.comboUcel.TabIndex = 0;
			// 
			// ReportSet
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(762, 486);
			this.Controls.Add(this.groupMoznosti);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gridCols);
			this.Controls.Add(this.buttonShow);
			this.Controls.Add(this.gridKontakty);
			this.Controls.Add(this.lText);
			this.Controls.Add(this.gridAuta);
			this.Controls.Add(this.groupObdobi);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportSet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Nastavení reportu";
			this.Load += new System.EventHandler(this.ReportSet_Load);
			this.groupObdobi.ResumeLayout(false);
			this.groupMoznosti.ResumeLayout(false);
			this.groupMoznosti.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void ReportSet_Load(object sender, System.EventArgs e)
		{
			datumOd.ShowCheckBox = false;
			datumDo.ShowCheckBox = false;
			lText.Text = _report.Detail.Name;
			// The listed years end at 2025, so the years up to the report's year are added after them.
			while( comboRok.Items.Count - 1 < _report.YearIndex )
				comboRok.Items.Add((comboRok.Items.Count + 2000).ToString());
			// The else below covers only the year assignment; the month, dates and options after
			// it are always restored.
			if( comboRok.Items.Count - 1 < _report.YearIndex )
			{
				comboRok.SelectedIndex = comboRok.Items.Count - 1;
				_report.YearIndex = comboRok.Items.Count - 1;
				optionYear.Checked = true;
			}
			else
			// Order matters. Setting the year re-derives the month range, and setting the month
			// forces the month option on. The saved dates are restored after that, and the option
			// flags come last so they win.
			comboRok.SelectedIndex = _report.YearIndex;
			comboMesic.SelectedIndex = _report.MonthIndex;
			datumOd.Value = _report.PeriodFrom;
			datumDo.Value = _report.PeriodTo;
			datumOd.Value = _report.PeriodFrom;
			datumDo.Value = _report.PeriodTo;
			// Checking the year or month option runs its handler, which rebuilds both dates from
			// the combos. Checking the period option does nothing, so the restored dates stay.
			optionYear.Checked = _report.YearSelected;
			optionMonth.Checked = _report.MonthSelected;
			optionBetween.Checked = _report.PeriodSelected;
			// Called here as well so both combos are filled once, whichever handlers did or did
			// not run above.
			loadSubFilters();
			wrapperAuta = new DataGridWrapper(gridAuta, "grid.rpsetauta.xml", false, false);	
			wrapperAuta.SelectCommand = _report.Detail.CarQuery;
			wrapperAuta.UpdateEnabled = false;
			wrapperAuta.RowHeight = 18;
			wrapperAuta.Load();
			wrapperAuta.Select();
			// The edit handler is attached after the first Select, so it only reacts to later
			// edits.
			wrapperAuta.OnEditEnd += new DataGridWrapper.OnEditEndEventHandler(wrapperAuta_OnEditEnd);
			wrapperKontakty = new DataGridWrapper(gridKontakty, "grid.rpsetkontakty.xml", false, false);	
			wrapperKontakty.SelectCommand = "rpset_kontakty";
			wrapperKontakty.UpdateEnabled = false;
			wrapperKontakty.RowHeight = 18;
			wrapperKontakty.Load();
			wrapperKontakty.Select();
			wrapperCols = new DataGridWrapper(gridCols, "grid.kjfcols.xml", false, false);	
			wrapperCols.UpdateEnabled = false;
			wrapperCols.RowHeight = 18;
			wrapperCols.Load();
			// The column grid is filled from the config element of the Detail.Columns XML, not
			// from a query.
			wrapperCols.SelectXml(Execution.Xml.Document(_report.Detail.Columns).SelectSingleNode("config"));
			
		}

		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			// Save the choices first so the earlier step still has them.
			SaveReport();
			// The caller reads Step to decide which wizard step to show next.
			_report.Step = WizardStep.Step1;
			this.Close();
		}

		/// <summary>
		/// Copies the control state into _report. Back and Show call it, but Close does not, so
		/// closing drops the changes. A combo with nothing selected gives -1, the same id as its
		/// "all" entry. For example, a purpose item named "12" gives SubjectId 12.
		/// </summary>
		private void SaveReport()
		{
			_report.YearSelected = optionYear.Checked;
			_report.MonthSelected = optionMonth.Checked;
			_report.PeriodSelected = optionBetween.Checked;
			_report.YearIndex = comboRok.SelectedIndex;
			_report.MonthIndex = comboMesic.SelectedIndex;
			_report.PeriodFrom = datumOd.Value;
			_report.PeriodTo = datumDo.Value;
			ListItem item = (ListItem)comboUcel.SelectedItem;
			ListItem kontakt = (ListItem)comboKontakt.SelectedItem;
			_report.SubjectId = item != null ? int.Parse(item.Name) : -1;
			_report.ContactId = kontakt != null ? int.Parse(kontakt.Name) : -1;
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// End tells the caller to leave the wizard.
			_report.Step = WizardStep.End;
			this.Close();
		}	

		/// <summary>
		/// Blocks until the form closes, then returns the same object it was given, now updated.
		/// </summary>
		public ReportSetUp ShowForm(ReportSetUp report)
		{
			_report = report;
			this.ShowDialog();
			return _report;
		}

		private void wrapperAuta_OnEditEnd(object sender, PropertyEventArgs e)
		{
			// With any other Cars setting, several cars may stay checked. buttonShow then uses the
			// last checked one.
			if( _report.Detail.Cars == ReportPanel.Yes )
			{
				wrapperAuta.OnEditEnd -= new DataGridWrapper.OnEditEndEventHandler(this.wrapperAuta_OnEditEnd);
				for(int i=0; i < gridAuta.RowsCount; i++)
				{
					// When Detail.Cars is ReportPanel.Yes, only one car can stay checked: every
					// tagged row except the edited one is cleared. The handler is detached around
					// the loop so its own edits cannot re-enter it.
					if( gridAuta[i, 0].Tag != null && gridAuta[i, 0].Tag.ToString().Equals(e.Name) == false )
					{
						gridAuta[i, 1].Value = false;
					}
				}
				wrapperAuta.OnEditEnd += new DataGridWrapper.OnEditEndEventHandler(this.wrapperAuta_OnEditEnd);
			}
		}

		private void buttonShow_Click(object sender, System.EventArgs e)
		{
			SaveReport();
			// Zero means that no checked car was found.
			int auto = 0;
			int firma = 0;
			// Row 0 is the header. If several cars are checked, the last checked row supplies both
			// the car and the firm.
			for(int i=1; i < gridAuta.RowsCount; i++)
			{
				if( Convert.ToBoolean(gridAuta[i, 1].Value) == true )
				{
					auto = Convert.ToInt32(gridAuta[i, 0].Tag);
					firma = Convert.ToInt32(gridAuta[i, 5].Value);
				}
			}
			// The firm is looked up from the car when none came from the grid. auto may still be 0
			// here if no car was checked.
			if( firma == 0 )
			{
				firma = Convert.ToInt32(Execution.Sql.ExecToValue("rpset_autofirma", auto ) );
			}
			
			XslTransform transformer = new XslTransform();
			// The template path is Execution.Path followed directly by Detail.Template, with no
			// separator added.
			transformer.Load(Execution.Path + _report.Detail.Template);

			XsltArgumentList lista = null;
			lista = new XsltArgumentList();
			// Each checked column gets a parameter named by its tag, with the value "1". The last
			// checked column also gets "<tag>end" = "-vpravo". For example, checking km and ucel
			// gives km=1, ucel=1, ucelend=-vpravo. With nothing checked, only datumend is passed.
			string columnYes = "datum";
			for(int i=1; i < gridCols.RowsCount; i++)
			{
				if( Convert.ToBoolean(gridCols[i, 1].Value) == true )
				{
					columnYes = gridCols[i, 0].Tag.ToString();
					lista.AddParam(columnYes, "", "1");
				}
			}
			lista.AddParam(columnYes + "end", "", "-vpravo");
			MemoryStream memStream = null;
			XmlTextWriter xtw = null;
			XmlDocument xmlDoc = null;
			XmlReader xReader = null;
			memStream = new MemoryStream();
			xtw = new XmlTextWriter(memStream, null);
			xtw.WriteStartDocument();
			// The document built here has the shape report/head/… followed by report/data/…, which
			// the template reads.
			xtw.WriteStartElement("report");
			xtw.WriteStartElement("head");
			// Both queries get the same arguments in the same order: car, firm, date range,
			// purpose id and driver id.
			xReader = Execution.Sql.ExecToXReader(_report.Detail.HeadQuery, auto, firma, _report.DateFrom, _report.DateTo, _report.SubjectId, _report.ContactId );
			// Skip to the first element. WriteNode then copies each top-level node and moves the
			// reader past it, so the next loop ends at EOF.
			while(xReader.Read())
			{
				if (xReader.NodeType == XmlNodeType.Element ) 
					break;
			}
			while (!xReader.EOF)
			{
				xtw.WriteNode(xReader,true);
			}  
			xReader.Close();
			xtw.WriteEndElement();
			xtw.WriteStartElement("data");
			xReader = Execution.Sql.ExecToXReader(_report.Detail.DataQuery, auto, firma, _report.DateFrom, _report.DateTo, _report.SubjectId, _report.ContactId );
			Execution.Sql.ExecToTable(_report.Detail.DataQuery, auto, firma, _report.DateFrom, _report.DateTo, _report.SubjectId, _report.ContactId );
			while(xReader.Read())
			{
				if (xReader.NodeType == XmlNodeType.Element ) 
					break;
			}
			while (!xReader.EOF)
			{
				xtw.WriteNode(xReader,true);
			}  
			xReader.Close();
			xtw.WriteEndElement();
			xtw.WriteEndElement();
			xtw.WriteEndDocument();
			xtw.Flush();
			// Rewind the stream before loading, or the document is read from the end.
			memStream.Position = 0;
			xmlDoc = new XmlDocument();
			xmlDoc.Load(memStream);
			xtw.Close();
			XmlTextWriter writer = null;
			// Any failure while writing the HTML is swallowed. The file is opened below only if it
			// exists.
			try 
			{
				// The output name is fixed, so each run overwrites the same HTML file in
				// Execution.Path.
				writer = new XmlTextWriter(Execution.Path + "Kniha_jizd.htm", null);
				transformer.Transform(xmlDoc, lista, writer, null);
			} 
			catch 
			{
			} 
			finally 
			{
				if (  writer != null)
				{
					writer.Close();
				}
			}
			if( File.Exists(Execution.Path + "Kniha_jizd.htm" ) == true )
			{
				try 
				{
					// The file is opened through the shell with the program set for .htm files. A
					// failure there is reported to the user rather than swallowed.
					System.Diagnostics.Process.Start(Execution.Path + "Kniha_jizd.htm");
				} 
				catch 
				{
					MessageBox.Show("Chyba při otevírání souboru HTML.", "Chyba tisku.", MessageBoxButtons.OK, MessageBoxIcon.Error) ;
				}
			}
			}

		/// <summary>
		/// Both combos depend on the report's date range, so they are always rebuilt together after
		/// a period change.
		/// </summary>
		private void loadSubFilters()
		{
			loadComboUcel();
			loadComboKontakt();
		}

		private void loadComboUcel()
		{
			// Items cannot be changed while a DataSource is bound, so the binding is cleared
			// first.
			comboUcel.DataSource = null;
			comboUcel.Items.Clear();

			// SaveReport parses the selected item's Name as an int, so the query's first column
			// must be numeric. The fixed entries are -1 and 0.
			ListItem item = new ListItem("-1", "Všechny účely jízd");
			ListItem item2 = new ListItem("0", "Všechny účely bez soukromých");
			comboUcel.Items.Add(item);
			comboUcel.Items.Add(item2);

			SqlDataReader reader = Execution.Sql.ExecToReader(_report.Detail.SubjectQuery, _report.DateFrom, _report.DateTo);
				
			// Each row gives its id from column 0 and its display text from column 1.
			while (reader.Read()) 
			{ 
				ListItem litem = new ListItem(reader.GetValue(0).ToString(), reader.GetValue(1).ToString());  
				comboUcel.Items.Add(litem); 
			}
			reader.Close();
			comboUcel.Refresh();
			// Every reload resets the choice to the first entry.
			comboUcel.SelectedIndex = 0;
		}

		/// <summary>
		/// Built like the purpose combo, but with a single fixed "all drivers" entry, -1.
		/// </summary>
		private void loadComboKontakt()
		{
			comboKontakt.DataSource = null;
			comboKontakt.Items.Clear();

			ListItem item = new ListItem("-1", "Všichni řidiči");
			comboKontakt.Items.Add(item);

			SqlDataReader reader = Execution.Sql.ExecToReader(_report.Detail.ContactQuery, _report.DateFrom, _report.DateTo);
				
			while (reader.Read()) 
			{ 
				ListItem litem = new ListItem(reader.GetValue(0).ToString(), reader.GetValue(1).ToString());  
				comboKontakt.Items.Add(litem); 
			}
			reader.Close();
			comboKontakt.Refresh();
			comboKontakt.SelectedIndex = 0;
		}

		private void optionYear_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged also fires when the option is unchecked, so only react to checking.
			if( optionYear.Checked == false ) return;
			
			// For the year 2024 this gives 1 Jan 2024 to 31 Dec 2024.
			int rok = int.Parse(comboRok.SelectedItem.ToString());
			datumOd.Value = new DateTime(rok, 1, 1);
			datumDo.Value = new DateTime(rok, 12, 31);
			loadSubFilters();
		}

		private void optionMonth_CheckedChanged(object sender, System.EventArgs e)
		{
			if( optionMonth.Checked == false ) return;
			
			setWholeMonth();
			loadSubFilters();
		}

		private void optionBetween_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void comboRok_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With the year option active, a new year rebuilds the whole-year range. In every
			// other case, the period option included, the month range for the new year replaces
			// the dates.
			if( optionYear.Checked )
			{
				optionYear_CheckedChanged(sender, e);
				return;
			}
			setWholeMonth();
			loadSubFilters();
		}

		private void comboMesic_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Setting Checked to true when it is already true raises no CheckedChanged, so the
			// range is rebuilt here directly. Otherwise checking the option runs its handler,
			// which calls setWholeMonth.
			if( optionMonth.Checked ) setWholeMonth();
			optionMonth.Checked = true;
			loadSubFilters();
		}

		/// <summary>
		/// Both date pickers share this handler through their CloseUp event.
		/// </summary>
		private void datumOdDo_ValueClosedUpChanged(object sender, System.EventArgs e)
		{
			// Closing either date picker switches to the explicit period option.
			optionBetween.Checked = true;
			loadSubFilters();
		}

		private void setWholeMonth()
		{
			// The range comes from the two combos alone, whichever option is checked.
			int rok = int.Parse(comboRok.SelectedItem.ToString());
			// No month selected gives index -1, which becomes 0 and falls back to the current
			// month. For 2024 with index 1, the range is 1 Feb to 29 Feb (1 Mar minus one day).
			int mesic = comboMesic.SelectedIndex+1;
			if(mesic == 0) mesic = System.DateTime.Now.Month;
			datumOd.Value = new DateTime(rok, mesic, 1);
			datumDo.Value = datumOd.Value.AddMonths(1).AddDays(-1);
		}
	}
}
