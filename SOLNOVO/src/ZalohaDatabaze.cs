/*
 * Lets the user browse the server's folders and back up or restore the database through the same
 * folder and file name. On load, xp_cmdshell is switched on and the first server drive is shown.
 * Slozka fills both lists from DatabaseManager, and double-clicking a folder moves into it or up
 * from it. Picking a file copies its name into the file box. Backup and restore join the shown
 * folder, which always ends with a backslash, to the trimmed file name, and show the manager's
 * LastError when they fail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// Backs up the database to a file in a folder of the server, or restores it from a backup
	/// file there. The folders and files are those the server sees, listed by DatabaseManager.
	/// </summary>
	public class ZalohaDatabaze : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatTextBox ftxtSlozka;
		private System.Windows.Forms.ListBox lbSlozky;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbSoubory;
		private System.Windows.Forms.Label label3;
		private FlatControls.FlatTextBox ftxtSoubor;
		private FlatControls.FlatButton fcmdZalohovat;
		private FlatControls.FlatButton fcmdObnovit;
		private FlatControls.FlatButton fcmdZavrit;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// One manager serves every call of the dialog. Its LastError is read after a failed backup
		/// or restore.
		/// </summary>
		private DatabaseManager _manager = new DatabaseManager();

		public ZalohaDatabaze()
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
			this.ftxtSlozka = new FlatControls.FlatTextBox();
			this.lbSlozky = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lbSoubory = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ftxtSoubor = new FlatControls.FlatTextBox();
			this.fcmdZalohovat = new FlatControls.FlatButton();
			this.fcmdObnovit = new FlatControls.FlatButton();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Složka na serveru :";
			// 
			// ftxtSlozka
			// 
			this.ftxtSlozka.Location = new System.Drawing.Point(8, 24);
			this.ftxtSlozka.Name = "ftxtSlozka";
			this.ftxtSlozka.ReadOnly = true;
			this.ftxtSlozka.Size = new System.Drawing.Size(424, 20);
			this.ftxtSlozka.TabIndex = 1;
			this.ftxtSlozka.Text = "";
			// 
			// lbSlozky
			// 
			this.lbSlozky.Location = new System.Drawing.Point(8, 48);
			this.lbSlozky.Name = "lbSlozky";
			this.lbSlozky.Size = new System.Drawing.Size(208, 160);
			this.lbSlozky.TabIndex = 2;
			this.lbSlozky.DoubleClick += new System.EventHandler(this.lbSlozky_DoubleClick);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(224, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Soubory ve složce :";
			// 
			// lbSoubory
			// 
			this.lbSoubory.Location = new System.Drawing.Point(224, 64);
			this.lbSoubory.Name = "lbSoubory";
			this.lbSoubory.Size = new System.Drawing.Size(208, 144);
			this.lbSoubory.TabIndex = 4;
			this.lbSoubory.SelectedIndexChanged += new System.EventHandler(this.lbSoubory_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 216);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Soubor zálohy :";
			// 
			// ftxtSoubor
			// 
			this.ftxtSoubor.Location = new System.Drawing.Point(8, 232);
			this.ftxtSoubor.Name = "ftxtSoubor";
			this.ftxtSoubor.Size = new System.Drawing.Size(424, 20);
			this.ftxtSoubor.TabIndex = 6;
			this.ftxtSoubor.Text = "jizdy.bak";
			// 
			// fcmdZalohovat
			// 
			this.fcmdZalohovat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZalohovat.Location = new System.Drawing.Point(192, 264);
			this.fcmdZalohovat.Name = "fcmdZalohovat";
			this.fcmdZalohovat.Size = new System.Drawing.Size(75, 24);
			this.fcmdZalohovat.TabIndex = 7;
			this.fcmdZalohovat.Text = "Zálohovat";
			this.fcmdZalohovat.Click += new System.EventHandler(this.fcmdZalohovat_Click);
			// 
			// fcmdObnovit
			// 
			this.fcmdObnovit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdObnovit.Location = new System.Drawing.Point(272, 264);
			this.fcmdObnovit.Name = "fcmdObnovit";
			this.fcmdObnovit.Size = new System.Drawing.Size(75, 24);
			this.fcmdObnovit.TabIndex = 8;
			this.fcmdObnovit.Text = "Obnovit";
			this.fcmdObnovit.Click += new System.EventHandler(this.fcmdObnovit_Click);
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(352, 264);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.Size = new System.Drawing.Size(75, 24);
			this.fcmdZavrit.TabIndex = 9;
			this.fcmdZavrit.Text = "Zavřít";
			// 
			// ZalohaDatabaze
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdZavrit;
			this.ClientSize = new System.Drawing.Size(440, 296);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.fcmdObnovit);
			this.Controls.Add(this.fcmdZalohovat);
			this.Controls.Add(this.ftxtSoubor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lbSoubory);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbSlozky);
			this.Controls.Add(this.ftxtSlozka);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZalohaDatabaze";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zálohování a obnova databáze";
			this.Load += new System.EventHandler(this.ZalohaDatabaze_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts in the first drive of the server; the file list needs xp_cmdshell, which is
		/// switched on first.
		/// </summary>
		private void ZalohaDatabaze_Load(object sender, System.EventArgs e)
		{
			_manager.EnableCmdShell();
			// Only the first disk the server lists is opened. With no disks, both lists stay
			// empty.
			foreach (string disk in _manager.GetServerDisks())
			{
				Slozka(disk + "\\");
				break;
			}
		}

		/// <summary>
		/// Shows the folder: ".." and its subfolders on the left, its files on the right.
		/// </summary>
		private void Slozka(string slozka)
		{
			ftxtSlozka.Text = slozka;
			lbSlozky.Items.Clear();
			// ".." is offered only below a drive root. "C:\" trims to "C:", which has no
			// backslash, while "C:\Data\" trims to "C:\Data", which has one.
			if (slozka.TrimEnd('\\').IndexOf('\\') != -1)
			{
				lbSlozky.Items.Add("..");
			}
			foreach (string podslozka in _manager.GetServerFolders(slozka))
			{
				lbSlozky.Items.Add(podslozka);
			}
			lbSoubory.Items.Clear();
			foreach (string soubor in _manager.GetServerFiles(slozka))
			{
				lbSoubory.Items.Add(soubor);
			}
		}

		private void lbSlozky_DoubleClick(object sender, System.EventArgs e)
		{
			if (lbSlozky.SelectedItem == null)
			{
				return;
			}
			string slozka = ftxtSlozka.Text.TrimEnd('\\');
			if (lbSlozky.SelectedItem.ToString() == "..")
			{
				// Going up from "C:\Data\Old\" trims it to "C:\Data\Old" and cuts after its last
				// backslash, giving "C:\Data\". From "C:\Data\" this gives "C:\", which keeps the
				// trailing backslash that the backup path relies on.
				Slozka(slozka.Substring(0, slozka.LastIndexOf('\\') + 1));
			}
			else
			{
				// The trailing backslash lets ftxtSlozka.Text be joined directly to a file name.
				Slozka(slozka + "\\" + lbSlozky.SelectedItem.ToString() + "\\");
			}
		}

		private void lbSoubory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbSoubory.SelectedItem != null)
			{
				ftxtSoubor.Text = lbSoubory.SelectedItem.ToString();
			}
		}

		private void fcmdZalohovat_Click(object sender, System.EventArgs e)
		{
			// For example, "C:\Backup\" and "jizdy.bak" give "C:\Backup\jizdy.bak". On success the
			// folder is shown again so the new file appears in the list.
			if (_manager.BackupDatabase(ftxtSlozka.Text + ftxtSoubor.Text.Trim()))
			{
				MessageBox.Show("Databáze byla zálohována.", "Záloha databáze");
				Slozka(ftxtSlozka.Text);
			}
			else
			{
				MessageBox.Show(_manager.LastError, "Záloha databáze", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void fcmdObnovit_Click(object sender, System.EventArgs e)
		{
			// Any answer but Yes cancels the restore.
			if (MessageBox.Show("Obnovením ze zálohy se přepíší všechna data databáze. Pokračovat?", "Obnova databáze", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			if (_manager.RestoreDatabase(ftxtSlozka.Text + ftxtSoubor.Text.Trim()))
			{
				MessageBox.Show("Databáze byla obnovena ze zálohy.", "Obnova databáze");
			}
			else
			{
				MessageBox.Show(_manager.LastError, "Obnova databáze", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
