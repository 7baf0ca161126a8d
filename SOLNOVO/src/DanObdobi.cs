/*
 * Modal choice of the advance period among four radio buttons, which ShowForm returns as 1 to 4.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// Lets the user choose the period for which the advances of the road tax are calculated.
	/// </summary>
	public class DanObdobi : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatRadioButton r1;
		private FlatControls.FlatRadioButton r2;
		private FlatControls.FlatRadioButton r3;
		private FlatControls.FlatRadioButton r4;
		private FlatControls.FlatButton buttonOK;
		private FlatControls.FlatButton buttonStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Written by the two buttons and reset by ShowForm; it stays 0 when the window is closed
		/// without a button.
		/// </summary>
		private int _obdobi;

		public DanObdobi()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the period chosen with OK (1 to 4), or 0
		/// after Storno or closing.
		/// </summary>
		public int ShowForm()
		{
			_obdobi = 0;
			ShowDialog();
			return _obdobi;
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
			this.r1 = new FlatControls.FlatRadioButton();
			this.r2 = new FlatControls.FlatRadioButton();
			this.r3 = new FlatControls.FlatRadioButton();
			this.r4 = new FlatControls.FlatRadioButton();
			this.buttonOK = new FlatControls.FlatButton();
			this.buttonStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Zálohové období :";
			// 
			// r1
			// 
			this.r1.Checked = true;
			this.r1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r1.Location = new System.Drawing.Point(16, 28);
			this.r1.Name = "r1";
			this.r1.Size = new System.Drawing.Size(256, 16);
			this.r1.TabIndex = 1;
			this.r1.TabStop = true;
			this.r1.Text = "I. čtvrtletí (leden - březen)";
			// 
			// r2
			// 
			this.r2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r2.Location = new System.Drawing.Point(16, 48);
			this.r2.Name = "r2";
			this.r2.Size = new System.Drawing.Size(256, 16);
			this.r2.TabIndex = 2;
			this.r2.Text = "II. čtvrtletí (duben - červen)";
			// 
			// r3
			// 
			this.r3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r3.Location = new System.Drawing.Point(16, 68);
			this.r3.Name = "r3";
			this.r3.Size = new System.Drawing.Size(256, 16);
			this.r3.TabIndex = 3;
			this.r3.Text = "III. čtvrtletí (červenec - září)";
			// 
			// r4
			// 
			this.r4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.r4.Location = new System.Drawing.Point(16, 88);
			this.r4.Name = "r4";
			this.r4.Size = new System.Drawing.Size(256, 16);
			this.r4.TabIndex = 4;
			this.r4.Text = "IV. období (říjen - listopad)";
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(112, 116);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.Location = new System.Drawing.Point(192, 116);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.Size = new System.Drawing.Size(75, 24);
			this.buttonStorno.TabIndex = 6;
			this.buttonStorno.Text = "Storno";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// DanObdobi
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonStorno;
			this.ClientSize = new System.Drawing.Size(280, 148);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.r4);
			this.Controls.Add(this.r3);
			this.Controls.Add(this.r2);
			this.Controls.Add(this.r1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DanObdobi";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výpočet záloh";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Maps the checked button to its number. r1 is checked at start, so OK without a
			// change gives 1. Enter also lands here, because buttonOK is the AcceptButton.
			if (r1.Checked)
				_obdobi = 1;
			else if (r2.Checked)
				_obdobi = 2;
			else if (r3.Checked)
				_obdobi = 3;
			else if (r4.Checked)
				_obdobi = 4;
			else
				_obdobi = 0;
			Close();
		}

		private void buttonStorno_Click(object sender, System.EventArgs e)
		{
			// Reached by Storno or by Esc, because buttonStorno is the CancelButton.
			_obdobi = 0;
			Close();
		}
	}
}
