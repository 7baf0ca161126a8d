using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// Asks for one text per NewItem, each under its caption (the item's Name).
	/// </summary>
	public class AddItem : System.Windows.Forms.Form
	{
		#region components section
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private NewItem[] _items;
		private FlatTextBox[] _texts;

		public AddItem()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes. With OK, each item gets its text as its Name, and an
		/// item whose text is not empty is marked Changed; Storno leaves the items as they came.
		/// </summary>
		public NewItem[] Setup(string title, NewItem[] items)
		{
			this.Text = title;
			_items = items;
			_texts = new FlatTextBox[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				Label label = new Label();
				label.Location = new System.Drawing.Point(8, 8 + i * 44);
				label.Size = new System.Drawing.Size(264, 16);
				label.Text = items[i].Name + " :";
				_texts[i] = new FlatTextBox();
				_texts[i].Location = new System.Drawing.Point(8, 24 + i * 44);
				_texts[i].Name = "ftxtPolozka" + i.ToString();
				_texts[i].Size = new System.Drawing.Size(264, 20);
				_texts[i].TabIndex = i;
				this.Controls.Add(label);
				this.Controls.Add(_texts[i]);
			}
			this.fcmdOK.Location = new System.Drawing.Point(112, 8 + items.Length * 44);
			this.fcmdStorno.Location = new System.Drawing.Point(192, 8 + items.Length * 44);
			this.ClientSize = new System.Drawing.Size(280, 40 + items.Length * 44);
			ShowDialog();
			return _items;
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
			this.fcmdOK = new FlatControls.FlatButton();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 10;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 11;
			this.fcmdStorno.Text = "Storno";
			// 
			// AddItem
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddItem";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < _items.Length; i++)
			{
				_items[i].Name = _texts[i].Text.Trim();
				_items[i].Changed = _items[i].Name != string.Empty;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
