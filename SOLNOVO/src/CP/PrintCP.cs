/*
 * Lets the user pick records in grid1 and set print options in two property grids, then turns the
 * picked records into an HTML page through XSLT and opens it with the shell. grid1 is filled from
 * cp_printinfolist, filtered by year, month range, type and contact. The ids of checked rows live
 * in _list: SaveFlags rebuilds it from the grid before every requery and SetFlags puts the checks
 * back afterwards, so a selection survives a change of year or month. Printing branches on _tuzcp
 * (0 goes to TiskZCP, anything else to TiskTCP) and on the typtisk option read from property2.
 * Each branch streams stored-procedure XML into a MemoryStream, reloads it, imports it under a
 * root element with generated doklady or totals fragments, and transforms it into cp.htm under
 * Execution.Path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Specialized;
using System.Xml.Xsl;
using System.Globalization;
using System.Security.Cryptography;
using System.IO;


namespace SOLNOVO.CP
{
	/// <summary>
	/// Summary description for PrintCP.
	/// </summary>
	public class PrintCP : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.Label lblDo;
		private FlatControls.FlatButton fcmdTisk1;
		private FlatControls.FlatButton fcmdZavrit;
		/// <summary>
		/// Id of the single record to print; 0 makes PrintCP_Load use the current month and year.
		/// TiskZCP and TiskTCP overwrite it with the only id in _list when typtisk is "2".
		/// </summary>
		private int _prikaz;
		private int _typ;
		/// <summary>
		/// Only compared with 1, to choose the starting value of the tiskvc option in PrintCP_Load.
		/// </summary>
		private int _stav;
		private int _kontakt;
		/// <summary>
		/// Month range and year passed to the list query. The initial values hold only until
		/// PrintCP_Load replaces them, and again if cp_printinfo returns no row.
		/// </summary>
		private int _mesicod=1;
		private int _mesicdo=1;
		/// <summary>
		/// 0 sends printing through TiskZCP and any other value through TiskTCP. It is set from the
		/// constructor, from the database row in PrintCP_Load and from the typcp option.
		/// </summary>
		private int _tuzcp=1;
		private int _rok=2006;
		/// <summary>
		/// Passed as its integer value to the list query and to both property grids;
		/// PrintType.Empty hides the record list.
		/// </summary>
		private PrintType _typtisk=PrintType.Item;
		/// <summary>
		/// Boxed int ids of the checked rows of grid1. It is the selection that the print methods
		/// walk, and it outlives each requery of the grid.
		/// </summary>
		private ArrayList _list;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private SG2005.Grid grid1;
		private SG2005.Grid grid3;
		/// <summary>
		/// Binds grid1 to the cp_printinfolist query; created in PrintCP_Load, so SelectIntoGrid
		/// must not run before the form has loaded.
		/// </summary>
		private DataGridWrapper wrapper;
		/// <summary>
		/// property is bound to grid3 and supplies rok, the months and the tiskcp/tiskvc/tiskup
		/// flags; property2 is bound to grid2 and supplies typtisk and typcp.
		/// </summary>
		private PropertyGrid property;
		private PropertyGrid property2;
		private SG2005.Grid grid2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private FlatControls.FlatButton buttonAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only stores the arguments; all database work waits for the Load event. _list is created
		/// here so that PrintCP_Load can add _prikaz to it.
		/// </summary>
		public PrintCP(int prikaz, int typ, int stav, int tuzcp, PrintType typTisk, int kontakt)
		{
			_prikaz=prikaz;
			_typ=typ;
			_stav=stav;
			_tuzcp=tuzcp;
			_typtisk=typTisk;
			_kontakt=kontakt;

			_list = new ArrayList();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Replaces the preview dialog that InitializeComponent just configured with a new
			// default instance.
			this.printPreviewDialog1 = new PrintPreviewDialog();
		}

		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintCP));
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.lblDo = new System.Windows.Forms.Label();
			this.fcmdTisk1 = new FlatControls.FlatButton();
			this.fcmdZavrit = new FlatControls.FlatButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.grid1 = new SG2005.Grid();
			this.grid3 = new SG2005.Grid();
			this.grid2 = new SG2005.Grid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.buttonAll = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(88, 88);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// lblDo
			// 
			this.lblDo.Location = new System.Drawing.Point(204, 70);
			this.lblDo.Name = "lblDo";
			this.lblDo.Size = new System.Drawing.Size(24, 23);
			this.lblDo.TabIndex = 25;
			this.lblDo.Text = "do :";
			// 
			// fcmdTisk1
			// 
			this.fcmdTisk1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdTisk1.Location = new System.Drawing.Point(629, 448);
			this.fcmdTisk1.Name = "fcmdTisk1";
			this.fcmdTisk1.TabIndex = 0;
			this.fcmdTisk1.Text = "Tisk";
			this.fcmdTisk1.Click += new System.EventHandler(this.fcmdTisk1_Click);
			// 
			// fcmdZavrit
			// 
			this.fcmdZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdZavrit.Location = new System.Drawing.Point(709, 448);
			this.fcmdZavrit.Name = "fcmdZavrit";
			this.fcmdZavrit.TabIndex = 0;
			this.fcmdZavrit.Text = "Zavřít";
			this.fcmdZavrit.Click += new System.EventHandler(this.fcmdZavrit_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Seznam cestovních příkazů:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Zvolený tisk";
			// 
			// grid1
			// 
			this.grid1.AutoSizeMinHeight = 10;
			this.grid1.AutoSizeMinWidth = 10;
			this.grid1.AutoStretchColumnsToFitWidth = false;
			this.grid1.AutoStretchRowsToFitHeight = false;
			this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid1.CustomSort = false;
			this.grid1.GridToolTipActive = true;
			this.grid1.Location = new System.Drawing.Point(8, 168);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(776, 272);
			this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((SG2005.GridSpecialKeys.Add | SG2005.GridSpecialKeys.AddTable) 
				| SG2005.GridSpecialKeys.ArrowNavigation) 
				| SG2005.GridSpecialKeys.CtrlArrowNavigation) 
				| SG2005.GridSpecialKeys.Default) 
				| SG2005.GridSpecialKeys.Delete) 
				| SG2005.GridSpecialKeys.PageNavigation) 
				| SG2005.GridSpecialKeys.Save) 
				| SG2005.GridSpecialKeys.AltEnter)));
			this.grid1.TabIndex = 7;
			// 
			// grid3
			// 
			this.grid3.AutoSizeMinHeight = 10;
			this.grid3.AutoSizeMinWidth = 10;
			this.grid3.AutoStretchColumnsToFitWidth = false;
			this.grid3.AutoStretchRowsToFitHeight = false;
			this.grid3.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid3.CustomSort = false;
			this.grid3.GridToolTipActive = true;
			this.grid3.Location = new System.Drawing.Point(384, 32);
			this.grid3.Name = "grid3";
			this.grid3.Size = new System.Drawing.Size(400, 128);
			this.grid3.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((SG2005.GridSpecialKeys.Add | SG2005.GridSpecialKeys.AddTable) 
				| SG2005.GridSpecialKeys.ArrowNavigation) 
				| SG2005.GridSpecialKeys.CtrlArrowNavigation) 
				| SG2005.GridSpecialKeys.Default) 
				| SG2005.GridSpecialKeys.Delete) 
				| SG2005.GridSpecialKeys.PageNavigation) 
				| SG2005.GridSpecialKeys.Save) 
				| SG2005.GridSpecialKeys.AltEnter)));
			this.grid3.TabIndex = 8;
			// 
			// grid2
			// 
			this.grid2.AutoSizeMinHeight = 10;
			this.grid2.AutoSizeMinWidth = 10;
			this.grid2.AutoStretchColumnsToFitWidth = false;
			this.grid2.AutoStretchRowsToFitHeight = false;
			this.grid2.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid2.CustomSort = false;
			this.grid2.GridToolTipActive = true;
			this.grid2.Location = new System.Drawing.Point(8, 32);
			this.grid2.Name = "grid2";
			this.grid2.Size = new System.Drawing.Size(368, 96);
			this.grid2.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((SG2005.GridSpecialKeys.Add | SG2005.GridSpecialKeys.AddTable) 
				| SG2005.GridSpecialKeys.ArrowNavigation) 
				| SG2005.GridSpecialKeys.CtrlArrowNavigation) 
				| SG2005.GridSpecialKeys.Default) 
				| SG2005.GridSpecialKeys.Delete) 
				| SG2005.GridSpecialKeys.PageNavigation) 
				| SG2005.GridSpecialKeys.Save) 
				| SG2005.GridSpecialKeys.AltEnter)));
			this.grid2.TabIndex = 9;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(8, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(352, 1);
			this.panel1.TabIndex = 10;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(384, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "Nastavení tisku";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Location = new System.Drawing.Point(384, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(400, 1);
			this.panel2.TabIndex = 12;
			// 
			// buttonAll
			// 
			this.buttonAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAll.Location = new System.Drawing.Point(549, 448);
			this.buttonAll.Name = "buttonAll";
			this.buttonAll.TabIndex = 13;
			this.buttonAll.Text = "Vybrat vše";
			this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
			// 
			// PrintCP
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 480);
			this.Controls.Add(this.buttonAll);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.grid3);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fcmdTisk1);
			this.Controls.Add(this.fcmdZavrit);
			this.Controls.Add(this.grid2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintCP";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tisk cestovního příkazu";
			this.Load += new System.EventHandler(this.PrintCP_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCP_KeyUp);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Re-runs the list query. The values are passed by position, so changing their order
		/// changes which value goes to which parameter. Requerying reloads the rows and drops the
		/// user's checks, which is why callers wrap it in SaveFlags and SetFlags.
		/// </summary>
		private void SelectIntoGrid()
		{
			// The PrintType enum is converted to its integer value here, as it is for the property
			// grids.
			wrapper.Select(new object[] {_prikaz, _kontakt, _tuzcp, _rok, _mesicod, _mesicdo,Convert.ToInt32(_typtisk)});
		}

		/// <summary>
		/// Sets the check column (1) to true for each row whose column-0 Tag id is in _list. It
		/// never clears a check, and rows with a null Tag are skipped. The Tag is converted to
		/// Int32 because ArrayList.Contains compares with Equals, and a boxed long or string would
		/// not equal the boxed ints stored in _list.
		/// </summary>
		private void SetFlags()
		{
			for (int i=0;i<grid1.RowsCount;i++)
			{
				if (grid1[i,0].Tag!=null && _list.Contains(Convert.ToInt32(grid1[i,0].Tag)))
				{
					grid1[i,1].Value=true;
				}
			}
		}

		/// <summary>
		/// Rebuilds _list only from the rows now in the grid. For example, if _list holds {5, 7},
		/// the grid shows ids 5 and 9 and only 9 is checked, the result is {9}: id 7 is dropped
		/// because no row for it is shown.
		/// </summary>
		private void SaveFlags()
		{
			_list.Clear();
			for (int i=0;i<grid1.RowsCount;i++)
			{
				if (grid1[i,0].Tag!=null && Convert.ToBoolean(grid1[i,1].Value))
				{
					_list.Add(Convert.ToInt32(grid1[i,0].Tag));
				}
			}
		}

		/// <summary>
		/// Checks every data row (rows with a null Tag are skipped), then calls SaveFlags so _list
		/// matches what the user now sees.
		/// </summary>
		private void SetAll()
		{
			for (int i=0;i<grid1.RowsCount;i++)
			{
				if (grid1[i,0].Tag!=null)
				{
					grid1[i,1].Value=true;
				}
			}
			SaveFlags();
		}

		#endregion
	
		#region Event Handling

		/// <summary>
		/// Order matters here: the wrapper is loaded before the first SelectIntoGrid, the month and
		/// year are settled before both the query and the property grids read them, and _prikaz is
		/// added to _list before SetFlags so the record opened by the caller starts checked.
		/// </summary>
		private void PrintCP_Load(object sender, System.EventArgs e)
		{
			//uprava nastaveni podle typu tisku
			string propertyStringCp="property.printcp.xml";
			// The default files describe both property grids. The Empty print type swaps in a
			// different pair and hides the record list, so nothing from grid1 is shown.
			string propertyStringVc="property.printcp2.xml";
			if (_typtisk==PrintType.Empty)
			{
				label1.Visible=false;
				grid1.Visible=false;
				propertyStringCp="property.printcpempty2.xml";
				propertyStringVc="property.printcpempty.xml";
			}

			// The wrapper is read-only (UpdateEnabled false), so changing checks in grid1 never
			// writes back to the database.
			wrapper = new DataGridWrapper(grid1, "grid.printcp.xml", false, false);
			wrapper.SelectCommand="cp_printinfolist";
			wrapper.UpdateEnabled=false;
			wrapper.RowHeight=18;
			wrapper.Load();

			if (_prikaz==0)
			{
				//novy CP
				_mesicod=DateTime.Now.Month;
				// With no existing record, the list starts on the current month only, e.g. March
				// gives mesicod = mesicdo = 3.
				_mesicdo=DateTime.Now.Month;
				_rok=DateTime.Now.Year;
			}
			else
			{
				//zjisteni o co se jedna (mesice)
				SqlDataReader dr = Execution.Sql.ExecToReader("cp_printinfo", new object[] {_prikaz});
				// Both month bounds take the single "mesic" column, so an existing record opens
				// with a one-month range. If no row comes back, the field defaults and the _tuzcp
				// passed to the constructor stay in use.
				if (dr.Read())
				{
					_mesicod=Convert.ToInt32(dr["mesic"]);
					_mesicdo=Convert.ToInt32(dr["mesic"]);
					_rok=Convert.ToInt32(dr["p_rok"]);
					_tuzcp=Convert.ToInt32(dr["Tuzemsky"]);
				}
				dr.Close();
			}

			// Zero is not added, so a new record starts with nothing preselected.
			if (_prikaz!=0)
				_list.Add(_prikaz);

			SelectIntoGrid();
			SetFlags();

			// _stav 1 gives tiskvc 0 and any other value gives 1.
			int stav=(_stav==1)?0:1; //pokud je prikaz uzavren nebo storno nastavi se stav prikazu

			// Both grids get the same name/value pairs; which of them each grid shows depends on
			// its XML file. Both raise the same handler, so an edit in either one triggers a
			// save-and-restore of the checks.
			property = new PropertyGrid(grid3, propertyStringVc, new object[]{"kontakt", _kontakt, "rok", _rok, "typtisk", Convert.ToInt32(_typtisk), "mesicod", _mesicod, "mesicdo", _mesicdo, "tiskcp", 1, "tiskvc", stav, "tiskup", 0, "typcp", _tuzcp});
			property.RowHeight=16;
			property.OnEditEnd += new PropertyGrid.OnEditEndEventHandler(property_OnEditEnd);

			property2 = new PropertyGrid(grid2, propertyStringCp, new object[]{"kontakt", _kontakt, "rok", _rok, "typtisk", Convert.ToInt32(_typtisk), "mesicod", _mesicod, "mesicdo", _mesicdo, "tiskcp", 1, "tiskvc", stav, "tiskup", 0, "typcp", _tuzcp});
			property2.OnEditEnd += new PropertyGrid.OnEditEndEventHandler(property_OnEditEnd);
		}

		/// <summary>
		/// Saves the checks first, because the cases below requery grid1 and would otherwise lose
		/// unsaved ticks, and reapplies them at the end. rok and the months are read back from
		/// property, and typcp from property2. Any other option name only does the save and
		/// restore, without a requery.
		/// </summary>
		private void property_OnEditEnd(object sender, PropertyEventArgs e)
		{
			SaveFlags();
			switch (e.Name)
			{
				case "rok":
					_rok=Convert.ToInt32(property.ParamString(e.Name));
					SelectIntoGrid();
					break;
				case "mesicod":
					_mesicod=Convert.ToInt32(property.ParamString(e.Name));
					SelectIntoGrid();
					break;
				case "mesicdo":
					_mesicdo=Convert.ToInt32(property.ParamString(e.Name));
					SelectIntoGrid();
					break;
				case "typcp":
					_tuzcp=Convert.ToInt32(property2.ParamString(e.Name));
					SelectIntoGrid();
					break;
			}
			SetFlags();
		}

		private void fcmdZavrit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void fcmdTisk1_Click(object sender, System.EventArgs e)
		{
			// Captures the current checks into _list before printing, since they may have changed
			// without any property edit.
			SaveFlags();
			try 
			{
				if (_tuzcp == 0) {
					TiskZCP();
				} else {
					TiskTCP();
				}
				
			}
			catch (Exception ex)
			{	
				// Any exception from the print path, including stored-procedure and XSLT load
				// failures, is shown as a message instead of closing the form.
				MessageBox.Show(ex.Message,"Chyba tisku");	
			}

		}

		private void frmCP_KeyUp(object sender, KeyEventArgs e)
		{
			// Works while a grid has focus because the designer sets KeyPreview, so the form sees
			// key events before its child controls.
			if (e.KeyCode == Keys.Escape)
				this.Close ();
		}

		#endregion
		
		#region Tisk
		/// <summary>
		/// Returns the raw attribute text. XPathNavigator.GetAttribute gives an empty string when
		/// the attribute is missing.
		/// </summary>
		private string ValueInt(XPathNodeIterator iterator, string column)
		{
			return iterator.Current.GetAttribute(column, "");
		}
		
		/// <summary>
		/// A missing or empty attribute counts as 0; any other text that is not an integer makes
		/// Convert.ToInt32 throw.
		/// </summary>
		private int GetInt(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == string.Empty)
				return 0;
			else
				return Convert.ToInt32(iterator.Current.GetAttribute(column, ""));
		}
		
		/// <summary>
		/// Parses with en-US, so the attribute must use a dot decimal, but ToString formats with
		/// the current culture: "12.5" becomes "12,50" under a decimal-comma culture. Empty input
		/// stays empty rather than becoming "0.00".
		/// </summary>
		private string ValueDouble(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == string.Empty)
				return "";
			else
			{
				CultureInfo ci = new CultureInfo("en-US");
				return double.Parse(iterator.Current.GetAttribute(column, ""),ci).ToString("0.00");
			}
		}
		
		/// <summary>
		/// Same en-US parsing as ValueDouble; an empty attribute counts as 0 so it can be summed
		/// without a check.
		/// </summary>
		private double GetDouble(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == string.Empty)
				return 0;
			else
			{
				CultureInfo ci = new CultureInfo("en-US");
				return double.Parse(iterator.Current.GetAttribute(column, ""),ci);
			}
		}

		/// <summary>
		/// Puts the fill string after every character, including the last: ("abc", "-") gives
		/// "a-b-c-". An empty input gives "".
		/// </summary>
		private string ZnakyMeziZnaky(string Retezec, string RetezecProVypln)
		{
	
			string i1 ="";
			foreach (char zn in Retezec.ToCharArray())
			{
				i1 += zn.ToString().Insert(1,RetezecProVypln);
			}
			return i1;
		}

		/// <summary>
		/// Spells one digit group of at least three characters. Jednotky is a list separated by
		/// character 127; entry 0 is used for endings 10 to 19, otherwise the entry indexed by the
		/// last digit. Then a tens word and a hundreds word are put in front. Example: "245" with
		/// the units list from Slovy takes entry 5 "pět", prefixes "čtyřicet " and then "dvěstě ",
		/// giving "dvěstě čtyřicet pět".
		/// </summary>
		private string Slovy3(string Cislo, string Jednotky)
		{
			string[] Jednot;
			string Slovy3="";
			// For 11 to 19 the tens word below carries the whole number, so only entry 0 is taken.
			// With the thousands list that entry is "tisíc", e.g. "013" gives "třináct tisíc";
			// with the units list it is empty, so "013" gives "třináct " with a trailing space.
			if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))>10 & Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))<20)
			{
				Jednot=Jednotky.Split(Convert.ToChar(127));
				Slovy3=Jednot[0];
			}
			else
			{
				Jednot=Jednotky.Split(Convert.ToChar(127));
				// A last digit of 0 also picks entry 0, so "020" in the thousands group gives
				// "dvacet tisíc" and in the units group just "dvacet ".
				Slovy3=Jednot[Convert.ToInt32(Cislo.Substring(Cislo.Length-1,1))];
			}
			// This tests the numeric value, not the length, so "009" skips the tens step; a group
			// "000" is left empty at the end.
			if (Convert.ToInt32(Cislo)>9)
			{
				// The tens digit 1 covers 10 to 19 as whole words; 10 itself reaches here with
				// entry 0 from above, so "010" gives "deset " plus that entry.
				if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==1)
				{
					if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==10)
					{
						Slovy3="deset "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==11)
					{
						Slovy3="jedenáct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==12)
					{
						Slovy3="dvanáct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==13)
					{
						Slovy3="třináct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==14)
					{
						Slovy3="čtrnáct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==15)
					{
						Slovy3="patnáct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==16)
					{
						Slovy3="šestnáct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==17)
					{
						Slovy3="sedmnáct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==18)
					{
						Slovy3="osmnáct "+Slovy3;
					}
					else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,2))==19)
					{
						Slovy3="devatnáct "+Slovy3;
					}
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==2)
				{
					Slovy3="dvacet "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==3)
				{
					Slovy3="třicet "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==4)
				{
					Slovy3="čtyřicet "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==5)
				{
					Slovy3="padesát "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==6)
				{
					Slovy3="šedesát "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==7)
				{
					Slovy3="sedmdesát "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==8)
				{
					Slovy3="osmdesát "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-2,1))==9)
				{
					Slovy3="devadesát "+Slovy3;
				}
			}
			if (Convert.ToInt32(Cislo)>99)
			{
				// Hundreds use fixed compound words ("dvěstě", "pětset" and so on), written in
				// front of whatever tens and units text was built above.
				if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==1)
				{
					Slovy3="sto "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==2)
				{
					Slovy3="dvěstě "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==3)
				{
					Slovy3="třista "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==4)
				{
					Slovy3="čtyřista "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==5)
				{
					Slovy3="pětset "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==6)
				{
					Slovy3="šestset "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==7)
				{
					Slovy3="sedmset "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==8)
				{
					Slovy3="osmset "+Slovy3;
				}
				else if (Convert.ToInt32(Cislo.Substring(Cislo.Length-3,1))==9)
				{
					Slovy3="devětset "+Slovy3;
				}
			}
			if (Convert.ToInt32(Cislo)==0)
			{
				Slovy3="";
			}
			return Slovy3;
		}

		/// <summary>
		/// Spells an amount in Czech words. With destext false it appends " KORUN" and a halíř
		/// phrase; with destext true it appends the two decimal digits as "NN/100". The decimal
		/// part is found only by a comma, and it is taken as exactly the last three characters,
		/// e.g. ",50".
		/// </summary>
		private string Slovy(string Cislo, bool destext)
		{
			string Slovy="";
			string Desetinny="";
			bool zaporne=false;
			bool bDesetinny=false;

			if (Convert.ToDouble(Cislo)<0)
			{
				zaporne=true;
				// Only the sign is removed; the word "MÍNUS" is added at the end, after the groups
				// are spelled.
				Cislo=Cislo.Replace("-","");
			}
			if (Cislo.IndexOf(",")>0)
			{
				bDesetinny=true;
				// Assumes two decimal digits: "1234,5" would yield "4,5" here and a wrong integer
				// part, so callers pass amounts already formatted with two decimals.
				Desetinny=Cislo.Substring(Cislo.Length-3,3);
				Cislo=Cislo.Substring(0,Cislo.Length-3);	
			}
			
			// Left-pads to nine digits and keeps the last nine, e.g. "1234" becomes "000001234",
			// split into groups 000 / 001 / 234. Only the last nine digits of a longer amount are
			// kept.
			Cislo="000000000"+Cislo;
			Cislo=Cislo.Substring(Cislo.Length-9,9);

			// Units group: "234" gives "dvěstě třicet čtyři". The list starts and ends with a
			// separator, so entry 0 and entry 10 are empty and entries 1 to 9 are the digit words.
			Slovy=Slovy3(Cislo.Substring(Cislo.Length-3,3),"" + new string((char)(127),1)+"jedna" + new string((char)(127),1)+"dva" + new string((char)(127),1)+"tři" + new string((char)(127),1)+"čtyři" + new string((char)(127),1)+"pět" + new string((char)(127),1)+"šest" + new string((char)(127),1)+"sedm" + new string((char)(127),1)+"osm" + new string((char)(127),1)+"devět" + new string((char)(127),1));


			if (Convert.ToInt32(Cislo)>999)
			{
				// The thousands group is spelled with its own list and put in front; for "001" the
				// value is below 10, so only entry 1 "jeden tisíc" is used, giving "jeden tisíc
				// dvěstě třicet čtyři".
				Slovy=Slovy3(Cislo.Substring(3,3), "tisíc" + new string((char)(127),1)+"jeden tisíc" + new string((char)(127),1)+"dva tisíce" + new string((char)(127),1)+"tři tisíce" + new string((char)(127),1)+"čtyři tisíce" + new string((char)(127),1)+"pět tisíc" + new string((char)(127),1)+"šest tisíc" + new string((char)(127),1)+"sedm tisíc" + new string((char)(127),1)+"osm tisíc" + new string((char)(127),1)+"devět tisíc" + new string((char)(127),1))+" "+Slovy;
			}
			if (Convert.ToInt32(Cislo)>999999)
			{
				Slovy=Slovy3(Cislo.Substring(0,3), "miliónů" + new string((char)(127),1)+"jeden milión" + new string((char)(127),1)+"dva milióny" + new string((char)(127),1)+"tři milióny" + new string((char)(127),1)+"čtyři milióny" + new string((char)(127),1)+"pět miliónů" + new string((char)(127),1)+"šest miliónů" + new string((char)(127),1)+"sedm miliónů" + new string((char)(127),1)+"osm miliónů" + new string((char)(127),1)+"devět miliónů" + new string((char)(127),1))+" "+Slovy;
			}
			// All groups zero (input "0" or "0,00") leaves the text empty, so it is replaced by
			// "nula".
			if (Slovy=="")
			{
				Slovy="nula";
			}
			if (zaporne)
			{
				Slovy="MÍNUS "+Slovy;
			}
			if (destext==false)
			{
				Slovy = Slovy + " KORUN";
			}

			// With destext false only multiples of ten halíř get words, e.g. "1234,50" ends in "
			// KORUN PADESÁT HALÉŘŮ "; ",35" and ",00" add nothing.
			Desetinny=Desetinny.Replace(",","");
			if (bDesetinny || destext)
			{
				
				if (destext)
				{
					// With no comma in the input the fraction is written as "00/100". Example:
					// "250" gives "dvěstě padesát 00/100", which callers turn into
					// "DVĚSTĚPADESÁT00/100" by uppercasing and removing spaces.
					if (Desetinny.Equals(""))
					{
						Desetinny="00";
					}
					Slovy = Slovy + Desetinny + "/100";
				}
				else
				{
					if (Desetinny=="10")
					{
						Slovy=Slovy+" DESET HALÉŘŮ ";
					}
					else if (Desetinny=="20")
					{
						Slovy=Slovy+" DVACET HALÉŘŮ ";
					}
					else if (Desetinny=="30")
					{
						Slovy=Slovy+" TŘICET HALÉŘŮ ";
					}
					else if (Desetinny=="40")
					{
						Slovy=Slovy+" ČTYŘICET HALÉŘŮ ";
					}
					else if (Desetinny=="50")
					{
						Slovy=Slovy+" PADESÁT HALÉŘŮ ";
					}
					else if (Desetinny=="60")
					{
						Slovy=Slovy+" ŠEDESÁT HALÉŘŮ ";
					}
					else if (Desetinny=="70")
					{
						Slovy=Slovy+" SEDMDESÁT HALÉŘŮ ";
					}
					else if (Desetinny=="80")
					{
						Slovy=Slovy+" OSMDESÁT HALÉŘŮ ";
					}
					else if (Desetinny=="90")
					{
						Slovy=Slovy+" DEVADESÁT HALÉŘŮ ";
					}
				}
			}
			return Slovy;
		}

		/// <summary>
		/// Uses the zcp.xslt stylesheet, and zscp.xslt via SouhrnZCP. typtisk "2" with several
		/// checked ids goes to the combined print, but only after CheckStravne passes. "2" with one
		/// id prints that id as _prikaz, and with none checked _prikaz keeps its value. "3" prints
		/// an empty form, and any other value prints _prikaz.
		/// </summary>
		private void TiskZCP()
		{
			if (property2.ParamString("typtisk").ToString().Equals("2") && _list.Count > 1) {
				if (!this.CheckStravne()) return;
				SouhrnZCP();
				return;
			}
			if (property2.ParamString("typtisk").ToString().Equals("2") && _list.Count == 1) 
				_prikaz = Convert.ToInt32(_list[0]);

			XslTransform myXslt = new XslTransform();
			myXslt.Load(Execution.Path + "zcp.xslt");
			XsltArgumentList xsltArgs = null;
			xsltArgs = new XsltArgumentList();
			// The three flags are read as strings from property and passed unchanged as stylesheet
			// parameters cp, vp and upraveno.
			string tiskCp = property.ParamString("tiskcp").ToString();
			string tiskVc = property.ParamString("tiskvc").ToString();
			string tiskUp = property.ParamString("tiskup").ToString();
			// "break" is "always" only when tiskcp is "1", and empty otherwise.
			string pageBreak = property.ParamString("tiskcp").ToString().Equals("1")? "always" : "";
			xsltArgs.AddParam("cp", "", tiskCp);
			xsltArgs.AddParam("vp", "", tiskVc);
			xsltArgs.AddParam("upraveno", "", tiskUp);
			xsltArgs.AddParam("break", "", pageBreak);

			XmlDocument doc = new XmlDocument(); 
			// Print type 3 builds an empty form from a fixed skeleton of empty rows, with no
			// database query, and _prikaz is not read. The &#160; entities fill those attributes
			// with non-breaking spaces.
			if (property2.ParamString("typtisk").ToString().Equals("3")) {
				string content = "<zalohy><row /><row /><row /><row /></zalohy>";
				content += "<vyuctovani><row zkratka=\"Kč\" /><row zkratka=\"&#160;&#160;&#160;\" /><row zkratka=\"&#160;&#160;&#160;\" /></vyuctovani>";
				content += "<prubeh><row /><row /><row /><row /><row /><row /><row /><row /></prubeh>";
				content += "<soucty><soucet zkratka=\"Kč\" /><soucet /><soucet /></soucty>";
				content = "<prikaz><header stravneproc=\"&#160;&#160;&#160;\" kapesne=\"&#160;&#160;&#160;\" />" + content + "</prikaz>";
				content = "<root>" + content + "</root>";
				doc.LoadXml(content);
			} else {
				XmlNode root = doc.CreateElement("root");
				doc.AppendChild(root);

				//do root ulozim obsa CP
				MemoryStream ms = null;
				XmlTextWriter wx = null;
				XmlDocument d = null;
				XmlNode o = null;
				XmlReader reader = null;

				// The sections are first written into a separate in-memory document whose root is
				// prikaz. That document is imported under root afterwards, next to the doklady
				// fragment.
				ms = new MemoryStream();
				wx = new XmlTextWriter(ms, null);
				wx.WriteStartDocument();
				wx.WriteStartElement("prikaz");
			
				//hlavni cast
				reader = Execution.Sql.ExecToXReader("cp_printzc", new object[] {_prikaz});
				// Advances to the first element, skipping the XML declaration or whitespace, or
				// stops at the end. Only that one element from cp_printzc is copied, as the
				// header.
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				wx.WriteNode(reader, true);
				reader.Close();

				//zalohy
				wx.WriteStartElement("zalohy");
				// WriteNode with an element current copies it with its subtree and leaves the
				// reader on the next node, so this loop copies every top-level row until EOF. An
				// empty result writes an empty zalohy element.
				reader = Execution.Sql.ExecToXReader("cp_zalohy", new object[] {_prikaz});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
				wx.WriteEndElement();

				//vyuctovani
				wx.WriteStartElement("vyuctovani");
				reader = Execution.Sql.ExecToXReader("cp_zalohyprehled", new object[] {_prikaz});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
				wx.WriteEndElement();

				//prubeh cesty
				wx.WriteStartElement("prubeh");
				reader = Execution.Sql.ExecToXReader("cp_printprubeh", new object[] {_prikaz});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
				wx.WriteEndElement();

				//celkem
				wx.WriteStartElement("suma");
				// Element names wrapping each result (zalohy, vyuctovani, prubeh, suma, soucty)
				// are what the stylesheet sees, so renaming one here means changing the stylesheet
				// too.
				reader = Execution.Sql.ExecToXReader("cp_printcelkem", new object[] {_prikaz});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
				wx.WriteEndElement();

				//soucty za cp
				wx.WriteStartElement("soucty");
				reader = Execution.Sql.ExecToXReader("cp_printsloupcesum", new object[] {_prikaz});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
				wx.WriteEndElement();

				wx.WriteEndElement();
				wx.WriteEndDocument();

				// Flush pushes buffered output into the stream before it is rewound and parsed.
				// Closing the writer only after d.Load also closes the MemoryStream.
				wx.Flush();
				ms.Position = 0;
				d = new XmlDocument();
				d.Load(ms);
				wx.Close();

				// ImportNode is needed because the node belongs to d; appending it to doc directly
				// would throw.
				o = doc.ImportNode(d.DocumentElement, true);
				doc.DocumentElement.AppendChild(o);

				//do root pridam NahradaZCP
				d = new XmlDocument();
				// The doklady element from NahradaZCP becomes a sibling of prikaz under root.
				d.LoadXml(this.NahradaZCP());
				o = doc.ImportNode(d.DocumentElement, true);
				doc.DocumentElement.AppendChild(o);
			}

			XmlTextWriter writer = null;
			try
			{
				// Every print path writes the same cp.htm, so each print replaces the previous
				// output. Transform exceptions are swallowed here; the finally block closes the
				// file before the shell tries to open it.
				writer = new XmlTextWriter(Execution.Path + "cp.htm", null);
				myXslt.Transform(doc, xsltArgs, writer, null);
			}
			catch 
			{}
			finally
			{
				if (writer != null) writer.Close();
			}
				
			if (File.Exists(Execution.Path + "cp.htm"))
			{
				try
				{
					// Opens the HTML with whatever program the shell associates with .htm;
					// printing itself happens there.
					System.Diagnostics.Process.Start(Execution.Path + "cp.htm");
				}
				catch
				{
					MessageBox.Show("Chyba při otevírání souboru HTML.", "Chyba při tisku.", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Builds one doklad element per row of cp_zalohyprehled for _prikaz. The cislo attribute
		/// comes from the semicolon-separated vpdoklad text: every entry containing the row's
		/// zkratka contributes its text from the fourth character on, trimmed, and several matches
		/// are joined with "; ". With no row from cp_vpdoklad, cislo stays empty.
		/// </summary>
		private string NahradaZCP()
		{
			string dokladyRetezec="";
			string[] dokladyList=null;

			//nactu seznam zkratek paragrafu pro danou sazbu
			SqlDataReader dr = Execution.Sql.ExecToRow("cp_vpdoklad", new Object[] {_prikaz});
			if (dr.Read()) 
			{
				dokladyRetezec=dr["vpdoklad"].ToString();
				dokladyList=dokladyRetezec.Split(new char[] {';'});
			}
			dr.Close();

			//nahradovy seznam - vyctoveni z ceste
			XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_zalohyprehled", "/*", new object[] {_prikaz});
			StringBuilder sb = new StringBuilder();
			sb.Append("<doklady>"); 
			while (iterator.MoveNext())
			{
				string zkratka=iterator.Current.GetAttribute("zkratka", "");
				//nactu vhodny cislo dokladu
				dokladyRetezec="";
				if (dokladyList!=null)
				{
					for (int j=0;j<dokladyList.Length;j++)
					{
						// IndexOf is a plain substring test, so an empty zkratka matches every
						// entry and a short zkratka can match inside a longer one.
						if (dokladyList[j].IndexOf(zkratka)>-1)
						{
							if (dokladyRetezec.Length>0) dokladyRetezec+="; ";
							dokladyRetezec+=dokladyList[j].Substring(3).Trim();
						}
					}
				}
				string nh=iterator.Current.GetAttribute("upraveno_nh", "");
				string nhtxt=iterator.Current.GetAttribute("upraveno_nhtxt", "");
				string celkem_nh=iterator.Current.GetAttribute("naklady", "");
				// Values go into the attributes as they come from the database. The sign is
				// removed before spelling, so a negative upraveno_nh gives the same words as its
				// absolute value.
				string zaloha_nh=iterator.Current.GetAttribute("zaloha", "");
				//prevod cisla na slova pro text
				string doplatek_words=this.Slovy(nh.Replace("-",""),true).ToUpper().Replace(" ","");
			
				sb.Append("<doklad cislo=\""+dokladyRetezec+"\" naklady=\""+celkem_nh+"\" "+
					"zaloha=\""+zaloha_nh+"\" "+
					"upraveno=\""+nhtxt+"\" "+
					"slovy=\""+doplatek_words+"\" />");

			}
			sb.Append("</doklady>"); 
			return sb.ToString();
		}

		/// <summary>
		/// Asks for a number through CisloCP and passes it to zscp.xslt as "number". It then writes
		/// one header element per id into prikaz, followed by sections built either per id or from
		/// the comma-joined id list seznam. At root level it appends the doklady from
		/// NahradaSouhrnZCP and the soucty from SouctyZCP.
		/// </summary>
		private void SouhrnZCP()
		{
			CisloCP numberDialog = new CisloCP();
			string number = numberDialog.ShowForm();

			IEnumerator myEnumerator = _list.GetEnumerator();
			XslTransform myXslt = new XslTransform();
			myXslt.Load(Execution.Path + "zscp.xslt");
			XsltArgumentList xsltArgs = null;
			xsltArgs = new XsltArgumentList();
			string tiskCp = property.ParamString("tiskcp").ToString();
			string tiskVc = property.ParamString("tiskvc").ToString();
			string tiskUp = property.ParamString("tiskup").ToString();
			string pageBreak = property.ParamString("tiskcp").ToString().Equals("1")? "always" : "";
			xsltArgs.AddParam("cp", "", tiskCp);
			xsltArgs.AddParam("vp", "", tiskVc);
			xsltArgs.AddParam("upraveno", "", tiskUp);
			xsltArgs.AddParam("break", "", pageBreak);
			xsltArgs.AddParam("number", "", number);
			
			XmlDocument doc = new XmlDocument();
			XmlNode root = doc.CreateElement("root"); 
			doc.AppendChild(root);
			
			//do root ulozim obsa CP
			MemoryStream ms = null;
			XmlTextWriter wx = null;
			XmlDocument d = null;
			XmlNode o = null;
			XmlReader reader = null;
			
			ms = new MemoryStream();
			wx = new XmlTextWriter(ms, null);
			wx.WriteStartDocument();
			wx.WriteStartElement("prikaz");
			
			//cislo prikazu
			myEnumerator.Reset();
			// One cp_printzc header per id, in _list order, all as direct children of prikaz.
			while (myEnumerator.MoveNext()) 
			{
				//hlavni cast
				reader = Execution.Sql.ExecToXReader("cp_printzc", new object[] {myEnumerator.Current});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				wx.WriteNode(reader, true);
				reader.Close();
			}

			wx.WriteStartElement("prostredky");
			myEnumerator.Reset();
			string seznam="";
			while (myEnumerator.MoveNext()) 
			{
				// Each id is followed by a comma, so _list {5, 9} gives "5,9,". The same string
				// feeds every list-based query below and NahradaSouhrnZCP.
				seznam+=myEnumerator.Current.ToString()+",";
			}
			reader = Execution.Sql.ExecToXReader("cp_printprostredky", new object[] {seznam});
			do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
			while (!reader.EOF)
			{
				wx.WriteNode(reader, true);			
			}
			reader.Close();
			wx.WriteEndElement();

			wx.WriteStartElement("spoluces");
			reader = Execution.Sql.ExecToXReader("cp_printspoluces", new object[] {seznam});
			do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
			while (!reader.EOF)
			{
				wx.WriteNode(reader, true);			
			}
			reader.Close();
			wx.WriteEndElement();
			
			//zalohy
			wx.WriteStartElement("zalohy");
			// Reset is needed before each pass because the single enumerator is reused for several
			// loops.
			myEnumerator.Reset();
			while (myEnumerator.MoveNext()) 
			{
				// Per-id sections concatenate the rows of all ids into one element, with no
				// separator between ids.
				reader = Execution.Sql.ExecToXReader("cp_zalohy", new object[] {myEnumerator.Current});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
			}
			wx.WriteEndElement();
			
			//vyuctovani
			wx.WriteStartElement("vyuctovani");
			// vyuctovani comes from one list-based query rather than per id, unlike TiskZCP, which
			// uses cp_zalohyprehled.
			reader = Execution.Sql.ExecToXReader("cp_zalohysouhrnprint", new object[] {seznam});
			do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
			while (!reader.EOF)
			{
				wx.WriteNode(reader, true);			
			}
			reader.Close();
			wx.WriteEndElement();
			
			//prubeh cesty
			wx.WriteStartElement("prubeh");
			myEnumerator.Reset();
			while (myEnumerator.MoveNext()) 
			{
				reader = Execution.Sql.ExecToXReader("cp_printprubeh", new object[] {myEnumerator.Current});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
			}
			wx.WriteEndElement();
			
			//celkem
			wx.WriteStartElement("suma");
			myEnumerator.Reset();
			while (myEnumerator.MoveNext()) 
			{
				reader = Execution.Sql.ExecToXReader("cp_printcelkem", new object[] {myEnumerator.Current});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
			}
			wx.WriteEndElement();

			wx.WriteEndElement();
			wx.WriteEndDocument();
			
			wx.Flush();
			ms.Position = 0;
			d = new XmlDocument();
			d.Load(ms);
			wx.Close();
			
			o = doc.ImportNode(d.DocumentElement, true);
			doc.DocumentElement.AppendChild(o);

			//do root pridam NahradaSouhrnZCP
			d = new XmlDocument();
			// Unlike the single print, the totals are not inside prikaz. The soucty element from
			// SouctyZCP is appended at root level after doklady.
			d.LoadXml(this.NahradaSouhrnZCP(seznam));
			o = doc.ImportNode(d.DocumentElement, true);
			doc.DocumentElement.AppendChild(o);


			//do root pridam SouctyZCP
			d = new XmlDocument();
			d.LoadXml(this.SouctyZCP());
			o = doc.ImportNode(d.DocumentElement, true);
			doc.DocumentElement.AppendChild(o);

			XmlTextWriter writer = null;
			try
			{
				writer = new XmlTextWriter(Execution.Path + "cp.htm", null);
				myXslt.Transform(doc, xsltArgs, writer, null);
			}
			catch 
			{}
			finally
			{
				if (writer != null) writer.Close();
			}
			
			if (File.Exists(Execution.Path + "cp.htm"))
			{
				try
				{
					System.Diagnostics.Process.Start(Execution.Path + "cp.htm");
				}
				catch
				{
					MessageBox.Show("Chyba při otevírání souboru HTML.", "Chyba při tisku.", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Collects cp_printsloupcesum rows for every id into one Soucty object per zkratka. Each
		/// field is assigned, not added, so when two ids return the same zkratka the object keeps
		/// the later id's values. The output order follows HybridDictionary enumeration, which is
		/// not specified to be the insertion order.
		/// </summary>
		private string SouctyZCP()
		{
			IEnumerator myEnumerator = _list.GetEnumerator();
			XPathNodeIterator iterator = null;

			HybridDictionary items = new HybridDictionary();
			string zkratka="";
			Soucty itemSouctyTemp;

			//iterace - postup - pres ID prikazu
			while (myEnumerator.MoveNext())
			{
				// A new query runs per id, and the iterator covers every top-level element of its
				// result.
				iterator = Execution.Sql.ExecToXPathIterator("cp_printsloupcesum", "/*", new object[]{myEnumerator.Current});
			
				//nastrkani naplneni - pres zkratky sloupcu
				while (iterator.MoveNext()) 
				{
					zkratka=iterator.Current.GetAttribute("zkratka", "");
					
					//nacteni itemu soucty
					if (!items.Contains(zkratka))
					{
						// First sight of a zkratka creates its entry; later rows reuse the same
						// object.
						itemSouctyTemp=new Soucty(zkratka);
						items.Add(zkratka,itemSouctyTemp);
					}
					else
					{
						itemSouctyTemp=items[zkratka] as Soucty;
					}

					//nastrkani dat do itemu
					itemSouctyTemp.Nahrada=iterator.Current.GetAttribute("nahrada", "");
					itemSouctyTemp.Ph    =iterator.Current.GetAttribute("ph", "");
					itemSouctyTemp.Stravne    =iterator.Current.GetAttribute("stravne", "");
					itemSouctyTemp.Kapesne    =iterator.Current.GetAttribute("kapesne", "");
					itemSouctyTemp.Jizdne    =iterator.Current.GetAttribute("jizdne", "");
					itemSouctyTemp.Noclezne    =iterator.Current.GetAttribute("noclezne", "");
					itemSouctyTemp.Vydaje    =iterator.Current.GetAttribute("vydaje", "");
					itemSouctyTemp.VydajeZisk    =iterator.Current.GetAttribute("vydajezisk", "");
					itemSouctyTemp.Celkem    =iterator.Current.GetAttribute("celkem", "");
				}
			}

			//tvorba vystupu pro xml
			StringBuilder sb = new StringBuilder();
			sb.Append("<soucty>");
			
			IDictionaryEnumerator myDictionaryEnumerator = items.GetEnumerator();
			while (myDictionaryEnumerator.MoveNext())
			{
				sb.Append(((Soucty)myDictionaryEnumerator.Value).ToString()); 
			}

			sb.Append("</soucty>");
			return sb.ToString(); 
	 
		}

		/// <summary>
		/// Same matching of vpdoklad entries as NahradaZCP, but over the whole id list. It uses the
		/// list-based queries and also writes the zkratka attribute, so the stylesheet can tell the
		/// rows apart.
		/// </summary>
		private string NahradaSouhrnZCP(string seznam)
		{
			string dokladyRetezec="";
			string[] dokladyList=null;

			//nactu seznam zkratek paragrafu pro danou sazbu
			SqlDataReader dr = Execution.Sql.ExecToRow("cp_vpdokladyprint", new Object[] {seznam});
			if (dr.Read()) 
			{
				dokladyRetezec=dr["vpdoklad"].ToString();
				dokladyList=dokladyRetezec.Split(new char[] {';'});
			}
			dr.Close();

			//nahradovy seznam - vyctoveni z ceste
			XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_zalohysouhrnsumprint", "/*", new object[] {seznam});
			StringBuilder sb = new StringBuilder();
			sb.Append("<doklady>"); 
			while (iterator.MoveNext())
			{
				string zkratka=iterator.Current.GetAttribute("zkratka", "");
				//nactu vhodny cislo dokladu
				dokladyRetezec="";
				if (dokladyList!=null)
				{
					for (int j=0;j<dokladyList.Length;j++)
					{
						if (dokladyList[j].IndexOf(zkratka)>-1)
						{
							if (dokladyRetezec.Length>0) dokladyRetezec+="; ";
							dokladyRetezec+=dokladyList[j].Substring(3).Trim();
						}
					}
				}
				// The sign is stripped before spelling, as in NahradaZCP.
				string nh=iterator.Current.GetAttribute("upraveno_nh", "");
				string nhtxt=iterator.Current.GetAttribute("upraveno_nhtxt", "");
				string celkem_nh=iterator.Current.GetAttribute("naklady", "");
				string zaloha_nh=iterator.Current.GetAttribute("zaloha", "");
				//prevod cisla na slova pro text
				string doplatek_words=this.Slovy(nh.Replace("-",""),true).ToUpper().Replace(" ","");
			
				sb.Append("<doklad cislo=\""+dokladyRetezec+"\" naklady=\""+celkem_nh+"\" "+
					"zaloha=\""+zaloha_nh+"\" "+
					"upraveno=\""+nhtxt+"\" "+
					"slovy=\""+doplatek_words+"\" "+
					"zkratka=\""+zkratka+"\" />");
			}
			sb.Append("</doklady>"); 
			return sb.ToString();
		}
		
		/// <summary>
		/// Sends the comma-joined id list to cp_printcheckstravne and treats a result above 1 as a
		/// mixed selection. The user is told and false is returned, so the combined print is not
		/// built; 0 or 1 lets it continue.
		/// </summary>
		private bool CheckStravne()
		{
			string seznam="";
			IEnumerator myEnumerator = _list.GetEnumerator();
			while (myEnumerator.MoveNext()) 
			{
				seznam+=myEnumerator.Current.ToString()+",";
			}
			int kontrola = Convert.ToInt32(Execution.Sql.ExecToValue("cp_printcheckstravne", new object[] {seznam}));
			
			if (kontrola>1) 
			{
				MessageBox.Show("Do souhrnného tisku můžete zařadit pouze příkazy se shodnými sazbami stravného. Zkontrolujte seznam vybraných příkazů!","Chyba v souhrném tisku");
				return false;
			}

			return true;
		}

		
		/// <summary>
		/// Same dispatch as TiskZCP, with the tcp.xslt stylesheet and SouhrnTCP for several ids.
		/// The XML has a cp_print header, prubeh rows and a suma section, plus the doklady from
		/// NahradaTCP; there are no zalohy or vyuctovani sections.
		/// </summary>
		private void TiskTCP()
		{
			if (property2.ParamString("typtisk").ToString().Equals("2") && _list.Count > 1) {
				if (!this.CheckStravne()) return;
				SouhrnTCP();
				return;
			}
			if (property2.ParamString("typtisk").ToString().Equals("2") && _list.Count == 1) 
				_prikaz = Convert.ToInt32(_list[0]);

			XslTransform myXslt = new XslTransform();
			myXslt.Load(Execution.Path + "tcp.xslt");
			XsltArgumentList xsltArgs = null;
			xsltArgs = new XsltArgumentList();
			string tiskCp = property.ParamString("tiskcp").ToString();
			string tiskVc = property.ParamString("tiskvc").ToString();
			string tiskUp = property.ParamString("tiskup").ToString();
			string pageBreak = property.ParamString("tiskcp").ToString().Equals("1")? "always" : "";
			xsltArgs.AddParam("cp", "", tiskCp);
			xsltArgs.AddParam("vp", "", tiskVc);
			xsltArgs.AddParam("upraveno", "", tiskUp);
			xsltArgs.AddParam("break", "", pageBreak);

			XmlDocument doc = new XmlDocument(); 
			// Type "3" builds an empty skeleton here too: a header with a non-breaking-space
			// vpdoklad, an empty suma, eight empty prubeh rows and one empty doklad. No query
			// runs.
			if (property2.ParamString("typtisk").ToString().Equals("3")) {
				string content = "<suma />";
				content += "<prubeh><row /><row /><row /><row /><row /><row /><row /><row /></prubeh>";
				content = "<prikaz><header vpdoklad=\"&#160;&#160;&#160;\" />" + content + "</prikaz>";
				content += "<doklady><doklad /></doklady>";
				content = "<root>" + content + "</root>";
				doc.LoadXml(content);
			} else {
				XmlNode root = doc.CreateElement("root");
				doc.AppendChild(root);

				MemoryStream ms = null;
				XmlTextWriter wx = null;
				XmlDocument d = null;
				XmlNode o = null;
				XmlReader reader = null;

				//pripraveni do root - obsah CP
				ms = new MemoryStream();
				wx = new XmlTextWriter(ms, null);
				wx.WriteStartDocument();
				wx.WriteStartElement("prikaz");
			
				//hlavni cast
				reader = Execution.Sql.ExecToXReader("cp_print", new object[] {_prikaz});
				// Only the first element of cp_print is copied, as the header.
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				wx.WriteNode(reader, true);
				reader.Close();

				//prubeh cesty
				wx.WriteStartElement("prubeh");
				reader = Execution.Sql.ExecToXReader("cp_radkyprint", new object[] {_prikaz});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
				wx.WriteEndElement();

				//celkem
				wx.WriteStartElement("suma");
				reader = Execution.Sql.ExecToXReader("cp_radkysum", new object[] {_prikaz});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
				wx.WriteEndElement();

				wx.WriteEndElement();
				wx.WriteEndDocument();

				wx.Flush();
				ms.Position = 0;
				d = new XmlDocument();
				d.Load(ms);
				wx.Close();

				o = doc.ImportNode(d.DocumentElement, true);
				doc.DocumentElement.AppendChild(o);

				//do root pridam NahradaTCP
				d = new XmlDocument();
				d.LoadXml(this.NahradaTCP());
				o = doc.ImportNode(d.DocumentElement, true);
				doc.DocumentElement.AppendChild(o);
			}

			XmlTextWriter writer = null;
			try
			{
				writer = new XmlTextWriter(Execution.Path + "cp.htm", null);
				myXslt.Transform(doc, xsltArgs, writer, null);
			}
			catch 
			{}
			finally
			{
				if (writer != null) writer.Close();
			}
				
			if (File.Exists(Execution.Path + "cp.htm"))
			{
				try
				{
					System.Diagnostics.Process.Start(Execution.Path + "cp.htm");
				}
				catch
				{
					MessageBox.Show("Chyba při otevírání souboru HTML.", "Chyba tisku.", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Reads only the first row of cp_radkysum and uses its preformatted *_str attributes. With
		/// no row, doklady is empty. cislo is a single space so the attribute is never empty.
		/// </summary>
		private string NahradaTCP()
		{
			XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_radkysum", "/row", new object[] {_prikaz});

			StringBuilder sb = new StringBuilder();
			sb.Append("<doklady>"); 
			if (iterator.MoveNext())
			{
				string celkem = iterator.Current.GetAttribute("celkem_str", "");
				string zaloha = iterator.Current.GetAttribute("zaloha_str", "");
				// The sign is stripped before spelling; upraveno keeps the original doplatek text.
				string doplatek = iterator.Current.GetAttribute("doplatek_str", "");
				//prevod cisla na slova pro text
				string doplatekWords=this.Slovy(doplatek.Replace("-",""),true).ToUpper().Replace(" ","");
			
				sb.Append("<doklad cislo=\" \" naklady=\""+celkem+"\" "+
					"zaloha=\""+zaloha+"\" "+
					"upraveno=\""+doplatek+"\" "+
					"slovy=\""+doplatekWords+"\" />");
			}
			sb.Append("</doklady>"); 
			return sb.ToString();	
		}

		/// <summary>
		/// Builds the combined print for tscp.xslt: one cp_print header per id in prikaz,
		/// list-based prostredky and spoluces, and prubeh rows for every id. suma and doklady are
		/// not inside prikaz; they come from SouctyTCP and NahradaSouhrnTCP at root level.
		/// </summary>
		private void SouhrnTCP()
		{
			CisloCP numberDialog = new CisloCP();
			string number = numberDialog.ShowForm();

			IEnumerator myEnumerator = _list.GetEnumerator();
			XslTransform myXslt = new XslTransform();
			myXslt.Load(Execution.Path + "tscp.xslt");
			XsltArgumentList xsltArgs = null;
			xsltArgs = new XsltArgumentList();
			string tiskCp = property.ParamString("tiskcp").ToString();
			string tiskVc = property.ParamString("tiskvc").ToString();
			string tiskUp = property.ParamString("tiskup").ToString();
			string pageBreak = property.ParamString("tiskcp").ToString().Equals("1")? "always" : "";
			xsltArgs.AddParam("cp", "", tiskCp);
			xsltArgs.AddParam("vp", "", tiskVc);
			xsltArgs.AddParam("upraveno", "", tiskUp);
			xsltArgs.AddParam("break", "", pageBreak);
			xsltArgs.AddParam("number", "", number);

			XmlDocument doc = new XmlDocument();
			XmlNode root = doc.CreateElement("root"); 
			doc.AppendChild(root);

			MemoryStream ms = null;
			XmlTextWriter wx = null;
			XmlDocument d = null;
			XmlNode o = null;
			XmlReader reader = null;

			//pripraveni root - obsah CP
			ms = new MemoryStream();
			wx = new XmlTextWriter(ms, null);
			wx.WriteStartDocument();
			wx.WriteStartElement("prikaz");
			// The enumerator is fresh here, so this first pass needs no Reset; later passes do.
			while (myEnumerator.MoveNext()) 
			{
				//hlavni cast
				reader = Execution.Sql.ExecToXReader("cp_print", new object[] {myEnumerator.Current});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				// Headers of all ids are copied one after another into prikaz, in _list order.
				wx.WriteNode(reader, true);
				reader.Close();
			}
			
			//prostredky a usek
			wx.WriteStartElement("prostredky");
			myEnumerator.Reset();
			string seznam="";
			while (myEnumerator.MoveNext()) 
			{
				seznam+=myEnumerator.Current.ToString()+",";
			}
			reader = Execution.Sql.ExecToXReader("cp_printprostredky", new object[] {seznam});
			do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
			while (!reader.EOF)
			{
				wx.WriteNode(reader, true);			
			}
			reader.Close();
			wx.WriteEndElement();

			//spolucestujci
			wx.WriteStartElement("spoluces");
			reader = Execution.Sql.ExecToXReader("cp_printspoluces", new object[] {seznam});
			do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
			while (!reader.EOF)
			{
				wx.WriteNode(reader, true);			
			}
			reader.Close();
			wx.WriteEndElement();
			
			//prubeh cesty
			wx.WriteStartElement("prubeh");
			myEnumerator.Reset();
			while (myEnumerator.MoveNext()) 
			{
				reader = Execution.Sql.ExecToXReader("cp_radkyprint", new object[] {myEnumerator.Current});
				do if (!reader.Read()) break; while (reader.NodeType != XmlNodeType.Element);
				while (!reader.EOF)
				{
					wx.WriteNode(reader, true);			
				}
				reader.Close();
			}
			wx.WriteEndElement();

			wx.WriteEndElement();
			wx.WriteEndDocument();
			
			wx.Flush();
			ms.Position = 0;
			d = new XmlDocument();
			d.Load(ms);
			wx.Close();
			
			o = doc.ImportNode(d.DocumentElement, true);
			doc.DocumentElement.AppendChild(o);
			//do root pridam NahradaSouhrnTCP
			d = new XmlDocument();
			// doklady from NahradaSouhrnTCP has no figures; the combined amounts are only in the
			// suma element from SouctyTCP.
			d.LoadXml(this.NahradaSouhrnTCP());
			o = doc.ImportNode(d.DocumentElement, true);
			doc.DocumentElement.AppendChild(o);

			//do root pridam SouctyTCP
			d = new XmlDocument();
			d.LoadXml(this.SouctyTCP());
			o = doc.ImportNode(d.DocumentElement, true);
			doc.DocumentElement.AppendChild(o);

			XmlTextWriter writer = null;
			try
			{
				writer = new XmlTextWriter(Execution.Path + "cp.htm", null);
				myXslt.Transform(doc, xsltArgs, writer, null);
			}
			catch 
			{}
			finally
			{
				if (writer != null) writer.Close();
			}
			
			if (File.Exists(Execution.Path + "cp.htm"))
			{
				try
				{
					System.Diagnostics.Process.Start(Execution.Path + "cp.htm");
				}
				catch
				{
					MessageBox.Show("Chyba při otevírání souboru HTML.", "Chyba tisku.", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Sums the first cp_radkysum row of each id, then recomputes doplatek and zaokrouhleni
		/// from the totals instead of keeping the summed values. Missing attributes count as 0
		/// through GetDouble and GetInt.
		/// </summary>
		private string SouctyTCP()
		{
			IEnumerator myEnumerator = _list.GetEnumerator();
			XPathNodeIterator iterator = null;

			StringBuilder sb = new StringBuilder();
			sb.Append("<suma>");
			
			//doplnavaci promenne
			double celkem=0;
			// zaokrouhleni and doplatek are summed below but then replaced by the recomputed
			// values.
			double zaloha=0;
			double doplatek=0;
			double zaokrouhleni=0;
			int km=0;
			double nahrada=0;
			double nahrada_ph=0;
			double jizdne=0;
			double stravne=0;
			double noclezne=0;
			double vydaje=0;

			//iterace - postup - pres ID prikazu
			while (myEnumerator.MoveNext())
			{
				// Only the first /row of each result is summed, so an id with no row adds nothing.
				iterator = Execution.Sql.ExecToXPathIterator("cp_radkysum", "/row", new object[]{myEnumerator.Current});
			
				//nastrkani naplneni - promenne soucty
			
				if (iterator.MoveNext()) 
				{
					celkem    +=this.GetDouble(iterator, "celkem");
					zaloha    +=this.GetDouble(iterator, "zaloha");
					doplatek  +=this.GetDouble(iterator, "doplatek");
					zaokrouhleni    +=this.GetDouble(iterator, "zaokrouhleni");
					km    +=this.GetInt(iterator, "km");
					nahrada    +=this.GetDouble(iterator, "nahrada");
					nahrada_ph    +=this.GetDouble(iterator, "nahrada_ph");
					jizdne    +=this.GetDouble(iterator, "jizdne");
					stravne    +=this.GetDouble(iterator, "stravne");
					noclezne    +=this.GetDouble(iterator, "noclezne");
					vydaje    +=this.GetDouble(iterator, "vydaje");
				}
			}

			//rozpocitane okrouhleni
			double tmp = celkem-zaloha;
			// Rounds away from zero to whole units. Example: celkem 1234.40 and zaloha 1000 give
			// tmp 234.40, doplatek 235 and zaokrouhleni 0.60; tmp -10.30 gives -11 and -0.70; tmp
			// 0 stays 0.
			if (tmp>0)
			{
				doplatek=Math.Ceiling(tmp);
			}
			else
			{
				doplatek=Math.Floor(tmp);
			}

			// Slovy finds the decimal part by a comma. Under a decimal-comma culture, 235 formats
			// as "235,00" and is spelled "DVĚSTĚTŘICETPĚT00/100".
			zaokrouhleni=doplatek-tmp;
			
			//formatovani pro slovni vyjadreni
			string doplatek_words=this.Slovy(doplatek.ToString("0.00").Replace("-",""),true).ToUpper().Replace(" ","");

			//sepsat jenom platne promenne
			string s_km= (km==0)? "": km.ToString();
			string s_vydaje= (vydaje==0)? "": vydaje.ToString("0.00");
			string s_nahrada= (nahrada==0)? "": nahrada.ToString("0.00");
			string s_nahrada_ph= (nahrada_ph==0)? "": nahrada_ph.ToString("0.00");
			string s_noclezne= (noclezne==0)? "": noclezne.ToString("0.00");
			string s_stravne= (stravne==0)? "": stravne.ToString("0.00");
			string s_jizdne= (jizdne==0)? "": jizdne.ToString("0.00");

			// km and the part sums are written as empty attributes when they are 0. celkem,
			// zaloha, doplatek and zaokrouhleni are always written with two decimals in the
			// current culture.
			sb.Append("<row ");
			sb.Append("km=\""+s_km+"\" ");
			sb.Append("nahrada=\""+s_nahrada+"\" ");
			sb.Append("nahrada_ph=\""+s_nahrada_ph+"\" ");
			sb.Append("jizdne=\""+s_jizdne+"\" ");
			sb.Append("stravne=\""+s_stravne+"\" ");
			sb.Append("noclezne=\""+s_noclezne+"\" ");
			sb.Append("vydaje=\""+s_vydaje+"\" ");
			sb.Append("celkem=\""+celkem.ToString("0.00")+"\" ");
			sb.Append("zaloha=\""+zaloha.ToString("0.00")+"\" ");
			sb.Append("doplatek=\""+doplatek.ToString("0.00")+"\" ");
			sb.Append("zaokrouhleni=\""+zaokrouhleni.ToString("0.00")+"\" ");
			sb.Append("slovy=\""+doplatek_words+"\" ");
			sb.Append("/>");
			sb.Append("</suma>");
			
			return sb.ToString(); 
	 
		}

		/// <summary>
		/// Returns one doklad with empty figures and a single-space cislo, without querying
		/// anything. The combined TCP print gets its amounts from SouctyTCP instead.
		/// </summary>
		private string NahradaSouhrnTCP()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<doklady>"); 
			
			string celkem = "";
			string zaloha = "";
			string doplatek = "";
			string doplatekWords = "";
			
			sb.Append("<doklad cislo=\" \" naklady=\""+celkem+"\" "+
				"zaloha=\""+zaloha+"\" "+
				"upraveno=\""+doplatek+"\" "+
				"slovy=\""+doplatekWords+"\" />");
			
			sb.Append("</doklady>"); 
			return sb.ToString();	
		}

		#endregion

		private void buttonAll_Click(object sender, System.EventArgs e)
		{
			// Checks all listed rows and updates _list at once, so a print right after this
			// includes every row now shown.
			SetAll();	
		}
	}
}
