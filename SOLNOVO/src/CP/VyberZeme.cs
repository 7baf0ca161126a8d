/*
 * Shows a modal list of countries loaded by the "zeme" command and returns the chosen one as a
 * name and id pair. ShowForm fills the list, selects the entry whose id matches currentId (or the
 * first entry), then blocks in ShowDialog. OK, a double-click or Enter copies the selection into
 * _zeme. Storno or Escape leaves _zeme null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Lets the user pick a country, for example the country of a place of a business trip or a
	/// transit country.
	/// </summary>
	public class VyberZeme : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbZeme;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Reset to null before every showing, so a reused form never returns an earlier pick.
		/// </summary>
		private ListItem _zeme;

		public VyberZeme()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the country picked with OK (name, id), or
		/// null. The country with the id currentId is selected first.
		/// </summary>
		public ListItem ShowForm(string currentId)
		{
			return ShowForm(currentId, "");
		}

		/// <summary>
		/// As ShowForm(currentId), with the caption shown above the list and in the title.
		/// </summary>
		public ListItem ShowForm(string currentId, string caption)
		{
			// A null or blank caption keeps the designer's label and title, which is why the
			// one-argument overload passes "".
			if (caption != null && caption.Trim().Length > 0)
			{
				label1.Text = caption.Trim();
				this.Text = "Výběr země - " + caption.Trim();
			}
			// An empty id never matches, because the match below also requires a non-empty id.
			string id = (currentId == null) ? "" : currentId.Trim();
			lbZeme.Items.Clear();
			XPathNodeIterator zeme = Execution.Sql.ExecToXPathIterator("zeme", "/*", new object[] {});
			while (zeme.MoveNext())
			{
				int index = lbZeme.Items.Add(new ListItem(zeme.Current.GetAttribute("nazev", ""), zeme.Current.GetAttribute("id", "")));
				// The SelectedIndex test keeps the first row with a matching id; later duplicates
				// are not selected.
				if (lbZeme.SelectedIndex == -1 && id.Length > 0 && id == zeme.Current.GetAttribute("id", ""))
				{
					lbZeme.SelectedIndex = index;
				}
			}
			// With an empty list nothing is selected, so OK returns null.
			if (lbZeme.SelectedIndex == -1 && lbZeme.Items.Count > 0)
			{
				lbZeme.SelectedIndex = 0;
			}
			_zeme = null;
			ShowDialog();
			return _zeme;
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
			this.lbZeme = new System.Windows.Forms.ListBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(304, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Země :";
			// 
			// lbZeme
			// 
			this.lbZeme.DisplayMember = "Name";
			this.lbZeme.Location = new System.Drawing.Point(8, 24);
			this.lbZeme.Name = "lbZeme";
			this.lbZeme.Size = new System.Drawing.Size(304, 212);
			this.lbZeme.TabIndex = 1;
			this.lbZeme.DoubleClick += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(152, 244);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 2;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(232, 244);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 3;
			this.fcmdStorno.Text = "Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// VyberZeme
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(320, 276);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.lbZeme);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VyberZeme";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výběr země";
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			if (lbZeme.SelectedItem != null)
			{
				ListItem item = (ListItem)lbZeme.SelectedItem;
				_zeme = new ListItem(item.Name, item.Value);
			}
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			_zeme = null;
			Close();
		}
	}
}
