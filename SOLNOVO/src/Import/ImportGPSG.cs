/*
 * Lists the company's cars in a combo, selecting the first, and shows in a grid the trips that a
 * select command returns for the data given. Saving needs a car: it reads the car's driver, runs
 * the same command again and sends each trip to jizda_fromform. The result row of each call sorts
 * the trip into those put in or those skipped, and a summary dialog lists both. ImportGPS reuses
 * this form with its own command and an import id as the data.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace SOLNOVO.Import
{
	/// <summary>
	/// The trips read from the file of a GPS device other than FLEETEWARE, a line each: the day
	/// (dd.mm.yyyy); the departure and the arrival (hh:mm); the route; the km. They are saved into
	/// the log book of the car chosen, as business trips, as the bulk insert of the log book puts
	/// them (a clash with a trip there skips the trip).
	/// </summary>
	public class ImportGPSG : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private SG2005.Grid grid1;
		private FlatControls.FlatButton fcmdUlozit;
		private FlatControls.FlatButton fcmdZavrit;
		private System.Windows.Forms.Label label2;
		private FlatControls.FlatComboBox fcmbAuto;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// The command and its argument feed both the grid and the save, so the save re-reads the
		/// trips from the database rather than taking them from the grid.
		/// </summary>
		private string _select;
		private object _data;
		private int _firma;
		private DataGridWrapper wrapper;

		public ImportGPSG(string data, int firma) : this("importgpsg_jizdy", data, firma)
		{
		}

		/// <summary>The trips of the data given, read by the command given, for the company's cars.</summary>
		protected ImportGPSG(string select, object data, int firma)
		{
			_select = select;
			_data = data;
			_firma = firma;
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
			this.label2 = new System.Windows.Forms.Label();
			this.fcmbAuto = new FlatControls.FlatComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(600, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Jízdy z importovaných dat GPS :";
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
			this.grid1.Size = new System.Drawing.Size(496, 280);
			this.grid1.TabIndex = 1;
			// 
			// fcmdUlozit
			// 
			this.fcmdUlozit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.fcmdUlozit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdUlozit.Location = new System.Drawing.Point(268, 312);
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
			this.fcmdZavrit.Location = new System.Drawing.Point(429, 312);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.Size = new System.Drawing.Size(75, 24);
			this.fcmdZavrit.TabIndex = 3;
			this.fcmdZavrit.Text = "&Zavřít";
			this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point(8, 316);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Vozidlo :";
			// 
			// fcmbAuto
			// 
			this.fcmbAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.fcmbAuto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fcmbAuto.Location = new System.Drawing.Point(64, 313);
			this.fcmbAuto.Name = "fcmbAuto";
			this.fcmbAuto.Size = new System.Drawing.Size(190, 21);
			this.fcmbAuto.TabIndex = 5;
			// 
			// ImportGPSG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 344);
			this.Controls.Add(this.fcmbAuto);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.fcmdUlozit);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.Name = "ImportGPSG";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import GPS - jízdy";
			this.Load += new System.EventHandler(this.ImportGPSG_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ImportGPSG_Load(object sender, System.EventArgs e)
		{
			XPathNodeIterator auta = Execution.Sql.ExecToXPathIterator("kj_auta", "/*", _firma);
			while (auta.MoveNext())
			{
				fcmbAuto.Items.Add(new ListItem(auta.Current.GetAttribute("nazev", ""), auta.Current.GetAttribute("id", "")));
			}
			fcmbAuto.DisplayMember = "Name";
			if (fcmbAuto.Items.Count > 0)
			{
				fcmbAuto.SelectedIndex = 0;
			}
			wrapper = new DataGridWrapper(grid1, "grid.importgps.xml", false, false);
			wrapper.Load();
			wrapper.SelectCommand = _select;
			// With updates off, edits made in the grid are not written back.
			wrapper.UpdateEnabled = false;
			wrapper.Select(_data);
		}

		/// <summary>Each trip goes to the car's log book on its day; the summary lists the trips put in and those skipped.</summary>
		private void fcmdUlozit_Click(object sender, System.EventArgs e)
		{
			if (fcmbAuto.SelectedItem == null)
			{
				MessageBox.Show("Vyberte vozidlo.", "Import GPS");
				return;
			}
			System.Collections.Queue ok = new System.Collections.Queue();
			System.Collections.Queue notok = new System.Collections.Queue();
			// the trips get the car's driver, as a trip entered by hand does
			int auto = Convert.ToInt32(((ListItem)fcmbAuto.SelectedItem).Value);
			// The driver comes from the car's properties for today's year and month, not the
			// trips' month; if there is no row, DBNull is sent as the driver.
			System.Data.SqlClient.SqlDataReader car = Execution.Sql.ExecToRow("carproperty", auto, DateTime.Today.Year, DateTime.Today.Month);
			object ridic = car.Read() ? car["ridic"] : DBNull.Value;
			car.Close();
			XPathNodeIterator jizdy = Execution.Sql.ExecToXPathIterator(_select, "/*", _data);
			while (jizdy.MoveNext())
			{
				string datum = jizdy.Current.GetAttribute("datum", "");
				// Each time is built by joining the day and the hh:mm text with a space and
				// parsing the result in the current culture.
				System.Data.SqlClient.SqlDataReader read = Execution.Sql.ExecToRow("jizda_fromform", _firma,
					auto, jizdy.Current.GetAttribute("trasa", ""), jizdy.Current.GetAttribute("delka", ""),
					2, ridic, datum, DateTime.Parse(datum + " " + jizdy.Current.GetAttribute("odjezd", "")),
					DateTime.Parse(datum + " " + jizdy.Current.GetAttribute("prijezd", "")), 1);
				if (read.Read())
				{
					// A 0 in the first column marks a skipped trip, and the second column's text
					// goes into the matching list; a trip with no result row is in neither list.
					if (read.GetInt32(0) == 0)
						notok.Enqueue(read.GetString(1));
					else
						ok.Enqueue(read.GetString(1));
				}
				read.Close();
			}
			MsgInsJizdy msg = new MsgInsJizdy(ok.ToArray(), notok.ToArray());
			msg.ShowDialog();
		}

		private void fcmdZavrit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
