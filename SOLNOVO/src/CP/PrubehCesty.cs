/*
 * Shows a modal dialog for editing the arrival and departure times of one order in a grid managed
 * by DataGridWrapper. Loading runs cp_prubeh for the order, builds the wrapper with the
 * grid.prubeh.xml layout and the prubeh_select and prubeh_update procedure names, and selects the
 * order's rows. OK validates through prubeh_check and runs cp_vyuctovani only when that returns 0.
 * Both must return 0 for the dialog to close with a true result, and Storno closes it with false.
 */
using System;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FlatControls;
using static SOLNOVO.Execution;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Summary description for PRUBEHCESTY.
	/// </summary>
	public class PrubehCesty : System.Windows.Forms.Form
	{
		#region components section
		private SG2005.Grid grid1;
		private DataGridWrapper wrapper;
		/// <summary>
		/// Order key passed to every procedure call and to wrapper.Select; it is set once in the
		/// constructor.
		/// </summary>
		private int _prikaz;
		/// <summary>
		/// Read by ShowForm after ShowDialog returns; only buttonOK_Click sets it true.
		/// </summary>
		private bool _status;
		private System.Windows.Forms.Label label1;
		private FlatControls.FlatButton buttonTransit;
		private FlatControls.FlatButton buttonOK;
		private FlatControls.FlatButton buttonStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		private int _typ = 1;
		/// <summary>
		/// typ 1 hides the transit button when the form loads; any other value shows it.
		/// </summary>
		public PrubehCesty(int prikaz, int typ)
		{
			_prikaz = prikaz;
			_typ = typ;
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes. Returns true only when the check and the settlement both
		/// returned 0; Storno or closing the window leaves false.
		/// </summary>
		public bool ShowForm()
		{
			ShowDialog();
			return _status;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrubehCesty));
			this.grid1 = new SG2005.Grid();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonTransit = new FlatControls.FlatButton();
			this.buttonOK = new FlatControls.FlatButton();
			this.buttonStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grid1.AutoSizeMinHeight = 10;
			this.grid1.AutoSizeMinWidth = 10;
			this.grid1.AutoStretchColumnsToFitWidth = false;
			this.grid1.AutoStretchRowsToFitHeight = false;
			this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid1.CustomSort = false;
			this.grid1.GridToolTipActive = true;
			this.grid1.Location = new System.Drawing.Point(8, 48);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(472, 272);
			this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)((((((((((SG2005.GridSpecialKeys.DownArrowKey | SG2005.GridSpecialKeys.UpArrowKey) 
				| SG2005.GridSpecialKeys.RightArrowKey) 
				| SG2005.GridSpecialKeys.LeftArrowKey) 
				| SG2005.GridSpecialKeys.PageUpKey) 
				| SG2005.GridSpecialKeys.PageDownKey) 
				| SG2005.GridSpecialKeys.HomeKey) 
				| SG2005.GridSpecialKeys.EndKey) 
				| SG2005.GridSpecialKeys.TabKey) 
				| SG2005.GridSpecialKeys.EnterKey)));
			this.grid1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vyplňte časy příjezdů a odjezdů.";
			// 
			// buttonTransit
			// 
			this.buttonTransit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTransit.Location = new System.Drawing.Point(224, 328);
			this.buttonTransit.Name = "buttonTransit";
			this.buttonTransit.Size = new System.Drawing.Size(80, 24);
			this.buttonTransit.TabIndex = 1;
			this.buttonTransit.Text = "Přidat tranzit";
			this.buttonTransit.Click += new System.EventHandler(this.buttonTransit_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(312, 328);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.Location = new System.Drawing.Point(400, 328);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.Size = new System.Drawing.Size(80, 24);
			this.buttonStorno.TabIndex = 3;
			this.buttonStorno.Text = "Storno";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// PrubehCesty
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 360);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonTransit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrubehCesty";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Časový průběh cesty";
			this.Load += new System.EventHandler(this.PrubehCesty_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void PrubehCesty_Load(object sender, System.EventArgs e)
		{
			if(_typ==1)
				this.buttonTransit.Visible = false;
			else
				this.buttonTransit.Visible = true;

			// Runs before the wrapper is built, so the grid select for this order comes after it.
			Sql.Execute("cp_prubeh",_prikaz);
			wrapper = new DataGridWrapper(grid1,"grid.prubeh.xml","prubeh_select","prubeh_update");
			wrapper.Select(_prikaz);
			// Cleared here so any close other than a passing OK yields false.
			_status = false;
		}

		private void buttonTransit_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// For example, when prubeh_check returns 3, the else branch shows the arrival-date
			// message and the dialog stays open for further edits.
			int check = Convert.ToInt32(Sql.ExecToValue("prubeh_check",_prikaz));
			if (check==0)
			{
				// A nonzero settlement result keeps the dialog open and shows no message.
				check = Convert.ToInt32(Sql.ExecToValue("cp_vyuctovani",_prikaz));
				if (check == 0)
				{
					_status = true;
					this.Close();
				}
			}
			else 
			{
				string _message = "";
				// Codes outside 1 to 5 show the box with empty text.
				switch(check)
				{
					case 1:
						_message = "Musíte vyplnit správně všechny časy a datumy.";
						break;
					case 2:
						_message = "Odjezd nesouhlasí s datem a časem počátku cesty na cestovním příkaze";
						break;
					case 3:
						_message = "Příjezd nesouhlasí s datem konce cesty na cestovním příkaze.";
						break;
					case 4:
						_message = "Některý z příjezdů/odjezdů je dříve než odjezd z počátku cesty.";
						break;
					case 5:
						_message = "Některý z příjezdů/odjezdů je později než příjezd na konec cesty.";
						break;
				}
				MessageBox.Show(_message,"Chyba při vyplňování průběhu cesty");
			}
		}
		
		private void buttonStorno_Click(object sender, System.EventArgs e)
		{
			// Clears the result before closing, so ShowForm returns false.
			_status = false;
			this.Close();
		}
	}
}
