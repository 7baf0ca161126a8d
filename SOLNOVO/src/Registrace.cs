using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;
using Registry;

namespace SOLNOVO
{
	/// <summary>
	/// Enters the licence: user, organization and licence number go to the registry where
	/// MainForm reads them, the activation code is checked by Limity. A number counts only once
	/// the code has been accepted; until then the program runs as TRIAL.
	/// </summary>
	public class Registrace : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private FlatControls.FlatTextBox ftxtUzivatel;
		private FlatControls.FlatTextBox ftxtOrganizace;
		private FlatControls.FlatTextBox ftxtCislo;
		private FlatControls.FlatTextBox ftxtKod;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		public Registrace()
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
			this.ftxtUzivatel = new FlatControls.FlatTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ftxtOrganizace = new FlatControls.FlatTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ftxtCislo = new FlatControls.FlatTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ftxtKod = new FlatControls.FlatTextBox();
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
			this.label1.Text = "Uživatel :";
			// 
			// ftxtUzivatel
			// 
			this.ftxtUzivatel.Location = new System.Drawing.Point(8, 24);
			this.ftxtUzivatel.Name = "ftxtUzivatel";
			this.ftxtUzivatel.Size = new System.Drawing.Size(264, 20);
			this.ftxtUzivatel.TabIndex = 1;
			this.ftxtUzivatel.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(264, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Organizace :";
			// 
			// ftxtOrganizace
			// 
			this.ftxtOrganizace.Location = new System.Drawing.Point(8, 68);
			this.ftxtOrganizace.Name = "ftxtOrganizace";
			this.ftxtOrganizace.Size = new System.Drawing.Size(264, 20);
			this.ftxtOrganizace.TabIndex = 3;
			this.ftxtOrganizace.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(264, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Licenční číslo :";
			// 
			// ftxtCislo
			// 
			this.ftxtCislo.Location = new System.Drawing.Point(8, 112);
			this.ftxtCislo.Name = "ftxtCislo";
			this.ftxtCislo.Size = new System.Drawing.Size(264, 20);
			this.ftxtCislo.TabIndex = 5;
			this.ftxtCislo.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 140);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(264, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Aktivační kód :";
			// 
			// ftxtKod
			// 
			this.ftxtKod.Location = new System.Drawing.Point(8, 156);
			this.ftxtKod.Name = "ftxtKod";
			this.ftxtKod.Size = new System.Drawing.Size(264, 20);
			this.ftxtKod.TabIndex = 7;
			this.ftxtKod.Text = "";
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(112, 188);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 8;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(192, 188);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 9;
			this.fcmdStorno.Text = "Storno";
			// 
			// Registrace
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(280, 220);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.ftxtKod);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.ftxtCislo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ftxtOrganizace);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ftxtUzivatel);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Registrace";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Registrace";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stores the licence and checks the code. The code's last group (after its last '-') is
		/// the check, the text before it the first part, and the whole code is the number's second
		/// part that Limity keeps once the check passes. A refused code leaves the dialog open.
		/// </summary>
		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			string uzivatel = ftxtUzivatel.Text.Trim();
			string organizace = ftxtOrganizace.Text.Trim();
			string cislo = ftxtCislo.Text.Trim();
			string kod = ftxtKod.Text.Trim();

			Limity limity = new Limity();
			try
			{
				limity.SetUp(uzivatel, organizace, cislo);
			}
			catch
			{
				// a number Limity cannot read is not stored, so the next start still works
				MessageBox.Show("Licenční číslo není platné.", "Registrace", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			UlozLicenci(uzivatel, organizace, cislo);

			bool prijat = false;
			int pomlcka = kod.LastIndexOf('-');
			try
			{
				prijat = pomlcka > 0 && limity.Verify(kod, kod.Substring(0, pomlcka), kod.Substring(pomlcka + 1));
			}
			catch
			{
				// settings without the licence tables cannot check any code
			}
			if (!prijat)
			{
				MessageBox.Show("Aktivační kód byl odmítnut. Program poběží jako demoverze.", "Registrace", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			MessageBox.Show("Licence byla zaregistrována. Projeví se při příštím spuštění programu.", "Registrace");
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Writes the values that MainForm.NactiLicenci reads.
		/// </summary>
		private static void UlozLicenci(string uzivatel, string organizace, string cislo)
		{
			QuickRegistry reg = new QuickRegistry();
			if (reg.CreateKey("Software", false, true))
				if (reg.CreateKey("Selnenia", true, true))
					if (reg.CreateKey("Firemni doprava", true, true))
					{
						reg.SetValue("User", uzivatel);
						reg.SetValue("Organization", organizace);
						reg.SetValue("Number", cislo);
					}
		}
	}
}
