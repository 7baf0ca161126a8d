/*
 * Shows a modal dialog for editing the arrival and departure times of one order, including border
 * crossings, in a grid managed by DataGridWrapper. Loading runs cp_mistaprechody and then
 * cp_prubeh for the order, builds the wrapper with grid.prubehzc.xml, cp_prubehselect and
 * cpz_prubeh_update, and selects the rows. Each time a row gains focus, cp_prubehprechod decides
 * whether the transit button is enabled for that row. The transit button lets the user pick a
 * country and adds it through cp_mistoprechodadd, then repeats the load sequence. OK passes only
 * when prubeh_check and cpz_vyuctovani both return 0.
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
	/// Summary description for PrubehZC.
	/// </summary>
	public class PrubehZC : System.Windows.Forms.Form
	{
		#region components section
		private FlatControls.FlatButton buttonStorno;
		private FlatControls.FlatButton buttonOK;
		private FlatControls.FlatButton buttonTransit;
		private System.Windows.Forms.Label label1;
		private SG2005.Grid grid1;
		/// <summary>
		/// Created in the Load handler. Its Row picks the grid row whose column 0 Tag is the key
		/// for the focus and transit calls.
		/// </summary>
		private DataGridWrapper wrapper;
		/// <summary>
		/// Order key for every procedure call and for wrapper.Select.
		/// </summary>
		private int _prikaz;
		/// <summary>
		/// Returned by ShowForm; only a passing OK sets it true.
		/// </summary>
		private bool _status;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Set from the constructor. A value of 1 hides the transit button on load, and any other
		/// value shows it.
		/// </summary>
		private int _typ = 1;
		public PrubehZC(int prikaz, int typ)
		{
			_prikaz = prikaz;
			_typ = typ;
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes, then returns true only if OK passed both checks. Storno
		/// or closing the window returns false.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrubehZC));
			this.buttonStorno = new FlatControls.FlatButton();
			this.buttonOK = new FlatControls.FlatButton();
			this.buttonTransit = new FlatControls.FlatButton();
			this.label1 = new System.Windows.Forms.Label();
			this.grid1 = new SG2005.Grid();
			this.SuspendLayout();
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.Location = new System.Drawing.Point(560, 344);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.Size = new System.Drawing.Size(80, 24);
			this.buttonStorno.TabIndex = 8;
			this.buttonStorno.Text = "Storno";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(472, 344);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonTransit
			// 
			this.buttonTransit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTransit.Location = new System.Drawing.Point(384, 344);
			this.buttonTransit.Name = "buttonTransit";
			this.buttonTransit.Size = new System.Drawing.Size(80, 24);
			this.buttonTransit.TabIndex = 6;
			this.buttonTransit.Text = "Přidat tranzit";
			this.buttonTransit.Click += new System.EventHandler(this.buttonTransit_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(616, 32);
			this.label1.TabIndex = 4;
			this.label1.Text = "Vyplňte časy příjezdů a odjezdů. U přechodů mezi zeměmi vyplňte název přechodu. St" +
				"ačí, když vyplníte název přechodu ze země.";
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
			this.grid1.Location = new System.Drawing.Point(8, 40);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(634, 296);
			this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)((((((((((SG2005.GridSpecialKeys.DownArrowKey | SG2005.GridSpecialKeys.UpArrowKey) 
				| SG2005.GridSpecialKeys.RightArrowKey) 
				| SG2005.GridSpecialKeys.LeftArrowKey) 
				| SG2005.GridSpecialKeys.PageUpKey) 
				| SG2005.GridSpecialKeys.PageDownKey) 
				| SG2005.GridSpecialKeys.HomeKey) 
				| SG2005.GridSpecialKeys.EndKey) 
				| SG2005.GridSpecialKeys.TabKey) 
				| SG2005.GridSpecialKeys.EnterKey)));
			this.grid1.TabIndex = 5;
			// 
			// PrubehZC
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(650, 374);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonTransit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrubehZC";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Časový průběh cesty";
			this.Load += new System.EventHandler(this.PrubehZC_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void PrubehZC_Load(object sender, System.EventArgs e)
		{
			if(_typ==1)
				this.buttonTransit.Visible = false;
			else
				this.buttonTransit.Visible = true;

			// The same two calls, in the same order, run again after a transit is added, before
			// the grid is reselected.
			Sql.Execute("cp_mistaprechody",_prikaz);
			Sql.Execute("cp_prubeh",_prikaz);
			wrapper = new DataGridWrapper(grid1,"grid.prubehzc.xml","cp_prubehselect","cpz_prubeh_update");
			wrapper.Select(_prikaz);
			_status = false;

			// Transit stays disabled until a row gets focus. The focus handler then sets it for
			// that row.
			this.buttonTransit.Enabled = false;
			wrapper.OnFocus += new DataGridWrapper.OnFocusEventHandler(wrapper_OnFocus);
		}

		private void wrapper_OnFocus(object sender, System.EventArgs e)
		{
			// Column 0 of the focused row carries the Tag passed as the key. Transit is enabled
			// only when the procedure returns "0".
			if (Sql.ExecToValue("cp_prubehprechod",grid1[wrapper.Row,0].Tag).ToString().Equals("0"))
				this.buttonTransit.Enabled = true;
			else
				this.buttonTransit.Enabled = false;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			int check = Convert.ToInt32(Sql.ExecToValue("prubeh_check",_prikaz));
			if (check==0)
			{
				// A nonzero settlement result keeps the dialog open and shows no message.
				check = Convert.ToInt32(Sql.ExecToValue("cpz_vyuctovani",_prikaz));
				if (check == 0)
				{
					_status = true;
					this.Close();
				}
			}
			else 
			{
				string _message = "";
				// Same code-to-text mapping as the other dialog. Other codes show empty text.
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
			_status = false;
			this.Close();
		}

		private void buttonTransit_Click(object sender, System.EventArgs e)
		{
			// The returned text is used only in the country picker caption.
			string prikaz = Sql.ExecToValue("cp_prubehtranzit",grid1[wrapper.Row,0].Tag).ToString();
			// The picker gets String.Empty as its first argument and the transit text as its
			// caption.
			VyberZeme zeme = new VyberZeme();
			ListItem item = zeme.ShowForm(String.Empty," Tranzit mezi: "+prikaz);
			// With no item returned, nothing is written or reloaded.
			if (item != null)
			{
				// Passes the focused row's key and the chosen item's Value, and the result is
				// compared as text. For example, "3" shows the destination-country warning and
				// leaves the grid unchanged.
				string res = Sql.ExecToValue("cp_mistoprechodadd",grid1[wrapper.Row,0].Tag,item.Value).ToString();
				// Codes other than 0, 2 and 3 give no feedback and no reload.
				switch(res)
				{
					case "0":
						// Same order as in the Load handler: crossings first, then the route, then
						// the order's rows are selected again.
						Sql.Execute("cp_mistaprechody",_prikaz);
						Sql.Execute("cp_prubeh",_prikaz);
						wrapper.Select(_prikaz);
						break;
					case "2":
						MessageBox.Show("Tranzitní země nemůže být stejná jako výchozí země","Upozornění");
						break;
					case "3":
						MessageBox.Show("Tranzitní země nemůže být stejná jako cílová země","Upozornění");
						break;
				}
			}
		}
	}
}
