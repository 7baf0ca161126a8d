/*
 * Modal read-only notice with no logic of its own. The text is fixed here, and OK is both the
 * accept and the cancel button, so Enter and Esc close the form as OK does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Information about the rules for travel expenses valid from 2007: the meal allowance by the
	/// length of the trip, its reduction for meals provided, and the yearly decrees with the rates.
	/// </summary>
	public class Info : System.Windows.Forms.Form
	{
		#region components section
		/// <summary>
		/// Read-only, scrollable and skipped by Tab, so keyboard focus lands on OK.
		/// </summary>
		private FlatControls.FlatTextBox textInfo;
		private FlatControls.FlatButton fcmdOK;
		private System.ComponentModel.Container components = null;
		#endregion

		public Info()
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
			this.textInfo = new FlatControls.FlatTextBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// textInfo
			// 
			this.textInfo.BackColor = System.Drawing.SystemColors.Window;
			this.textInfo.Location = new System.Drawing.Point(8, 8);
			this.textInfo.Multiline = true;
			this.textInfo.Name = "textInfo";
			this.textInfo.ReadOnly = true;
			this.textInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textInfo.Size = new System.Drawing.Size(464, 320);
			this.textInfo.TabIndex = 0;
			this.textInfo.TabStop = false;
			this.textInfo.Text = "Cestovní náhrady od 1. 1. 2007 (zákoník práce č. 262/2006 Sb.)\r\n" +
				"\r\n" +
				"Stravné při tuzemské pracovní cestě se poskytuje podle doby, po kterou cesta trvá v kalendářním dni:\r\n" +
				"   - 5 až 12 hodin,\r\n" +
				"   - déle než 12 hodin, nejdéle však 18 hodin,\r\n" +
				"   - déle než 18 hodin.\r\n" +
				"Za pracovní cestu kratší než 5 hodin zákon stravné nestanoví.\r\n" +
				"\r\n" +
				"Bylo-li zaměstnanci během pracovní cesty poskytnuto bezplatné jídlo (snídaně, oběd nebo večeře), stravné se za každé takové jídlo krátí:\r\n" +
				"   - o 70 % při trvání cesty 5 až 12 hodin,\r\n" +
				"   - o 35 % při trvání cesty déle než 12 hodin, nejdéle 18 hodin,\r\n" +
				"   - o 25 % při trvání cesty déle než 18 hodin.\r\n" +
				"Zaměstnavatel mimo rozpočtovou sféru může stravné krátit až o tato procenta.\r\n" +
				"\r\n" +
				"Sazby stravného, sazbu základní náhrady za používání silničních motorových vozidel a průměrné ceny pohonných hmot stanoví každý rok vyhláška Ministerstva práce a sociálních věcí. Základní sazby zahraničního stravného stanoví vyhláška Ministerstva financí.";
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(397, 336);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 1;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// Info
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdOK;
			this.ClientSize = new System.Drawing.Size(480, 368);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.textInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Info";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Informace - cestovní náhrady od roku 2007";
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			// Close on a form shown with ShowDialog hides it without disposing it.
			Close();
		}
	}
}
