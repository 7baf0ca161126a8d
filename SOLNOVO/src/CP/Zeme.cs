/*
 * Displays a fixed-size dialog whose grid is filled when the form loads, through a DataGridWrapper
 * built from the grid, "grid.zeme.xml", "zeme" and true; OK or Escape closes it.
 */
using System;
using System.Windows.Forms;
using FlatControls;
using SG2005;

namespace SOLNOVO.CP {
	/// <summary>
	/// Summary description for Zeme.
	/// </summary>
	public class Zeme : Form {
		private FlatButton buttonOK;
		private Grid grid1;

		/// <summary>
		/// Assigned only in Zeme_Load, so it stays null until the form has loaded.
		/// </summary>
		private DataGridWrapper wrapper;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Zeme() {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zeme));
			this.buttonOK = new FlatControls.FlatButton();
			this.grid1 = new SG2005.Grid();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(325, 226);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(89, 26);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// grid1
			// 
			this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grid1.AutoSizeMinHeight = 10;
			this.grid1.AutoSizeMinWidth = 10;
			this.grid1.AutoStretchColumnsToFitWidth = false;
			this.grid1.AutoStretchRowsToFitHeight = false;
			this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid1.CustomSort = false;
			this.grid1.GridToolTipActive = true;
			this.grid1.Location = new System.Drawing.Point(12, 7);
			this.grid1.Name = "grid1";
			this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.Arrows | SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlV) 
				| SG2005.GridSpecialKeys.CtrlX) 
				| SG2005.GridSpecialKeys.Del) 
				| SG2005.GridSpecialKeys.PageUpDown) 
				| SG2005.GridSpecialKeys.CtrlFandShiftF3) 
				| SG2005.GridSpecialKeys.F2) 
				| SG2005.GridSpecialKeys.ShiftF3) 
				| SG2005.GridSpecialKeys.CtrlA) 
				| SG2005.GridSpecialKeys.Escape)));
			this.grid1.Size = new System.Drawing.Size(402, 211);
			this.grid1.TabIndex = 7;
			// 
			// Zeme
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(426, 261);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Zeme";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Země";
			this.Load += new System.EventHandler(this.Zeme_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Zeme_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		private void Zeme_KeyPress(object sender, KeyPressEventArgs e) {
			// 27 is the Escape character; KeyPreview is set in InitializeComponent, so the form
			// sees the key even while the grid has focus.
			if( e.KeyChar == 27 ) {
				this.Close();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			Close();
		}

		private void Zeme_Load(object sender, EventArgs e) {
			wrapper = new DataGridWrapper( grid1, "grid.zeme.xml", "zeme", true );
			// Fill gets an empty array, not null.
			wrapper.Fill( new object[0] );
		}
	}
}
