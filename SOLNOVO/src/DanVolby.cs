using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// Lets the user pick one code of a road-tax code list (type.*.xml), for example the kind of
	/// the return or the letter of an exemption. Each line shows "code – text".
	/// </summary>
	public class DanVolby : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.ListBox listVolby;
		private FlatControls.FlatButton buttonOK;
		private FlatControls.FlatButton buttonStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private string _kod = string.Empty;

		/// <summary>
		/// Reads the items of xmlFile (/type/item with the attributes code and text) and selects
		/// the one whose code equals current. With no match nothing is selected.
		/// </summary>
		public DanVolby(string title, string xmlFile, string current)
		{
			InitializeComponent();

			this.Text = title;
			string kod = (current == null) ? "" : current.Trim();
			XPathNodeIterator items = Execution.Xml.Navigator(xmlFile).Select("/type/item");
			while (items.MoveNext())
			{
				string code = items.Current.GetAttribute("code", "");
				string text = items.Current.GetAttribute("text", "");
				string name = (text.Length > 0) ? code + " – " + text : code;
				int index = listVolby.Items.Add(new ListItem(name, code));
				if (listVolby.SelectedIndex == -1 && kod.Length > 0 && kod == code)
				{
					listVolby.SelectedIndex = index;
				}
			}
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the code chosen with OK or a double-click,
		/// or string.Empty after Storno, closing, or OK with nothing selected.
		/// </summary>
		public string ShowRows()
		{
			_kod = string.Empty;
			ShowDialog();
			return _kod;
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
			this.listVolby = new System.Windows.Forms.ListBox();
			this.buttonOK = new FlatControls.FlatButton();
			this.buttonStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// listVolby
			// 
			this.listVolby.DisplayMember = "Name";
			this.listVolby.HorizontalScrollbar = true;
			this.listVolby.Location = new System.Drawing.Point(8, 8);
			this.listVolby.Name = "listVolby";
			this.listVolby.Size = new System.Drawing.Size(424, 160);
			this.listVolby.TabIndex = 0;
			this.listVolby.DoubleClick += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(272, 176);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.Location = new System.Drawing.Point(352, 176);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.Size = new System.Drawing.Size(75, 24);
			this.buttonStorno.TabIndex = 2;
			this.buttonStorno.Text = "Storno";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// DanVolby
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonStorno;
			this.ClientSize = new System.Drawing.Size(440, 208);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.listVolby);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DanVolby";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výběr";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (listVolby.SelectedItem != null)
			{
				_kod = ((ListItem)listVolby.SelectedItem).Value;
			}
			Close();
		}

		private void buttonStorno_Click(object sender, System.EventArgs e)
		{
			_kod = string.Empty;
			Close();
		}
	}
}
