using System;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;

namespace SOLNOVO
{
	/// <summary>
	/// Shows a log (the steps of a failed import) read-only until the user closes it.
	/// </summary>
	public class LogPreview : System.Windows.Forms.Form
	{
		#region components section
		private FlatControls.FlatTextBox ftxtLog;
		private FlatControls.FlatButton fcmdZavrit;
		private System.ComponentModel.Container components = null;
		#endregion

		public LogPreview(string text)
		{
			InitializeComponent();
			// the log's lines end with "\n", which a text box breaks only at "\r\n"
			ftxtLog.Text = text.Replace("\n", "\r\n");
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
			this.ftxtLog = new FlatControls.FlatTextBox();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// ftxtLog
			// 
			this.ftxtLog.Location = new System.Drawing.Point(8, 8);
			this.ftxtLog.Multiline = true;
			this.ftxtLog.Name = "ftxtLog";
			this.ftxtLog.ReadOnly = true;
			this.ftxtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ftxtLog.Size = new System.Drawing.Size(528, 320);
			this.ftxtLog.TabIndex = 0;
			this.ftxtLog.Text = "";
			this.ftxtLog.WordWrap = false;
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(456, 336);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.Size = new System.Drawing.Size(80, 24);
			this.fcmdZavrit.TabIndex = 1;
			this.fcmdZavrit.Text = "Zavřít";
			// 
			// LogPreview
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.fcmdZavrit;
			this.ClientSize = new System.Drawing.Size(544, 368);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.ftxtLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogPreview";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Průběh importu";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
