/*
 * Lets the user pick one entry from a list filled through the write-only SeznamObjektu property,
 * and stores the picked item's Id in the static MainForm._IDObjektu_Radius. The list starts empty,
 * so SeznamObjektu must be set before the form is used. Clicking OK and double-clicking the list
 * share one handler, and Storno closes without touching the field.
 */
using System;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// The places the map found around the point clicked ("id|name" items separated by "#"): the
	/// one picked goes to MainForm._IDObjektu_Radius.
	/// </summary>
	public class Mapy_VolbaObjektu : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbObjekty;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		public Mapy_VolbaObjektu()
		{
			InitializeComponent();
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
			this.lbObjekty = new System.Windows.Forms.ListBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "V okolí je více objektů, vyberte jeden :";
			// 
			// lbObjekty
			// 
			this.lbObjekty.Location = new System.Drawing.Point(8, 28);
			this.lbObjekty.Name = "lbObjekty";
			this.lbObjekty.Size = new System.Drawing.Size(280, 160);
			this.lbObjekty.TabIndex = 1;
			this.lbObjekty.DoubleClick += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(132, 196);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 2;
			this.fcmdOK.Text = "&OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(213, 196);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 3;
			this.fcmdStorno.Text = "&Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// Mapy_VolbaObjektu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 228);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.lbObjekty);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Mapy_VolbaObjektu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výběr objektu";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>The places to choose from, as the map lists them.</summary>
		public string SeznamObjektu
		{
			set
			{
				lbObjekty.Items.Clear();
				// Clearing first makes a repeated assignment replace the entries rather than
				// append to them; these are the PLItem objects whose Id the OK handler reads.
				lbObjekty.Items.AddRange(new SelsaTo.PLArrayList(value).ToArray());
			}
		}

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, the static field keeps its previous value, so OK then acts
			// like Storno.
			if (lbObjekty.SelectedItem != null)
			{
				MainForm._IDObjektu_Radius = ((SelsaTo.PLItem)lbObjekty.SelectedItem).Id;
			}
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
