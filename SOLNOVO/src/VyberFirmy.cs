/*
 * Lets the user pick one company and returns its id. Setup fills the list from the "firmy" query,
 * showing each row's nazev attribute and keeping its id, selects the first entry and shows the
 * dialog modally. The OK button, Enter and a double-click all run fcmdOK_Click, which stores the
 * selected id in _firma and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// Lets the user pick one of the companies, for example another company a car drives for.
	/// </summary>
	public class VyberFirmy : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbFirmy;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// The id picked with OK. Only fcmdOK_Click sets it, so after Storno or closing the window
		/// it stays 0.
		/// </summary>
		private int _firma;

		public VyberFirmy()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the id of the company picked with OK, or 0.
		/// The text is not used.
		/// </summary>
		public int Setup(string text)
		{
			XPathNodeIterator firmy = Execution.Sql.ExecToXPathIterator("firmy", "/*", new object[] {});
			while (firmy.MoveNext())
			{
				lbFirmy.Items.Add(new ListItem(firmy.Current.GetAttribute("nazev", ""), firmy.Current.GetAttribute("id", "")));
			}
			lbFirmy.DisplayMember = "Name";
			if (lbFirmy.Items.Count > 0)
			{
				lbFirmy.SelectedIndex = 0;
			}
			// Reset before each showing, so a cancelled call never returns the pick of an earlier
			// one.
			_firma = 0;
			ShowDialog();
			return _firma;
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
			this.lbFirmy = new System.Windows.Forms.ListBox();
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
			this.label1.Text = "Firma :";
			// 
			// lbFirmy
			// 
			this.lbFirmy.Location = new System.Drawing.Point(8, 24);
			this.lbFirmy.Name = "lbFirmy";
			this.lbFirmy.Size = new System.Drawing.Size(264, 160);
			this.lbFirmy.TabIndex = 1;
			this.lbFirmy.DoubleClick += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(112, 192);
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
			this.fcmdStorno.Location = new System.Drawing.Point(192, 192);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 3;
			this.fcmdStorno.Text = "Storno";
			// 
			// VyberFirmy
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(280, 224);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.lbFirmy);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VyberFirmy";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výběr firmy";
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// With an empty list nothing is selected, so OK still closes the dialog and the result
			// stays 0.
			if (lbFirmy.SelectedItem != null)
			{
				_firma = Convert.ToInt32(((ListItem)lbFirmy.SelectedItem).Value);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
