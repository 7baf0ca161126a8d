/*
 * Edits the list of trip purposes in one dialog. The list box shows the rows of cp_ucely_list, and
 * the text box holds the name being added or renamed. Picking a row copies its name into the text
 * box. Each button runs its stored command, then reloads the whole list through NactiUcely with
 * the id or name that should end up selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Keeps up the purposes of business trips offered on the travel order: each add, rename or
	/// delete is saved at once.
	/// </summary>
	public class SeznamUcely : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbUcely;
		private FlatControls.FlatTextBox textNazev;
		private FlatControls.FlatButton fcmdPridat;
		private FlatControls.FlatButton fcmdPrejmenovat;
		private FlatControls.FlatButton fcmdSmazat;
		private FlatControls.FlatButton fcmdZavrit;
		private System.ComponentModel.Container components = null;
		#endregion

		public SeznamUcely()
		{
			InitializeComponent();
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
			this.lbUcely = new System.Windows.Forms.ListBox();
			this.textNazev = new FlatControls.FlatTextBox();
			this.fcmdPridat = new FlatControls.FlatButton();
			this.fcmdPrejmenovat = new FlatControls.FlatButton();
			this.fcmdSmazat = new FlatControls.FlatButton();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Účely pracovních cest :";
			// 
			// lbUcely
			// 
			this.lbUcely.DisplayMember = "Name";
			this.lbUcely.Location = new System.Drawing.Point(8, 24);
			this.lbUcely.Name = "lbUcely";
			this.lbUcely.Size = new System.Drawing.Size(264, 186);
			this.lbUcely.TabIndex = 1;
			this.lbUcely.SelectedIndexChanged += new System.EventHandler(this.lbUcely_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 216);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(264, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Název účelu :";
			// 
			// textNazev
			// 
			this.textNazev.Location = new System.Drawing.Point(8, 232);
			this.textNazev.MaxLength = 100;
			this.textNazev.Name = "textNazev";
			this.textNazev.Size = new System.Drawing.Size(264, 20);
			this.textNazev.TabIndex = 3;
			this.textNazev.Text = "";
			// 
			// fcmdPridat
			// 
			this.fcmdPridat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdPridat.Location = new System.Drawing.Point(280, 24);
			this.fcmdPridat.Name = "fcmdPridat";
			this.fcmdPridat.Size = new System.Drawing.Size(80, 24);
			this.fcmdPridat.TabIndex = 4;
			this.fcmdPridat.Text = "&Přidat";
			this.fcmdPridat.Click += new System.EventHandler(this.fcmdPridat_Click);
			// 
			// fcmdPrejmenovat
			// 
			this.fcmdPrejmenovat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdPrejmenovat.Location = new System.Drawing.Point(280, 52);
			this.fcmdPrejmenovat.Name = "fcmdPrejmenovat";
			this.fcmdPrejmenovat.Size = new System.Drawing.Size(80, 24);
			this.fcmdPrejmenovat.TabIndex = 5;
			this.fcmdPrejmenovat.Text = "P&řejmenovat";
			this.fcmdPrejmenovat.Click += new System.EventHandler(this.fcmdPrejmenovat_Click);
			// 
			// fcmdSmazat
			// 
			this.fcmdSmazat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdSmazat.Location = new System.Drawing.Point(280, 80);
			this.fcmdSmazat.Name = "fcmdSmazat";
			this.fcmdSmazat.Size = new System.Drawing.Size(80, 24);
			this.fcmdSmazat.TabIndex = 6;
			this.fcmdSmazat.Text = "&Smazat";
			this.fcmdSmazat.Click += new System.EventHandler(this.fcmdSmazat_Click);
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(280, 230);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.Size = new System.Drawing.Size(80, 24);
			this.fcmdZavrit.TabIndex = 7;
			this.fcmdZavrit.Text = "&Zavřít";
			this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
			// 
			// SeznamUcely
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdZavrit;
			this.ClientSize = new System.Drawing.Size(368, 264);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.fcmdSmazat);
			this.Controls.Add(this.fcmdPrejmenovat);
			this.Controls.Add(this.fcmdPridat);
			this.Controls.Add(this.textNazev);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbUcely);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SeznamUcely";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Účely pracovních cest";
			this.Load += new System.EventHandler(this.SeznamUcely_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SeznamUcely_Load(object sender, System.EventArgs e)
		{
			// With no id and no name, the first load selects nothing and the text box stays empty.
			NactiUcely(null, null);
		}

		/// <summary>
		/// Reloads the list and selects the purpose with the id given, or, with the id null, the
		/// first one of the name given.
		/// </summary>
		private void NactiUcely(string id, string nazev)
		{
			// Clearing also sets SelectedIndex back to -1, which the selection test below relies
			// on.
			lbUcely.Items.Clear();
			XPathNodeIterator ucely = Execution.Sql.ExecToXPathIterator("cp_ucely_list", "/*", new object[] {});
			while (ucely.MoveNext())
			{
				ListItem item = new ListItem(ucely.Current.GetAttribute("nazev", ""), ucely.Current.GetAttribute("id", ""));
				int index = lbUcely.Items.Add(item);
				// Only the first match is selected, because later rows find SelectedIndex already
				// set; with two rows of the same name, the one listed first wins. Selecting also
				// fires lbUcely_SelectedIndexChanged, which puts the name back into the text box.
				if (lbUcely.SelectedIndex == -1 && ((id != null && id == item.Value) || (id == null && nazev != null && nazev == item.Name)))
				{
					lbUcely.SelectedIndex = index;
				}
			}
		}

		private void lbUcely_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbUcely.SelectedItem != null)
			{
				textNazev.Text = ((ListItem)lbUcely.SelectedItem).Name;
			}
		}

		private void fcmdPridat_Click(object sender, System.EventArgs e)
		{
			string nazev = textNazev.Text.Trim();
			// The input is trimmed first, so a name of spaces only counts as empty.
			if (nazev.Length == 0)
			{
				MessageBox.Show("Zadejte název účelu.", "Upozornění");
				return;
			}
			Execution.Sql.Execute("cp_ucely_insert", nazev);
			NactiUcely(null, nazev);
		}

		private void fcmdPrejmenovat_Click(object sender, System.EventArgs e)
		{
			if (lbUcely.SelectedItem == null)
			{
				MessageBox.Show("Vyberte účel, který chcete přejmenovat.", "Upozornění");
				return;
			}
			string nazev = textNazev.Text.Trim();
			if (nazev.Length == 0)
			{
				MessageBox.Show("Zadejte název účelu.", "Upozornění");
				return;
			}
			string id = ((ListItem)lbUcely.SelectedItem).Value;
			// The id comes from the row's id attribute and is parsed here; text that is not a
			// whole number makes Convert.ToInt32 throw. Reloading by id keeps the renamed row
			// selected even when another row has the same name.
			Execution.Sql.Execute("cp_ucely_update", Convert.ToInt32(id), nazev);
			NactiUcely(id, null);
		}

		private void fcmdSmazat_Click(object sender, System.EventArgs e)
		{
			if (lbUcely.SelectedItem == null)
			{
				return;
			}
			ListItem item = (ListItem)lbUcely.SelectedItem;
			if (MessageBox.Show("Smazat účel \"" + item.Name + "\"?", "Dotaz", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			Execution.Sql.Execute("cp_ucely_delete", Convert.ToInt32(item.Value));
			// After a delete nothing matches, so no row is selected and the text box has to be
			// cleared by hand.
			NactiUcely(null, null);
			textNazev.Text = "";
		}

		private void fcmdZavrit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
