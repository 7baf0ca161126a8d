/*
 * Modal single-field dialog. ShowForm shows it and returns _cislo, which only the OK handler sets
 * to the trimmed text, so closing any other way leaves the previous value.
 */
using System;
using System.Windows.Forms;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Asks for the number of a summary settlement (PrintCP prints it in the summary's title).
	/// </summary>
	public class CisloCP : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatTextBox textCislo;
		private FlatControls.FlatButton fcmdOK;
		private string _cislo = "";

		public CisloCP()
		{
			InitializeComponent();
		}

		/// <summary>Blocks until the dialog closes; the number confirmed with OK, or "".</summary>
		public string ShowForm()
		{
			ShowDialog();
			return _cislo;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textCislo = new FlatControls.FlatTextBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Číslo souhrnného vyúčtování :";
			// 
			// textCislo
			// 
			this.textCislo.Location = new System.Drawing.Point(8, 24);
			this.textCislo.MaxLength = 20;
			this.textCislo.Name = "textCislo";
			this.textCislo.Size = new System.Drawing.Size(264, 20);
			this.textCislo.TabIndex = 1;
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(197, 52);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 2;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// CisloCP
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 84);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.textCislo);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CisloCP";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Souhrnné vyúčtování";
			this.ResumeLayout(false);
		}

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// Spaces typed around the number are dropped.
			_cislo = textCislo.Text.Trim();
			Close();
		}
	}
}
