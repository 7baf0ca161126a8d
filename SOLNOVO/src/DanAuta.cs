/*
 * Modal dialog over a grid of the company's cars for one year, used in two ways. ShowRows hides
 * the period group and returns only whether OK was pressed, while ShowZalohy also returns the
 * quarter ticked. Both go through Zobrazit, which loads the grid and shows the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// The company's cars in service in the year (prepared by danauta_prepare), ticked for a new
	/// road-tax return or, with the period chosen, for the rows of an advance period.
	/// </summary>
	public class DanAuta : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private SG2005.Grid grid1;
		private System.Windows.Forms.GroupBox groupObdobi;
		private FlatControls.FlatRadioButton r1;
		private FlatControls.FlatRadioButton r2;
		private FlatControls.FlatRadioButton r3;
		private FlatControls.FlatRadioButton r4;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private int _firma;
		private int _rok;
		/// <summary>
		/// Set only by the OK button; Storno and closing the window leave it false.
		/// </summary>
		private bool _ok;
		private DataGridWrapper wrapper;

		public DanAuta(int firma, int rok)
		{
			_firma = firma;
			_rok = rok;
			InitializeComponent();
		}

		/// <summary>The cars for a return: true when confirmed with OK.</summary>
		public bool ShowRows()
		{
			groupObdobi.Visible = false;
			Zobrazit();
			return _ok;
		}

		/// <summary>The cars for an advance period: the period (1 to 4) confirmed with OK, or 0.</summary>
		public int ShowZalohy()
		{
			Zobrazit();
			if (!_ok)
				return 0;
			// r1 is checked by default; when r1, r2 and r3 are all unchecked, the chain yields 4.
			return r1.Checked ? 1 : r2.Checked ? 2 : r3.Checked ? 3 : 4;
		}

		private void Zobrazit()
		{
			// A new wrapper is built on each showing and asked to select the rows for _firma and
			// _rok before the dialog opens.
			wrapper = new DataGridWrapper(grid1, "grid.danauta.xml", "danauta", "danauta_update");
			wrapper.Select(_firma, _rok);
			_ok = false;
			ShowDialog();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.grid1 = new SG2005.Grid();
			this.groupObdobi = new System.Windows.Forms.GroupBox();
			this.r1 = new FlatControls.FlatRadioButton();
			this.r2 = new FlatControls.FlatRadioButton();
			this.r3 = new FlatControls.FlatRadioButton();
			this.r4 = new FlatControls.FlatRadioButton();
			this.fcmdOK = new FlatControls.FlatButton();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.groupObdobi.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(440, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vozidla zahrnutá do výpočtu silniční daně :";
			// 
			// grid1
			// 
			this.grid1.Location = new System.Drawing.Point(8, 28);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(440, 200);
			this.grid1.TabIndex = 1;
			// 
			// groupObdobi
			// 
			this.groupObdobi.Controls.Add(this.r1);
			this.groupObdobi.Controls.Add(this.r2);
			this.groupObdobi.Controls.Add(this.r3);
			this.groupObdobi.Controls.Add(this.r4);
			this.groupObdobi.Location = new System.Drawing.Point(8, 232);
			this.groupObdobi.Name = "groupObdobi";
			this.groupObdobi.Size = new System.Drawing.Size(440, 64);
			this.groupObdobi.TabIndex = 2;
			this.groupObdobi.TabStop = false;
			this.groupObdobi.Text = "Zálohy za období";
			// 
			// r1
			// 
			this.r1.Checked = true;
			this.r1.Location = new System.Drawing.Point(8, 16);
			this.r1.Name = "r1";
			this.r1.Size = new System.Drawing.Size(200, 20);
			this.r1.TabIndex = 0;
			this.r1.Text = "I. čtvrtletí (leden - březen)";
			// 
			// r2
			// 
			this.r2.Location = new System.Drawing.Point(224, 16);
			this.r2.Name = "r2";
			this.r2.Size = new System.Drawing.Size(200, 20);
			this.r2.TabIndex = 1;
			this.r2.Text = "II. čtvrtletí (duben - červen)";
			// 
			// r3
			// 
			this.r3.Location = new System.Drawing.Point(8, 38);
			this.r3.Name = "r3";
			this.r3.Size = new System.Drawing.Size(200, 20);
			this.r3.TabIndex = 2;
			this.r3.Text = "III. čtvrtletí (červenec - září)";
			// 
			// r4
			// 
			this.r4.Location = new System.Drawing.Point(224, 38);
			this.r4.Name = "r4";
			this.r4.Size = new System.Drawing.Size(200, 20);
			this.r4.TabIndex = 3;
			this.r4.Text = "IV. období (říjen - listopad)";
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(292, 304);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 3;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(372, 304);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 4;
			this.fcmdStorno.Text = "Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// DanAuta
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(456, 336);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.groupObdobi);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DanAuta";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Vozidla";
			this.groupObdobi.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			_ok = true;
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
