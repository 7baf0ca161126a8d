/*
 * Shows a yearly report in a grid that fills the window under a heading label, as a content window
 * allowed only in the report state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using WF2005;
using SG2005;
using SL2005;

namespace SOLNOVO
{
	public class Reporty : Content 
	{
		private Grid grid1;
		private ReportGrid report;
		private Label label1;
		private System.ComponentModel.Container components = null;
		private int _rok;

		public Reporty(int rok)
		{
			_rok = rok;
			InitializeComponent();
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
			this.grid1 = new SG2005.Grid();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.AutoSizeMinHeight = 10;
			this.grid1.AutoSizeMinWidth = 10;
			this.grid1.AutoStretchColumnsToFitWidth = false;
			this.grid1.AutoStretchRowsToFitHeight = false;
			this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.Standard;
			this.grid1.CustomSort = false;
			this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid1.GridToolTipActive = true;
			this.grid1.Location = new System.Drawing.Point(2, 34);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(732, 314);
			this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.Tab | SG2005.GridSpecialKeys.ShiftTab) 
				| SG2005.GridSpecialKeys.Return) 
				| SG2005.GridSpecialKeys.Delete) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlV) 
				| SG2005.GridSpecialKeys.CtrlP) 
				| SG2005.GridSpecialKeys.CtrlE) 
				| SG2005.GridSpecialKeys.F1) 
				| SG2005.GridSpecialKeys.F9) 
				| SG2005.GridSpecialKeys.F5)));
			this.grid1.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(11)), ((System.Byte)(14)));
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label1.Location = new System.Drawing.Point(2, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(732, 32);
			this.label1.TabIndex = 7;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Reporty
			// 
			this.AllowedStates = WF2005.ContentStates.Report;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(736, 350);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.label1);
			this.DockPadding.All = 2;
			this.Name = "Reporty";
			this.Text = "Reporty";
			this.Load += new System.EventHandler(this.Reporty_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The ReportGrid is built on Load from the grid, a layout file and a query name, then
		/// filtered by the year passed to the constructor, which the heading text repeats.
		/// </summary>
		private void Reporty_Load(object sender, System.EventArgs e)
		{
			this.report = new ReportGrid(this.grid1, "report.jizdycelkem.xml", "rp_sumkmrok");
			this.report.Select(_rok);
			label1.Text = "Přehled ujetých km za rok " + _rok;
        }
	}
}
