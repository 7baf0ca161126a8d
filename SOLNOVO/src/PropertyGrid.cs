/*
 * Builds a two-column name/value editor on an SG2005 grid from an XML description. The constructor
 * loads the XML navigator and stores alternating name/value arguments as parameters. Then Load
 * sizes the columns and turns each /property/row element into a read-only label cell and an
 * editable value cell. The value cell's Tag holds the parameter name. PropertyStyle creates each
 * value cell according to the row's type, and combo rows get their choices from an SQL command or
 * an inline item list. Behaviors attached to the cells call back into SaveRow, which writes the
 * edited value into the parameter dictionary and raises OnEditEnd, while focus changes record the
 * row and raise OnFocus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;
using SL = SL2005.ComponentModel;
using System.Resources;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace SOLNOVO
{
	//=======================================================================
	public class PropertyGrid
	{
		// UTIL
		private SG2005.Grid _grid;
		//source
		private HybridDictionary _params = null;
		private HybridDictionary _paramOrders = null;
		private System.Xml.XPath.XPathNavigator _navigator;
		private string _sourceXPath = "/*";
		// layout proprties
		private int _width1 = 100;
		/// <summary>
		/// Column widths stay at 100 pixels unless Load finds a /property/configuration element.
		/// </summary>
		private int _width2 = 100;
		private GridColumns _columns;
		private bool _wordWrap = false;
		private int _rowHeight = 0;
		/// <summary>
		/// Stays -1 until BehaviorSave.OnFocusEntering writes the row of the first focused value
		/// cell.
		/// </summary>
		private int _row = -1;

		/// <summary>
		/// Raised by SaveRow after the edited value has been stored, carrying the parameter name
		/// taken from the cell's Tag.
		/// </summary>
		public delegate void OnEditEndEventHandler(object sender, PropertyEventArgs e);
		public event OnEditEndEventHandler OnEditEnd = null;
		/// <summary>
		/// Raised through FocusEntering whenever a value cell with BehaviorSave gains focus; Row is
		/// already updated at that point.
		/// </summary>
		public delegate void OnFocusEventHandler(object sender, EventArgs e);
		public event OnFocusEventHandler OnFocus = null;

		//-------------------------------------------------------------------
		public PropertyGrid(SG2005.Grid grid, string fileName, params object[] arguments )	
		{
			_grid = grid;
			// The navigator must exist before Load runs, because Load reads every setting and row
			// from it.
			_navigator = Execution.Xml.Navigator(fileName);

			// Arguments are read as name, value pairs, so ("id", 5, "code") stores id=5 and drops
			// the trailing "code" because no value follows it.
			int i = 0;
			while(i< arguments.Length) {
				string name = arguments[i].ToString();
				i++;
				if (i< arguments.Length) {
					Param(name,arguments[i]);
					i++;
				}
			}

			// Load comes after the parameters are stored so that ParamString can fill each value
			// cell with its initial value.
			Load();
		}
		//-------------------------------------------------------------------
		public int RowHeight
		{ 
			get { return _rowHeight; }
			set { _rowHeight = value; }
		}
		//-------------------------------------------------------------------
		public int Row
		{ 
			// Written by BehaviorSave on focus so that OnFocus handlers can tell which row was
			// entered.
			get { return _row; }
			set { _row = value; }
		}
		//-------------------------------------------------------------------
		public void Param(string name,object parameter)
		{
			// The dictionary is created on first write; writing an existing name replaces its
			// value, so duplicate names keep the last value.
			if (_params == null) {
				_params = new HybridDictionary();
			}
			if (!_params.Contains(name)) 
			{
				_params.Add(name,parameter);
			}
			else
			{
				_params[name]=parameter;
			}
		}

		//-------------------------------------------------------------------
		public object Param(string name)
		{
			// Returns DBNull rather than null for unknown names or stored nulls; ParameterList
			// passes this value straight on to the SQL call.
			if (_params == null) { return System.Convert.DBNull; }
			if (_params[name] == null) { return System.Convert.DBNull; }
			return _params[name]; 
		}
		//-------------------------------------------------------------------
		public string ParamString(string name)
		{
			// Unknown names give string.Empty, which CreateCell treats as "no value" and turns
			// into an empty or default cell.
			if (_params == null) { return string.Empty; }
			if (_params[name] == null) { return string.Empty; }
			return _params[name].ToString(); 
		}

		//-------------------------------------------------------------------
		public void ParamOrder(string name,object parameter)
		{
			// Writes into the same _params dictionary with the same add-or-replace rule as
			// Param(name, parameter).
			if (_params == null) 
			{
				_params = new HybridDictionary();
			}
			if (!_params.Contains(name)) 
			{
				_params.Add(name,parameter);
			}
			else
			{
				_params[name]=parameter;
			}
		}
		//-------------------------------------------------------------------
		public void FocusEntering() 
		{
			// Handlers are invoked only when at least one is attached.
			if (OnFocus != null) {
				OnFocus(this,new EventArgs());
			}
		}

		//-------------------------------------------------------------------
		public void Load()
		{
			// load configuration
			XPathNodeIterator iterator1 = _navigator.Select("/property/configuration");
			// Only the first configuration element is read; a missing width attribute yields ""
			// and Convert.ToInt32 then throws a FormatException.
			if (iterator1.MoveNext()) {
				_width1 = Convert.ToInt32(iterator1.Current.GetAttribute("name-width",""));
				_width2 = Convert.ToInt32(iterator1.Current.GetAttribute("value-width",""));
			}

			// grid initialization
			_grid.Selection.Border = new SG2005.RectangleBorder(new SG2005.Border(Color.DarkRed,1));
			// The grid is restyled on every call, and the selection shows single cells with a dark
			// red border.
			_grid.BorderStyle = BorderStyle.None;
			_grid.Selection.SelectionMode = SG2005.GridSelectionMode.CellOnly;
			_grid.BackColor = SystemColors.Control;
			// Column 0 holds display names and column 1 holds the editable values, with widths
			// taken from the configuration.
			_grid.ColumnsCount = 2;
			_grid.Columns[0].Width = _width1;
			_grid.Columns[1].Width = _width2;

			// default cell style
			PropertyStyle name_style = new PropertyStyle(this,"","","text",_width1.ToString(),"left","","","","no",0);

			// make cells
			iterator1 = _navigator.Select("/property/row");
			// The label cells use name_style, whose type "text" falls into the default case, whose
			// edit "no" makes them read-only, and whose colIndex 0 gives them a control-colored
			// background.
			int n = 0;
			string header_name = "";
			// Each row element is inserted at index n, so grid rows follow document order.
			while (iterator1.MoveNext()) {
				_grid.Rows.Insert(n);
				header_name = iterator1.Current.GetAttribute("display-name","");
				_grid[n,0] = name_style.CreateCell(header_name);
				// A new style is built for every row, so combo rows run their select command once
				// each during Load.
				PropertyStyle edit_style = StyleFromIterator(iterator1);
				// The value comes from the parameter named by the row's name attribute; an absent
				// parameter shows as an empty cell.
				header_name = ParamString(iterator1.Current.GetAttribute("name",""));
				_grid[n,1] = edit_style.CreateCell(header_name);
				// SaveRow depends on this Tag to know which parameter an edited cell belongs to.
				_grid[n,1].Tag = iterator1.Current.GetAttribute("name","");

				n++;
			}
		}
		//-------------------------------------------------------------------
		public void SaveRow(int row)
		{
			// Only value cells carry a Tag, so label cells are ignored; the cell's current value
			// overwrites the parameter before handlers are notified. BehaviorSave calls this at
			// edit end, and BehaviorSaveCheck calls it on every change.
			if (_grid[row,1].Tag != null)
			{
				Param(_grid[row,1].Tag.ToString(),_grid[row,1].Value);
				if (OnEditEnd != null) {
					OnEditEnd(this, new PropertyEventArgs(_grid[row,1].Tag.ToString()));
				}
			}

		}
		//-------------------------------------------------------------------
		public PropertyStyle StyleFromIterator(System.Xml.XPath.XPathNodeIterator iterator)
		{
			// Every row style gets the value column width and colIndex 1, so VisualStyle colors it
			// as a value cell.
			PropertyStyle ps = new PropertyStyle(this,
				iterator.Current.GetAttribute("source",""),
				iterator.Current.GetAttribute("header",""),
				iterator.Current.GetAttribute("type",""),
				_width2.ToString(), 
				iterator.Current.GetAttribute("align",""),
				iterator.Current.GetAttribute("format",""),
				iterator.Current.GetAttribute("minimum",""),
				iterator.Current.GetAttribute("maximum",""),
				iterator.Current.GetAttribute("edit",""),
				1);

			// Only combo rows need a value list, built from the first child command whose type is
			// select.
			if (iterator.Current.GetAttribute("type","").Equals("combo"))
			{
				string valueColumn = iterator.Current.GetAttribute("value-column","");
				string displayColumn = iterator.Current.GetAttribute("display-column","");
				XPathNodeIterator iterator2 = iterator.Current.Select("command[@type='select']");
				if (iterator2.MoveNext())
				{
					// The command's source must be sql or list for SelectData to return rows.
					System.Xml.XPath.XPathNodeIterator iterator3 = SelectData(iterator2);

					int[] dataID;
					string[] dataName;

					int i;

					// With null-value="no" the arrays hold exactly the fetched rows. Otherwise
					// slot 0 is a blank entry with ID 0, matching the 0 that CreateCell puts into
					// an empty combo cell. For example, 3 fetched rows without that attribute give
					// arrays of length 4 that start with (0, "").
					if (iterator.Current.GetAttribute("null-value","").Equals("no"))
					{
						dataID = new int[iterator3.Count];
						dataName = new string[iterator3.Count];
						i = 0;
					}
					else
					{
						dataID = new int[iterator3.Count+1];
						dataName = new string[iterator3.Count+1];
						dataID[0] = 0;
						dataName[0] = "";
						i = 1;
					}

					while (iterator3.MoveNext())
					{
						// Each row's value-column attribute must parse as an int; the
						// display-column attribute becomes the shown text at the same index.
						dataID[i]=Convert.ToInt32(iterator3.Current.GetAttribute(valueColumn,""));
						dataName[i]=iterator3.Current.GetAttribute(displayColumn,"").ToString();
						i++;
					}

					ps.ComboMapping(dataID,dataName);
				}
				else
				{
					// Thrown when a combo row has no select command child.
					throw new ApplicationException("Chybí select command ve skupině.");
				}
			}


			return ps;
		}
		//-------------------------------------------------------------------
		private System.Xml.XPath.XPathNodeIterator SelectData(System.Xml.XPath.XPathNodeIterator iterator)
		{
			// An sql source runs the command named by the name attribute and shapes the result
			// with the xpath attribute. Arguments are built from its param children, or an empty
			// array is used when the element has none.
			if (iterator.Current.GetAttribute("source","").Equals("sql")) 
			{
				string name = iterator.Current.GetAttribute("name","");
				string xpath = iterator.Current.GetAttribute("xpath","");
				if (iterator.Current.HasChildren)
				{ 
					return Execution.Sql.ExecToXPathIterator(name,xpath,ParameterList(iterator.Current.Select("param")));
				}
				else
				{
					return Execution.Sql.ExecToXPathIterator(name,xpath,new object[0]);
				}
				
			}
			else if (iterator.Current.GetAttribute("source","").Equals("list")) 
			{
				// A list source uses the command's own item child elements as rows.
				return iterator.Current.Select("item");
			}
			else
			{
				return null;
			}
		}
		//-------------------------------------------------------------------
		private object[] ParameterList(System.Xml.XPath.XPathNodeIterator param)
		{
			// Arguments follow the order of the param elements; each is looked up with Param, so
			// unknown names are passed as DBNull.
			object[] args = new object[param.Count];
			int c = 0;
			while (param.MoveNext())
			{
				args[c] = Param(param.Current.GetAttribute("name",""));
				c++;
			}
			return args;
		}
		//-------------------------------------------------------------------
	} // PropertyGrid
	//===================================================================

	//=======================================================================
	public class PropertyStyle
	{
		/// <summary>
		/// The grid whose SaveRow and FocusEntering the behaviors call back.
		/// </summary>
		private PropertyGrid _property;
		// configuration
		private string source = "";
		private string header = "";
		private string type = "";
		private int width = 0;
		private string align = "";
		private string format = "";
		private string minimum = "";
		private string maximum = "";
		private string edit = "";
		// styles
		private SG2005.VisualModels.Common visualModel = null;
		/// <summary>
		/// These behavior instances are shared by every cell this style creates, so BehaviorSave's
		/// changed flag is shared as well.
		/// </summary>
		private BehaviorSave behaviorSave;
		private BehaviorSaveCheck behaviorSaveCheck;
		private BehaviorDate behaviorDate = new BehaviorDate();
		private bool addNew = false;
		// type specific constructs
		private SG2005.DataModels.EditorTextBox doubleEditor = null;
		private SG2005.DataModels.EditorTextBox percentEditor = null;
		private SG2005.DataModels.EditorTextBoxNumeric numberEditor = null;
		private SG2005.DataModels.EditorTime timeEditor = null;
		private SG2005.VisualModels.CheckBox visualCheck = null;
		private bool wordWrap = false;

		/// <summary>
		/// Set only by ComboMapping, which must run before CreateCell builds a combo cell.
		/// </summary>
		private SG2005.DataModels.EditorComboBox comboDescription = null;


		public PropertyStyle(PropertyGrid property, 
			string source, 
			string header, 
			string type, 
			string width,
			string align,
			string format,
			string minimum,
			string maximum,
			string edit,
			int colIndex)
		{
			this.source =source;
			this.header = header;
			this.type = type;
			// Width arrives as text and must parse as an int; both callers pass a column width
			// converted with ToString.
			this.width = Convert.ToInt32(width);
			this.align = align;
			this.format = format;
			this.minimum = minimum;
			this.maximum = maximum ;
			this.edit = edit;
			// A colIndex of 0 marks the name column and 1 the value column, which VisualStyle uses
			// to choose colors.
			this.colIndex = colIndex;

			_property = property;
			behaviorSave = new BehaviorSave(_property);
			behaviorSaveCheck = new BehaviorSaveCheck(_property);
		}

		public void ComboMapping(int[] dataID, string[] dataName)
		{
			// The editor accepts the int IDs, and the mapping shows dataName[i] for dataID[i], so
			// both arrays must have the same length and order.
			comboDescription = new SG2005.DataModels.EditorComboBox(typeof(int),dataID,true);
			SL.Validator.ValueMapping mapping = new SL.Validator.ValueMapping();
			
			mapping.DisplayStringList = dataName;
			mapping.ValueList = dataID;
			mapping.BindValidator(comboDescription);
			comboDescription.EditableMode = SG2005.EditableMode.EditButtonsExclusive;
		}

		public bool AddNewBehavior
		{
			set { addNew = value; }
		}

		public bool WordWrap
		{
			set { wordWrap = value; }
		}

		public string DisplayName
		{
			get {return header;}
		}

		public string Type
		{
			get {return type;}
		}

		public string ColumnName
		{
			get {return source;}
		}

		public int Width
		{
			get { return width; }
		}

		//--------------------------------------------------------------
		public SG2005.Cells.ICell CreateCell(string columnValue)
		{
			SG2005.Cells.ICell cell;

			// create cell
			switch (type)
			{
				case "date" :
					// Non-empty text is parsed with DateTime.Parse in the current culture.
					// BehaviorDate puts today's date into an empty cell when editing starts.
					if (columnValue == string.Empty)
					{
						cell = new SG2005.Cells.Real.Cell(null,typeof(DateTime));
					}
					else
					{
						cell = new SG2005.Cells.Real.Cell(DateTime.Parse(columnValue),typeof(DateTime));
					}
					
					cell.VisualModel = VisualStyle;
					
					cell.Behaviors.Add(behaviorDate);
					cell.Behaviors.Add(behaviorSave);
					break;
				case "double" :
					if (columnValue == string.Empty)
					{
						cell = new SG2005.Cells.Real.Cell(null);
					}
					else
					{
						// en-US parsing fixes the decimal separator to '.', so "1.5" reads the
						// same whatever the UI culture is.
						cell = new SG2005.Cells.Real.Cell(Double.Parse(columnValue, new System.Globalization.CultureInfo("en-US")));
					}
					// Each editor is created once per style and then reused by every later cell of
					// that type.
					if (doubleEditor == null)
					{
						SL.Converter.NumberTypeConverter ntc =  new  SL.Converter.NumberTypeConverter(typeof(double));
						ntc.Format = format;
						doubleEditor = new SG2005.DataModels.EditorTextBox(typeof(double));
						doubleEditor.TypeConverter = ntc;
						doubleEditor.EnableEdit = true;
						doubleEditor.AllowNull = true;
						doubleEditor.EditableMode = SG2005.EditableMode.Enable;
					}
					cell.DataModel = doubleEditor;
					cell.VisualModel = VisualStyle;
					cell.Behaviors.Add(behaviorSave);
					break;
				case "percent" :
					if (columnValue == string.Empty)
					{
						cell = new SG2005.Cells.Real.Cell(null);
					}
					else
					{
						cell = new SG2005.Cells.Real.Cell(Double.Parse(columnValue, new System.Globalization.CultureInfo("en-US")));
					}
					if (percentEditor == null)
					{
						percentEditor = new SG2005.DataModels.EditorTextBox(typeof(double));
						percentEditor.TypeConverter = new SL.Converter.PercentTypeConverter(typeof(double));
						percentEditor.EnableEdit = true;
						percentEditor.AllowNull = true;
						percentEditor.EditableMode = SG2005.EditableMode.Enable;
					}
					cell.DataModel = percentEditor;
					cell.VisualModel = VisualStyle;
					cell.Behaviors.Add(behaviorSave);
					break;
				case "currency" :
					if (columnValue == string.Empty)
					{
						cell = new SG2005.Cells.Real.Cell(null);
					}
					else
					{
						cell = new SG2005.Cells.Real.Cell(decimal.Parse(columnValue, new System.Globalization.CultureInfo("en-US")));
					}
					// Reuses the doubleEditor field, here created as a decimal editor with a
					// currency converter.
					if (doubleEditor == null)
					{
						doubleEditor = new SG2005.DataModels.EditorTextBox(typeof(decimal));
						doubleEditor.EnableEdit = true;
						doubleEditor.TypeConverter = new SL.Converter.CurrencyTypeConverter(typeof(decimal));
						doubleEditor.AllowNull = true;
						doubleEditor.EditableMode = SG2005.EditableMode.Enable;
					}
					cell.DataModel = doubleEditor;
					cell.VisualModel = VisualStyle;
					cell.Behaviors.Add(behaviorSave);
					break;
				case  "delete":
				{
					// The image comes from an embedded resource. The cell gets only the default
					// cursor behavior, so clicking it never calls SaveRow.
					cell = new SG2005.Cells.Real.Link(null);
					cell.VisualModel = VisualStyle;
					System.Reflection.Assembly thisExe;
					thisExe = System.Reflection.Assembly.GetExecutingAssembly();
					((SG2005.VisualModels.Common) cell.VisualModel).Image = Image.FromStream(thisExe.GetManifestResourceStream( "SOLNOVO.Resources.odstranit.gif"));
					((SG2005.VisualModels.Common) cell.VisualModel).ImageAlignment = SL2005.Drawing.ContentAlignment.MiddleCenter;
					cell.Behaviors.Add(SG2005.BehaviorModels.Cursor.Default);
					break;
				}
				case "number" :
					if (numberEditor == null)
					{
						numberEditor = new SG2005.DataModels.EditorTextBoxNumeric(typeof(int));
						numberEditor.NumericCharStyle = SL2005.Windows.Forms.NumericCharStyle.Integer;
						// Empty bounds default to the range 0 to 100; for example, minimum="5"
						// with no maximum allows 5 to 100.
						numberEditor.MinimumValue = minimum == string.Empty ? 0 : Convert.ToInt32(minimum);
						numberEditor.MaximumValue = maximum == string.Empty ? 100 : Convert.ToInt32(maximum);
						numberEditor.AllowNull = true;
						numberEditor.EditableMode = SG2005.EditableMode.Enable;
					}
					if (columnValue == string.Empty)
					{
						cell = new SG2005.Cells.Real.Cell(null,numberEditor);
					}
					else
					{
						// The text is passed to the cell unparsed, together with the integer
						// editor.
						cell = new SG2005.Cells.Real.Cell(columnValue,numberEditor);
					}
					cell.VisualModel = VisualStyle;
					cell.Behaviors.Add(behaviorSave);
					break;
				case "time" :
					if (columnValue == string.Empty)
					{
						cell = new SG2005.Cells.Real.Cell(null);
					}
					else
					{
						cell = new SG2005.Cells.Real.Cell(DateTime.Parse(columnValue));
					}
					if (timeEditor == null)
					{
						timeEditor = new SG2005.DataModels.EditorTime();
						timeEditor.EditableMode = SG2005.EditableMode.Enable;
					}
					cell.DataModel = timeEditor;
					cell.VisualModel = VisualStyle;
					cell.Behaviors.Add(behaviorSave);
					break;
				case "checkbox" :
					// Only "0" or empty gives an unchecked box; any other text, including "false",
					// gives a checked one.
					if (columnValue.Equals("0") || columnValue == string.Empty)
					{
						cell = new SG2005.Cells.Real.CheckBox(false);
					}
					else
					{
						cell = new SG2005.Cells.Real.CheckBox(true);
					}
					cell.VisualModel = VisualCheck;
					// Checkbox cells save on every value change instead of waiting for the edit to
					// end.
					cell.Behaviors.Add(behaviorSaveCheck);
					break;
				case "combo" :
					if (columnValue == string.Empty)
					{
						// An empty value becomes 0, which selects the blank entry that
						// StyleFromIterator adds unless null-value is "no".
						cell = new SG2005.Cells.Real.Cell(0);
					}
					else
					{
						cell = new SG2005.Cells.Real.Cell(System.Convert.ToInt32(columnValue));
					}
					cell.DataModel = comboDescription;
					((SL.Validator.IValidator)cell.DataModel).AllowStringConversion = false;
					cell.VisualModel = VisualStyle;
					cell.VisualModel.WordWrap = wordWrap;
					// With edit="no" the cell still shows its mapped text but cannot be edited.
					if (edit.Equals("no") ) 
					{
						cell.DataModel.EnableEdit = false;
					}
					cell.Behaviors.Add(behaviorSave);
					break;
				default:
					// Any unrecognised type, including the "text" of label cells, becomes a plain
					// string cell.
					cell = new SG2005.Cells.Real.Cell(columnValue,typeof(string));
					cell.VisualModel = VisualStyle;
					cell.VisualModel.WordWrap = wordWrap;
					if (edit.Equals("no") ) 
					{
						cell.DataModel.EnableEdit = false;
					}
					cell.Behaviors.Add(behaviorSave);
					break;
			}
			return cell;
		}

		//--------------------------------------------------------------
		SG2005.VisualModels.IVisualModel VisualStyle
		{
			get
			{
				// Built once per style and shared by its cells. Read-only value cells get grey
				// text, the name column gets the control background, and value cells get a white
				// one. Any align other than right or center falls back to left.
				if (visualModel == null)
				{
					SG2005.RectangleBorder border = new SG2005.RectangleBorder(
										 new SG2005.Border(SystemColors.Control,1),
										 new SG2005.Border(SystemColors.Control,1));
					visualModel = new SG2005.VisualModels.Common();
					visualModel.Border = border;
					if (edit.Equals("no") && colIndex != 0) 
					{
						visualModel.ForeColor = Color.FromArgb(130,130,130);
					}
					else
					{
						visualModel.ForeColor = Color.FromArgb(0,0,0);
					}
					if (colIndex == 0)
					{
						visualModel.BackColor = SystemColors.Control;
					}
					else
					{
						visualModel.BackColor = Color.FromArgb(255, 255, 255);
					}
						
					switch (align) 
					{
						case "right":
							visualModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleRight;
							break;
						case "center":
							visualModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleCenter;
							break;
						default:
							visualModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleLeft;
							break;
					}
				}

				return visualModel;
			}
		}

		//--------------------------------------------------------------
		SG2005.VisualModels.CheckBox VisualCheck
		{
			get 
			{
				if (visualCheck == null) 
				{
					// A single checkbox visual model, centered on white, is shared by every
					// checkbox cell of this style.
					visualCheck = new SG2005.VisualModels.CheckBox(false);
					visualCheck.BackColor = Color.FromArgb(255, 255, 255);
					visualCheck.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleCenter;
				}
				return visualCheck;
			}
		}
		//--------------------------------------------------------------
		private int colIndex;
		//--------------------------------------------------------------
		private class BehaviorDate : SG2005.BehaviorModels.BehaviorModelGroup
		{
			public BehaviorDate()
			{
			}
			//-------------------------------------------------------------
			public override void OnEditStarting(SG2005.PositionCancelEventArgs e)
			{
				// Runs the base handler first, then gives an empty date cell today's date so the
				// editor opens on a valid value.
				base.OnEditStarting(e);
				if (e.Cell.GetValue(e.Position) == null)
				{
					e.Cell.SetValue(e.Position,DateTime.Today);
				}
			}
		} // BehaviorDate
		//--------------------------------------------------------------
		private class BehaviorSave : SG2005.BehaviorModels.BehaviorModelGroup
		{
			// KONSTRUKTORY
			public BehaviorSave(PropertyGrid property) 
			{
				_property = property;
				_changed = false;
			} //BehaviorSave
			//-------------------------------------------------------------
			public override void OnValueChanged(SG2005.PositionEventArgs e)
			{
				// Only marks the change; saving is deferred to OnEditEnded so that one edit
				// produces a single SaveRow call.
				base.OnValueChanged (e);
				_changed = true;
			} // OnValueChanged 
			//-------------------------------------------------------------
			public override void OnEditEnded(SG2005.PositionCancelEventArgs e) 
			{
				// Edits that leave the value unchanged save nothing; the flag is reset after
				// saving so the next edit starts clean.
				if (_changed) {
					_property.SaveRow(e.Position.Row);
					_changed = false;
				}
			} // OnEditEnded
			//-------------------------------------------------------------
			public override void OnFocusEntering(SG2005.PositionCancelEventArgs e)
			{
				// The row is stored before FocusEntering so that OnFocus handlers read the new
				// Row.
				_property.Row = e.Position.Row;
				_property.FocusEntering();
			}
			//-------------------------------------------------------------
			private PropertyGrid _property;
			private bool _changed;
		} // behaviorSave
		//--------------------------------------------------------------
		private class BehaviorSaveCheck : SG2005.BehaviorModels.BehaviorModelGroup
		{
			public BehaviorSaveCheck(PropertyGrid property) 
			{
				_property = property;
			} //BehaviorSaveCheck
			//-------------------------------------------------------------
			public override void OnValueChanged(SG2005.PositionEventArgs e)
			{
				base.OnValueChanged (e);
				// Saves immediately because a checkbox toggle completes the edit in one step.
				_property.SaveRow(e.Position.Row);
			}
			private PropertyGrid _property;
		} // BehaviorSaveCheck

	} // PropertyStyle
	//===================================================================

	//****************************************************************************************
	//****************************************************************************************
	public class PropertyEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the parameter name taken from the edited cell's Tag.
		/// </summary>
		public PropertyEventArgs(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		private string name;
	}


}
