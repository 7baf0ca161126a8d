using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Lets the user enter the number or description of a document, for example a receipt,
	/// attached to the settlement of a travel order.
	/// </summary>
	public class Doklad : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatTextBox textDoklad;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private string _doklad;

		public Doklad()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the text confirmed with OK, or "". The
		/// caller keeps the documents in one text separated by ';', so a ';' typed in becomes ','.
		/// </summary>
		public string ShowForm()
		{
			textDoklad.Text = "";
			_doklad = "";
			ShowDialog();
			return _doklad;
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
			this.textDoklad = new FlatControls.FlatTextBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Doklad (číslo nebo popis) :";
			// 
			// textDoklad
			// 
			this.textDoklad.Location = new System.Drawing.Point(8, 24);
			this.textDoklad.MaxLength = 100;
			this.textDoklad.Name = "textDoklad";
			this.textDoklad.Size = new System.Drawing.Size(264, 20);
			this.textDoklad.TabIndex = 1;
			this.textDoklad.Text = "";
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(112, 52);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 2;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(192, 52);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 3;
			this.fcmdStorno.Text = "Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// Doklad
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(280, 84);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.textDoklad);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Doklad";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Doklad";
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			_doklad = textDoklad.Text.Replace(";", ",").Trim();
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			_doklad = "";
			Close();
		}
	}
}
