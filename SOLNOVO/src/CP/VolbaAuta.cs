/*
 * Dialog that lists the cars returned by volba_auta for the company and the means of transport
 * given to the constructor, and returns the id of the one confirmed. ShowForm fills the list,
 * shows the dialog modally and then reads _auto, which only the OK handler sets to a car id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Lets the user pick the car of the company a leg of a business trip was travelled by: a
	/// company car for means of transport 5, a private car for 6 to 9.
	/// </summary>
	public class VolbaAuta : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbAuta;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private int _firma;
		private int _prostredek;
		/// <summary>
		/// Id of the confirmed car; 0 means none, which is the result after Storno, closing the
		/// window or an empty list.
		/// </summary>
		private int _auto;

		public VolbaAuta(int firma, int prostredek)
		{
			_firma = firma;
			_prostredek = prostredek;
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the id of the car picked with OK, or 0.
		/// </summary>
		public int ShowForm()
		{
			lbAuta.Items.Clear();
			XPathNodeIterator auta = Execution.Sql.ExecToXPathIterator("volba_auta", "/*", _firma, _prostredek);
			while (auta.MoveNext())
			{
				lbAuta.Items.Add(new ListItem(auta.Current.GetAttribute("nazev", ""), auta.Current.GetAttribute("id", "")));
			}
			if (lbAuta.Items.Count > 0)
			{
				// The first car is preselected, so OK without a click returns it.
				lbAuta.SelectedIndex = 0;
				// Any means of transport other than 5 gets the private-car text.
				label1.Text = (_prostredek == 5) ? "Služební vozidlo :" : "Soukromé vozidlo :";
			}
			else
			{
				label1.Text = (_prostredek == 5) ? "Firma nemá žádné služební vozidlo." : "Firma nemá žádné soukromé vozidlo.";
			}
			// Reset before each showing, so a reused dialog never returns an earlier pick.
			_auto = 0;
			ShowDialog();
			return _auto;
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
			this.lbAuta = new System.Windows.Forms.ListBox();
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
			this.label1.Text = "Vozidlo :";
			// 
			// lbAuta
			// 
			this.lbAuta.DisplayMember = "Name";
			this.lbAuta.Location = new System.Drawing.Point(8, 24);
			this.lbAuta.Name = "lbAuta";
			this.lbAuta.Size = new System.Drawing.Size(264, 160);
			this.lbAuta.TabIndex = 1;
			this.lbAuta.DoubleClick += new System.EventHandler(this.fcmdOK_Click);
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
			// VolbaAuta
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(280, 224);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.lbAuta);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VolbaAuta";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výběr vozidla";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also the list's double-click handler; with nothing selected, _auto stays 0.
		/// </summary>
		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			if (lbAuta.SelectedItem != null)
			{
				_auto = Convert.ToInt32(((ListItem)lbAuta.SelectedItem).Value);
			}
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			_auto = 0;
			Close();
		}
	}
}
