/*
 * Shows the two arrays passed to the constructor in two lists, the inserted trips and the trips
 * that were not inserted. The form closes on OK, or on Enter because OK is the AcceptButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// The result of a bulk insert of trips: the days the trip was inserted in and the days it was
	/// not, each with the server's text.
	/// </summary>
	public class MsgInsJizdy : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbVlozene;
		private System.Windows.Forms.ListBox lbNevlozene;
		private FlatControls.FlatButton fcmdOK;
		private System.ComponentModel.Container components = null;
		#endregion

		public MsgInsJizdy(object[] ok, object[] notok)
		{
			InitializeComponent();
			// Each object is shown through its ToString, so the caller decides the text that
			// appears. An empty array leaves its list blank, while a null array makes AddRange
			// throw.
			lbVlozene.Items.AddRange(ok);
			lbNevlozene.Items.AddRange(notok);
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
			this.lbVlozene = new System.Windows.Forms.ListBox();
			this.lbNevlozene = new System.Windows.Forms.ListBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vložené jízdy :";
			// 
			// lbVlozene
			// 
			this.lbVlozene.Location = new System.Drawing.Point(8, 24);
			this.lbVlozene.Name = "lbVlozene";
			this.lbVlozene.Size = new System.Drawing.Size(320, 108);
			this.lbVlozene.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 140);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(260, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Nevložené jízdy :";
			// 
			// lbNevlozene
			// 
			this.lbNevlozene.Location = new System.Drawing.Point(8, 156);
			this.lbNevlozene.Name = "lbNevlozene";
			this.lbNevlozene.Size = new System.Drawing.Size(320, 108);
			this.lbNevlozene.TabIndex = 3;
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(253, 272);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 4;
			this.fcmdOK.Text = "OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// MsgInsJizdy
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 304);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.lbNevlozene);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbVlozene);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MsgInsJizdy";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Hromadné vkládání jízd";
			this.ResumeLayout(false);

		}
		#endregion

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
