/*
 * Dialog that fills its list from the command passed to the constructor and returns a place typed
 * or picked. Picking a row copies it into the text box, and OK returns the trimmed text of that
 * box. The box, not the list, decides the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Lets the user pick a place of a business trip from the places used before (the list the
	/// named command returns) or type a new one.
	/// </summary>
	public class VyberMista : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbMista;
		private FlatControls.FlatTextBox textMisto;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private string _command;
		private string _misto;

		/// <summary>
		/// The command takes no arguments and returns rows with the attribute misto.
		/// </summary>
		public VyberMista(string sqlCommandName)
		{
			_command = sqlCommandName;
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes and returns the place confirmed with OK, or "".
		/// </summary>
		public string ShowForm()
		{
			lbMista.Items.Clear();
			XPathNodeIterator mista = Execution.Sql.ExecToXPathIterator(_command, "/*", new object[] {});
			while (mista.MoveNext())
			{
				string misto = mista.Current.GetAttribute("misto", "");
				// GetAttribute gives "" for a missing attribute, so rows with an empty or missing
				// misto are skipped.
				if (misto.Length > 0)
				{
					lbMista.Items.Add(misto);
				}
			}
			textMisto.Text = "";
			// Both are reset on each showing, so a reused dialog starts blank and returns ""
			// unless OK is pressed.
			_misto = "";
			ShowDialog();
			return _misto;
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
			this.lbMista = new System.Windows.Forms.ListBox();
			this.textMisto = new FlatControls.FlatTextBox();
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
			this.label1.Text = "Zadaná místa :";
			// 
			// lbMista
			// 
			this.lbMista.Location = new System.Drawing.Point(8, 24);
			this.lbMista.Name = "lbMista";
			this.lbMista.Size = new System.Drawing.Size(264, 134);
			this.lbMista.TabIndex = 1;
			this.lbMista.SelectedIndexChanged += new System.EventHandler(this.lbMista_SelectedIndexChanged);
			this.lbMista.DoubleClick += new System.EventHandler(this.fcmdOK_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 164);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(264, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Místo (vyberte ze seznamu nebo napište) :";
			// 
			// textMisto
			// 
			this.textMisto.Location = new System.Drawing.Point(8, 180);
			this.textMisto.MaxLength = 100;
			this.textMisto.Name = "textMisto";
			this.textMisto.Size = new System.Drawing.Size(264, 20);
			this.textMisto.TabIndex = 3;
			this.textMisto.Text = "";
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(112, 208);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 4;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(192, 208);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 5;
			this.fcmdStorno.Text = "Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// VyberMista
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdStorno;
			this.ClientSize = new System.Drawing.Size(280, 240);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.textMisto);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbMista);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VyberMista";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Výběr místa";
			this.ResumeLayout(false);

		}
		#endregion

		private void lbMista_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbMista.SelectedItem != null)
			{
				textMisto.Text = lbMista.SelectedItem.ToString();
			}
		}

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// The text is trimmed, so OK with an empty or blank box returns "", the same as
			// Storno. A place typed after picking a row replaces the picked one.
			_misto = textMisto.Text.Trim();
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			_misto = "";
			Close();
		}
	}
}
