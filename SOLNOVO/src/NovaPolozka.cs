using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// Asks for the name of a new item, or a new name for an existing one.
	/// </summary>
	public class NovaPolozka : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatTextBox ftxtNazev;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private NewItem _item;

		public NovaPolozka()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes. The text starts as the item's Name; with OK, a text
		/// that is not empty and differs from it becomes the Name and marks the item Changed.
		/// </summary>
		public NewItem Setup(string title, NewItem item)
		{
			this.Text = title;
			_item = item;
			ftxtNazev.Text = item.Name;
			ShowDialog();
			return _item;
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
			this.ftxtNazev = new FlatControls.FlatTextBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Název :";
			// 
			// ftxtNazev
			// 
			this.ftxtNazev.Location = new System.Drawing.Point(8, 24);
			this.ftxtNazev.Name = "ftxtNazev";
			this.ftxtNazev.Size = new System.Drawing.Size(264, 20);
			this.ftxtNazev.TabIndex = 1;
			this.ftxtNazev.Text = "";
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(112, 56);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 2;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(192, 56);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 3;
			this.fcmdStorno.Text = "Storno";
			// 
			// NovaPolozka
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(280, 88);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.ftxtNazev);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NovaPolozka";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			string nazev = ftxtNazev.Text.Trim();
			if (nazev != string.Empty && nazev != _item.Name)
			{
				_item.Name = nazev;
				_item.Changed = true;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
