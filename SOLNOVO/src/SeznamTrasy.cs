using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// The usual routes of a company and its car: added, changed and deleted in the grid, and, when
	/// a route buffer is given, one picked into it for a trip.
	/// </summary>
	public class SeznamTrasy : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private SG2005.Grid grid1;
		private FlatControls.FlatButton fcmdVybrat;
		private FlatControls.FlatButton fcmdZavrit;
		private System.ComponentModel.Container components = null;
		#endregion

		AutoInfo _info;
		TrasaBuffer _trasa;
		DataGridWrapper wrapperTrasy;

		/// <summary>
		/// Without a buffer (trasa null) the routes are only kept up, and there is nothing to pick.
		/// </summary>
		public SeznamTrasy(AutoInfo info, TrasaBuffer trasa)
		{
			_info = info;
			_trasa = trasa;
			InitializeComponent();
			fcmdVybrat.Visible = (_trasa != null);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.grid1 = new SG2005.Grid();
			this.fcmdVybrat = new FlatControls.FlatButton();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Obvyklé trasy (novou trasu zapište do posledního řádku) :";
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
			this.grid1.Location = new System.Drawing.Point(8, 24);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(632, 240);
			this.grid1.TabIndex = 1;
			this.grid1.DoubleClick += new System.EventHandler(this.fcmdVybrat_Click);
			// 
			// fcmdVybrat
			// 
			this.fcmdVybrat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.fcmdVybrat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdVybrat.Location = new System.Drawing.Point(484, 272);
			this.fcmdVybrat.Name = "fcmdVybrat";
			this.fcmdVybrat.Size = new System.Drawing.Size(75, 24);
			this.fcmdVybrat.TabIndex = 2;
			this.fcmdVybrat.Text = "&Vybrat";
			this.fcmdVybrat.Click += new System.EventHandler(this.fcmdVybrat_Click);
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(565, 272);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.Size = new System.Drawing.Size(75, 24);
			this.fcmdZavrit.TabIndex = 3;
			this.fcmdZavrit.Text = "&Zavřít";
			this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
			// 
			// SeznamTrasy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 304);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.fcmdVybrat);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.Name = "SeznamTrasy";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Obvyklé trasy";
			this.Load += new System.EventHandler(this.SeznamTrasy_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The drivers' combo lists the company's employees, so the company is set before the
		/// columns load.
		/// </summary>
		private void SeznamTrasy_Load(object sender, System.EventArgs e)
		{
			wrapperTrasy = new DataGridWrapper(grid1, "grid.trasy.xml", false, true);
			wrapperTrasy.Param("firma", _info.FirmaID);
			wrapperTrasy.Load();
			wrapperTrasy.SelectCommand = "trasy";
			wrapperTrasy.UpdateCommand = "trasy_update";
			wrapperTrasy.InsertCommand = "trasy_insert";
			wrapperTrasy.DeleteCommand = "trasy_delete";
			wrapperTrasy.InsertParams(_info.FirmaID, _info.AutoID);
			wrapperTrasy.Select(_info.FirmaID, _info.AutoID);
		}

		/// <summary>
		/// Puts the route of the current row into the buffer; the entry row of a new route, not
		/// yet saved, is not picked.
		/// </summary>
		private void fcmdVybrat_Click(object sender, System.EventArgs e)
		{
			int row = wrapperTrasy.Row;
			if (_trasa == null || row < 1 || row >= grid1.RowsCount || grid1[row, 0].Tag == null)
			{
				return;
			}
			_trasa.Clear();
			_trasa.Company = _info.FirmaID;
			_trasa.Car = _info.AutoID;
			_trasa.Trasa = grid1[row, 1].Value;
			_trasa.Delka = grid1[row, 2].Value;
			_trasa.Ucel = grid1[row, 3].Value;
			_trasa.Ridic = grid1[row, 4].Value;
			_trasa.Odjezd = grid1[row, 5].Value;
			_trasa.Prijezd = grid1[row, 6].Value;
			_trasa.Full = true;
			Close();
		}

		private void fcmdZavrit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
