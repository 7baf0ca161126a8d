/*
 * Edits the meeting places stored for one travel order. On Load the list is read with the
 * "mista_list" call for _prikaz, and it is read again after every insert or delete, so it shows
 * what was saved and nothing waits for Close. Adding sends the trimmed text and a country id to
 * "mista_insert". Deleting sends the selected item's id to "mista_delete" after a Yes/No question.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Keeps up the meeting places of one travel order, each with its country on a foreign trip;
	/// each add or delete is saved at once.
	/// </summary>
	public class MistaJednani : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lbMista;
		private FlatControls.FlatTextBox textMisto;
		private FlatControls.FlatTextBox textZeme;
		private FlatControls.FlatButton fcmdZeme;
		private FlatControls.FlatButton fcmdPridat;
		private FlatControls.FlatButton fcmdSmazat;
		private FlatControls.FlatButton fcmdZavrit;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Travel order id passed to the list and insert calls.
		/// </summary>
		private int _prikaz;
		/// <summary>
		/// True for a foreign trip. It decides whether the country controls are visible, whether
		/// the list adds the country suffix, and which country id is sent on insert.
		/// </summary>
		private bool _zcp;
		/// <summary>
		/// The country of the next place added: the Czech Republic (200) until another is picked,
		/// and always on a domestic trip.
		/// </summary>
		private int _zeme = 200;

		/// <summary>
		/// With zcp (a foreign trip) every place is added with a country picked in the dialog.
		/// </summary>
		public MistaJednani(int prikaz, bool zcp)
		{
			_prikaz = prikaz;
			_zcp = zcp;
			InitializeComponent();
			label3.Visible = _zcp;
			textZeme.Visible = _zcp;
			fcmdZeme.Visible = _zcp;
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
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbMista = new System.Windows.Forms.ListBox();
			this.textMisto = new FlatControls.FlatTextBox();
			this.textZeme = new FlatControls.FlatTextBox();
			this.fcmdZeme = new FlatControls.FlatButton();
			this.fcmdPridat = new FlatControls.FlatButton();
			this.fcmdSmazat = new FlatControls.FlatButton();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(344, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Místa jednání :";
			// 
			// lbMista
			// 
			this.lbMista.DisplayMember = "Name";
			this.lbMista.Location = new System.Drawing.Point(8, 24);
			this.lbMista.Name = "lbMista";
			this.lbMista.Size = new System.Drawing.Size(344, 134);
			this.lbMista.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 164);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(344, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Nové místo jednání :";
			// 
			// textMisto
			// 
			this.textMisto.Location = new System.Drawing.Point(8, 180);
			this.textMisto.MaxLength = 100;
			this.textMisto.Name = "textMisto";
			this.textMisto.Size = new System.Drawing.Size(344, 20);
			this.textMisto.TabIndex = 3;
			this.textMisto.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 206);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Země :";
			// 
			// textZeme
			// 
			this.textZeme.Location = new System.Drawing.Point(8, 222);
			this.textZeme.Name = "textZeme";
			this.textZeme.ReadOnly = true;
			this.textZeme.Size = new System.Drawing.Size(256, 20);
			this.textZeme.TabIndex = 5;
			this.textZeme.TabStop = false;
			this.textZeme.Text = "Česká republika";
			// 
			// fcmdZeme
			// 
			this.fcmdZeme.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZeme.Location = new System.Drawing.Point(272, 221);
			this.fcmdZeme.Name = "fcmdZeme";
			this.fcmdZeme.Size = new System.Drawing.Size(80, 24);
			this.fcmdZeme.TabIndex = 6;
			this.fcmdZeme.Text = "Z&emě...";
			this.fcmdZeme.Click += new System.EventHandler(this.fcmdZeme_Click);
			// 
			// fcmdPridat
			// 
			this.fcmdPridat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdPridat.Location = new System.Drawing.Point(360, 179);
			this.fcmdPridat.Name = "fcmdPridat";
			this.fcmdPridat.Size = new System.Drawing.Size(80, 24);
			this.fcmdPridat.TabIndex = 7;
			this.fcmdPridat.Text = "&Přidat";
			this.fcmdPridat.Click += new System.EventHandler(this.fcmdPridat_Click);
			// 
			// fcmdSmazat
			// 
			this.fcmdSmazat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdSmazat.Location = new System.Drawing.Point(360, 24);
			this.fcmdSmazat.Name = "fcmdSmazat";
			this.fcmdSmazat.Size = new System.Drawing.Size(80, 24);
			this.fcmdSmazat.TabIndex = 8;
			this.fcmdSmazat.Text = "&Smazat";
			this.fcmdSmazat.Click += new System.EventHandler(this.fcmdSmazat_Click);
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(360, 256);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.Size = new System.Drawing.Size(80, 24);
			this.fcmdZavrit.TabIndex = 9;
			this.fcmdZavrit.Text = "&Zavřít";
			this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
			// 
			// MistaJednani
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdZavrit;
			this.ClientSize = new System.Drawing.Size(448, 288);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.fcmdSmazat);
			this.Controls.Add(this.fcmdPridat);
			this.Controls.Add(this.fcmdZeme);
			this.Controls.Add(this.textZeme);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textMisto);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbMista);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MistaJednani";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Místa jednání";
			this.Load += new System.EventHandler(this.MistaJednani_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void MistaJednani_Load(object sender, System.EventArgs e)
		{
			NactiMista();
		}

		/// <summary>
		/// On a foreign trip each place is shown with its country.
		/// </summary>
		private void NactiMista()
		{
			lbMista.Items.Clear();
			// Each returned node carries the place in misto, its country in zeme and the row id in
			// id.
			XPathNodeIterator mista = Execution.Sql.ExecToXPathIterator("mista_list", "/*", _prikaz);
			while (mista.MoveNext())
			{
				string nazev = mista.Current.GetAttribute("misto", "");
				string zeme = mista.Current.GetAttribute("zeme", "");
				// Example: on a foreign trip, place Linz with country Austria is shown as "Linz
				// (Austria)". An empty zeme leaves the name alone, and a domestic trip never adds
				// the suffix.
				if (_zcp && zeme.Length > 0)
				{
					nazev += " (" + zeme + ")";
				}
				lbMista.Items.Add(new ListItem(nazev, mista.Current.GetAttribute("id", "")));
			}
		}

		private void fcmdZeme_Click(object sender, System.EventArgs e)
		{
			VyberZeme vyber = new VyberZeme();
			ListItem zeme = vyber.ShowForm(_zeme.ToString(), "Země místa jednání");
			// A null result means no choice was made, so the previous country stays.
			if (zeme != null)
			{
				_zeme = Convert.ToInt32(zeme.Value);
				textZeme.Text = zeme.Name;
			}
		}

		private void fcmdPridat_Click(object sender, System.EventArgs e)
		{
			string misto = textMisto.Text.Trim();
			if (misto.Length == 0)
			{
				MessageBox.Show("Zadejte místo jednání.", "Upozornění");
				return;
			}
			// A domestic trip sends 200 whatever _zeme holds.
			Execution.Sql.Execute("mista_insert", _prikaz, misto, _zcp ? _zeme : 200);
			// The list is reloaded instead of added to locally, so the new entry gets the id that
			// delete needs.
			NactiMista();
			textMisto.Text = "";
			textMisto.Focus();
		}

		private void fcmdSmazat_Click(object sender, System.EventArgs e)
		{
			if (lbMista.SelectedItem == null)
			{
				return;
			}
			ListItem item = (ListItem)lbMista.SelectedItem;
			if (MessageBox.Show("Smazat místo jednání \"" + item.Name + "\"?", "Dotaz", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			// The id is stored as text in the item's Value.
			Execution.Sql.Execute("mista_delete", Convert.ToInt32(item.Value));
			NactiMista();
		}

		private void fcmdZavrit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
