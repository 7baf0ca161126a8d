/*
 * Edits the fellow travellers of one travel order, whose number comes in through the constructor.
 * All data work goes through a FormFiller that is built on load from "form.spolucestujici.xml".
 * The order number is passed to it as the "prikaz" parameter before the first Select fills the
 * form. The add and remove handlers call Insert or Delete on "spolucestujici" and then re-run
 * Select for "pracovnici". OK and Escape only close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using System.Web.Services.Protocols;
using System.Resources;

using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Dialog for choosing fellow travellers for one travel order; each add or remove is saved
	/// immediately.
	/// </summary>
	public class Spolucestujici: System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private FlatButton buttonOK;
		private System.Windows.Forms.ListBox listZamestnanci;
		private FlatButton buttonPridat;
		private System.Windows.Forms.ListBox listSpolucestujici;
		private FlatButton buttonPridatVse;
		private FlatButton buttonOdebrat;
		private FlatButton buttonOdebratVse;

		/// <summary>
		/// Created only in the load handler, so the button handlers rely on the form having loaded
		/// first.
		/// </summary>
		private FormFiller _filler;
		/// <summary>
		/// Order number kept from the constructor until the load handler hands it to the filler.
		/// </summary>
		private int _prikaz;
		private System.ComponentModel.Container components = null;

		public Spolucestujici( int prikaz )
		{
			_prikaz = prikaz;
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Spolucestujici));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOK = new FlatControls.FlatButton();
			this.listZamestnanci = new System.Windows.Forms.ListBox();
			this.buttonPridat = new FlatControls.FlatButton();
			this.listSpolucestujici = new System.Windows.Forms.ListBox();
			this.buttonPridatVse = new FlatControls.FlatButton();
			this.buttonOdebrat = new FlatControls.FlatButton();
			this.buttonOdebratVse = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Zaměstnanci :";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(272, 8);
			this.label2.Name = "label2";
			this.label2.TabIndex = 0;
			this.label2.Text = "Spolucestující :";
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(352, 241);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// listZamestnanci
			// 
			this.listZamestnanci.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listZamestnanci.Location = new System.Drawing.Point(8, 24);
			this.listZamestnanci.Name = "listZamestnanci";
			this.listZamestnanci.Size = new System.Drawing.Size(160, 210);
			this.listZamestnanci.TabIndex = 4;
			// 
			// buttonPridat
			// 
			this.buttonPridat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPridat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPridat.Location = new System.Drawing.Point(176, 56);
			this.buttonPridat.Name = "buttonPridat";
			this.buttonPridat.Size = new System.Drawing.Size(88, 23);
			this.buttonPridat.TabIndex = 3;
			this.buttonPridat.Text = "Přidat >>";
			this.buttonPridat.Click += new System.EventHandler(this.buttonPridat_Click);
			// 
			// listSpolucestujici
			// 
			this.listSpolucestujici.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listSpolucestujici.Location = new System.Drawing.Point(272, 24);
			this.listSpolucestujici.Name = "listSpolucestujici";
			this.listSpolucestujici.Size = new System.Drawing.Size(160, 210);
			this.listSpolucestujici.TabIndex = 4;
			// 
			// buttonPridatVse
			// 
			this.buttonPridatVse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPridatVse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPridatVse.Location = new System.Drawing.Point(176, 144);
			this.buttonPridatVse.Name = "buttonPridatVse";
			this.buttonPridatVse.Size = new System.Drawing.Size(88, 23);
			this.buttonPridatVse.TabIndex = 3;
			this.buttonPridatVse.Text = "Přidat vše";
			this.buttonPridatVse.Visible = false;
			// 
			// buttonOdebrat
			// 
			this.buttonOdebrat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOdebrat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOdebrat.Location = new System.Drawing.Point(176, 88);
			this.buttonOdebrat.Name = "buttonOdebrat";
			this.buttonOdebrat.Size = new System.Drawing.Size(88, 23);
			this.buttonOdebrat.TabIndex = 3;
			this.buttonOdebrat.Text = "<< Odebrat";
			this.buttonOdebrat.Click += new System.EventHandler(this.buttonOdebrat_Click);
			// 
			// buttonOdebratVse
			// 
			this.buttonOdebratVse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOdebratVse.Location = new System.Drawing.Point(176, 176);
			this.buttonOdebratVse.Name = "buttonOdebratVse";
			this.buttonOdebratVse.Size = new System.Drawing.Size(88, 23);
			this.buttonOdebratVse.TabIndex = 5;
			this.buttonOdebratVse.Text = "Odebrat vše";
			this.buttonOdebratVse.Visible = false;
			// 
			// Spolucestujici
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(438, 271);
			this.Controls.Add(this.listSpolucestujici);
			this.Controls.Add(this.listZamestnanci);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonPridat);
			this.Controls.Add(this.buttonPridatVse);
			this.Controls.Add(this.buttonOdebrat);
			this.Controls.Add(this.buttonOdebratVse);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Spolucestujici";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Spolucestující";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSpolucestujici_KeyPress);
			this.Load += new System.EventHandler(this.Spolucestujici_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only closes the form; every Insert and Delete call is made by the add and remove
		/// handlers.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Close();	
		}

		private void frmSpolucestujici_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Escape reaches this handler even while a list has focus, because KeyPreview is set
			// in InitializeComponent.
			if( e.KeyChar == (char) 27 ) Close();
		}

		private void Spolucestujici_Load(object sender, System.EventArgs e)
		{
			_filler = new FormFiller( this, "form.spolucestujici.xml" );
			// Set before the first Select call; keep this order.
			_filler.Param( "prikaz", _prikaz );

			_filler.Select();
		}

		private void buttonPridat_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no employee is selected (index -1).
			if ( listZamestnanci.SelectedIndex != -1 )
			{
				// Insert is called with only the section name, so the filler reads the chosen
				// employee from the form itself.
				_filler.Insert( "spolucestujici" );
				_filler.Select( "pracovnici" );
			}
		}

		private void buttonOdebrat_Click(object sender, System.EventArgs e)
		{
			if ( listSpolucestujici.SelectedIndex != -1 )
			{
				// Removal also needs a selected fellow traveller; afterwards the "pracovnici" list
				// is reselected, as after adding.
				_filler.Delete( "spolucestujici", true );
				_filler.Select( "pracovnici" );
			}
		}

  }
}
