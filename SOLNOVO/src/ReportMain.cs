/*
 * Shows a modal dialog that lists report names from a ReportSetUp and records which one the user
 * picked. ShowForm stores the object and opens the dialog. The Load handler then fills listKJ and
 * listCP from its ListKJ and ListCP entries and preselects the saved KJ index. Next writes the
 * active list's selected index and sets Step to Step2, while Close sets Step to End. Both handlers
 * close the form and return control to ShowForm, which hands back the same object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// Summary description for ReportMain.
	/// </summary>
	public class ReportMain : System.Windows.Forms.Form
	{	
		#region Variables

		// Control Variables

		private FlatControls.FlatButton butClose;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabKJ;
		private System.Windows.Forms.TabPage tabCP;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listKJ;
		private System.Windows.Forms.ListBox listCP;
		private FlatControls.FlatButton buttonNext;

		// Logic Variables

		ReportSetUp _report;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor
		public ReportMain()
		{			
			InitializeComponent();			
		}
		#endregion
		

		#region Form Destructor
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
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportMain));
			this.butClose = new FlatControls.FlatButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabKJ = new System.Windows.Forms.TabPage();
			this.listKJ = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabCP = new System.Windows.Forms.TabPage();
			this.listCP = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonNext = new FlatControls.FlatButton();
			this.tabControl1.SuspendLayout();
			this.tabKJ.SuspendLayout();
			this.tabCP.SuspendLayout();
			this.SuspendLayout();
			// 
			// butClose
			// 
			this.butClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butClose.Location = new System.Drawing.Point(509, 272);
			this.butClose.Name = "butClose";
			this.butClose.TabIndex = 1;
			this.butClose.Text = "Zavřít";
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabKJ);
			this.tabControl1.Controls.Add(this.tabCP);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(576, 256);
			this.tabControl1.TabIndex = 2;
			// 
			// tabKJ
			// 
			this.tabKJ.Controls.Add(this.listKJ);
			this.tabKJ.Controls.Add(this.label1);
			this.tabKJ.Location = new System.Drawing.Point(4, 22);
			this.tabKJ.Name = "tabKJ";
			this.tabKJ.Size = new System.Drawing.Size(568, 230);
			this.tabKJ.TabIndex = 0;
			this.tabKJ.Text = "Kniha jízd";
			// 
			// listKJ
			// 
			this.listKJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listKJ.Location = new System.Drawing.Point(8, 24);
			this.listKJ.Name = "listKJ";
			this.listKJ.Size = new System.Drawing.Size(552, 197);
			this.listKJ.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Zvolte typ reportu ze seznamu:";
			// 
			// tabCP
			// 
			this.tabCP.Controls.Add(this.listCP);
			this.tabCP.Controls.Add(this.label2);
			this.tabCP.Location = new System.Drawing.Point(4, 22);
			this.tabCP.Name = "tabCP";
			this.tabCP.Size = new System.Drawing.Size(568, 230);
			this.tabCP.TabIndex = 1;
			this.tabCP.Text = "Cestovní příkazy";
			// 
			// listCP
			// 
			this.listCP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listCP.Location = new System.Drawing.Point(8, 24);
			this.listCP.Name = "listCP";
			this.listCP.Size = new System.Drawing.Size(552, 197);
			this.listCP.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Zvolte typ reportu ze seznamu:";
			// 
			// buttonNext
			// 
			this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNext.Location = new System.Drawing.Point(428, 272);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.TabIndex = 3;
			this.buttonNext.Text = "Další >";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// ReportMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(594, 304);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.butClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportMain";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Reporty";
			this.Load += new System.EventHandler(this.ReportMain_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabKJ.ResumeLayout(false);
			this.tabCP.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Events
		private void ReportMain_Load(object sender, System.EventArgs e)
		{		
			listKJ.Items.Clear();
			listCP.Items.Clear();
			// Once this line and the next run, tabKJ is the only page in the tab control, so tabCP
			// and listCP are not shown.
			tabControl1.TabPages.Clear();
			tabControl1.TabPages.Add(tabKJ);

			for (int i=0; i < _report.ListKJ.Count; i++)
			{
				// Items are added in source order, so a ListBox index equals the index into
				// ListKJ, and that index is what SelectedKJ stores.
				listKJ.Items.Add(((ReportDetail)_report.ListKJ[i]).Name);
			}

			for (int i=0; i < _report.ListCP.Count; i++)
			{
				listCP.Items.Add(((ReportDetail)_report.ListCP[i]).Name);
			}

			// Runs after the list is filled; SelectedKJ must be -1 or below the item count, or the
			// ListBox throws.
			listKJ.SelectedIndex = _report.SelectedKJ;

			if (_report.Type == ReportType.KJ)
				tabControl1.SelectedTab = tabKJ;
			else
				tabControl1.SelectedTab = tabCP;
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Branches on the tab's Name string, so renaming the page changes which index is
			// stored. With nothing picked, -1 is saved.
			if (tabControl1.SelectedTab.Name.Equals("tabKJ"))
				_report.SelectedKJ = listKJ.SelectedIndex;
			else
				_report.SelectedCP = listCP.SelectedIndex;

			// Only the two buttons set Step; closing the window another way leaves it unchanged.
			_report.Step = WizardStep.Step2;
			this.Close();
		}

		private void butClose_Click(object sender, System.EventArgs e)
		{
			// The caller learns the outcome by reading Step from the object that ShowForm returns.
			_report.Step = WizardStep.End;
			this.Close();
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Sets _report before ShowDialog because the Load handler reads it; the same object is
		/// returned with Step and the chosen index updated.
		/// </summary>
		public ReportSetUp ShowForm(ReportSetUp report)
		{		
			_report = report;
			// ShowDialog blocks until a button handler calls Close, so the next line returns the
			// values those handlers wrote.
			this.ShowDialog();
			return _report;
		}
		#endregion
	}
}
