/*
 * Picks a means of transport. ShowForm refills the list from the "prostredky" call on every
 * showing, preselects the first entry and shows the dialog modally. The OK handler, also hooked to
 * a double-click in the list, stores the selected id, and ShowForm returns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Lets the user pick the means of transport of a new leg of a business trip.
	/// </summary>
	public class Moznosti : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbProstredky;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private int _prostredek;

		public Moznosti()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the id of the means of transport picked with
		/// OK, or 0.
		/// </summary>
		public int ShowForm()
		{
			lbProstredky.Items.Clear();
			XPathNodeIterator prostredky = Execution.Sql.ExecToXPathIterator("prostredky", "/*", new object[] {});
			while (prostredky.MoveNext())
			{
				lbProstredky.Items.Add(new ListItem(prostredky.Current.GetAttribute("nazev", ""), prostredky.Current.GetAttribute("prostredek_id", "")));
			}
			if (lbProstredky.Items.Count > 0)
			{
				// With the first entry preselected, OK without a click returns that entry's id.
				lbProstredky.SelectedIndex = 0;
			}
			// Reset before each showing, so closing with Storno, Esc or the window's close box
			// returns 0.
			_prostredek = 0;
			ShowDialog();
			return _prostredek;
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
			this.lbProstredky = new System.Windows.Forms.ListBox();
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
			this.label1.Text = "Dopravní prostředek nového úseku :";
			// 
			// lbProstredky
			// 
			this.lbProstredky.DisplayMember = "Name";
			this.lbProstredky.Location = new System.Drawing.Point(8, 24);
			this.lbProstredky.Name = "lbProstredky";
			this.lbProstredky.Size = new System.Drawing.Size(264, 160);
			this.lbProstredky.TabIndex = 1;
			this.lbProstredky.DoubleClick += new System.EventHandler(this.fcmdOK_Click);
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
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(192, 192);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 3;
			this.fcmdStorno.Text = "Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// Moznosti
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(280, 224);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.lbProstredky);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Moznosti";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Přidat úsek cesty";
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// With an empty list nothing is selected, so OK closes and returns 0.
			if (lbProstredky.SelectedItem != null)
			{
				_prostredek = Convert.ToInt32(((ListItem)lbProstredky.SelectedItem).Value);
			}
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			_prostredek = 0;
			Close();
		}
	}
}
