/*
 * Loads one import's purchases into a grid set up for the import's company, where the user picks
 * cars and purchases, and writes the grid's edits back to the import. Saving asks the database for
 * the purchases ready to go and writes each one as a fuel purchase of its car. It then marks the
 * import row as saved, reloads the grid and reports how many were saved.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.XPath;

namespace SOLNOVO.Import
{
	/// <summary>
	/// The purchases of an imported fuel-card file: each comes with the car of its card or plate,
	/// or gets one here; the ticked ones with a car are saved into the log book as the cars' fuel
	/// purchases of their days.
	/// </summary>
	public class ImportCCS : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private SG2005.Grid grid1;
		private FlatControls.FlatButton fcmdUlozit;
		private FlatControls.FlatButton fcmdZavrit;
		private System.ComponentModel.Container components = null;
		#endregion

		private int _import;
		/// <summary>
		/// This stays zero until Load reads the import's company, and the save uses it for every
		/// purchase, so saving relies on Load having run.
		/// </summary>
		private int _firma;
		private DataGridWrapper wrapper;

		public ImportCCS(int import)
		{
			_import = import;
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
			this.grid1 = new SG2005.Grid();
			this.fcmdUlozit = new FlatControls.FlatButton();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(600, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nákupy z importovaného souboru (zvolte vozidlo a nákupy, které se uloží do knihy jízd) :";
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
			this.grid1.Location = new System.Drawing.Point(8, 24);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(872, 280);
			this.grid1.TabIndex = 1;
			// 
			// fcmdUlozit
			// 
			this.fcmdUlozit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.fcmdUlozit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdUlozit.Location = new System.Drawing.Point(644, 312);
			this.fcmdUlozit.Name = "fcmdUlozit";
			this.fcmdUlozit.Size = new System.Drawing.Size(155, 24);
			this.fcmdUlozit.TabIndex = 2;
			this.fcmdUlozit.Text = "&Uložit do knihy jízd";
			this.fcmdUlozit.Click += new System.EventHandler(this.fcmdUlozit_Click);
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(805, 312);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.Size = new System.Drawing.Size(75, 24);
			this.fcmdZavrit.TabIndex = 3;
			this.fcmdZavrit.Text = "&Zavřít";
			this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
			// 
			// ImportCCS
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(888, 344);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.fcmdUlozit);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.Name = "ImportCCS";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import CCS - nákupy PHM";
			this.Load += new System.EventHandler(this.ImportCCS_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>The cars' combo lists the import's company's cars, so the company is set before the columns load.</summary>
		private void ImportCCS_Load(object sender, System.EventArgs e)
		{
			_firma = Convert.ToInt32(Execution.Sql.ExecToValue("import_firma", _import));
			wrapper = new DataGridWrapper(grid1, "grid.importccs.xml", false, false);
			wrapper.Param("firma", _firma);
			wrapper.Load();
			// The grid reads this import's rows with importccs and writes the user's edits back
			// through importccs_update.
			wrapper.SelectCommand = "importccs";
			wrapper.UpdateCommand = "importccs_update";
			wrapper.Select(_import);
		}

		/// <summary>Each purchase to be saved goes to its car's day as the log book's bulk purchase puts it.</summary>
		private void fcmdUlozit_Click(object sender, System.EventArgs e)
		{
			int ulozeno = 0;
			XPathNodeIterator nakupy = Execution.Sql.ExecToXPathIterator("importccs_ulozit", "/*", _import);
			while (nakupy.MoveNext())
			{
				// Quantity and price are parsed in the invariant culture, so a dot is the decimal
				// point whatever the system's culture; the LPG flag is true only for the exact
				// text "1".
				Execution.Sql.Execute("nakup_phm", _firma, Convert.ToInt32(nakupy.Current.GetAttribute("auto", "")), nakupy.Current.GetAttribute("datum", ""),
					Convert.ToDouble(nakupy.Current.GetAttribute("mnozstvi", ""), CultureInfo.InvariantCulture),
					Convert.ToDecimal(nakupy.Current.GetAttribute("cena", ""), CultureInfo.InvariantCulture),
					nakupy.Current.GetAttribute("misto", ""), nakupy.Current.GetAttribute("lpg", "").Equals("1"));
				// A row is marked saved only after its purchase is written; if a call throws, the
				// loop stops, and the earlier rows stay saved and marked.
				Execution.Sql.Execute("importccs_ulozeno", Convert.ToInt32(nakupy.Current.GetAttribute("id", "")));
				ulozeno++;
			}
			wrapper.Select(_import);
			MessageBox.Show("Do knihy jízd bylo uloženo nákupů: " + ulozeno + ".", "Import CCS");
		}

		private void fcmdZavrit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
