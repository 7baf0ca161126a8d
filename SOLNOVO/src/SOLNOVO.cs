/*
 * Builds a grid report whose layout comes from an XML file and whose rows come from a SQL query.
 * The constructor runs Load, which reads the row style entries into a dictionary keyed by row type
 * plus style name, takes the header colour, reads the column definitions into ReportColumns and
 * builds header row 0. Select then runs the stored command through ExecToXPathIterator and, for
 * each result node, inserts a grid row and has each ReportColStyle create one cell. CreateCell
 * finds its look through GetStyle, so styles must be loaded before Select runs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.CodeDom.Compiler;

using AxPLActiveMapLib;

using SL2005;
using SL2005.ComponentModel.Converter;
using SL2005.ComponentModel.Validator;

using SG2005;
using SG2005.Cells;
using SG2005.Cells.Real;
using SG2005.BehaviorModels;
using SG2005.DataModels;
using SG2005.VisualModels;

using WF2005;

using XmlServer;
using XmlServer.Providers;

namespace SOLNOVO
{
	public class ReportGrid
	{
		Grid _grid;
		/// <summary>
		/// Created on first use by either Param overload; names that are missing or hold null read
		/// back as DBNull.Value.
		/// </summary>
		HybridDictionary _params;
		/// <summary>
		/// Key is row type joined to style name: a row of type "data" with a style named "num" is
		/// stored under "datanum".
		/// </summary>
		HybridDictionary _styles;
		XPathNavigator _navigator;
		ReportColumns _columns;
		/// <summary>
		/// Passed to ExecToXPathIterator as the path of the nodes that become grid rows.
		/// </summary>
		string _sourceXPath = "/*";
		string _headerStyleName = "header";
		string _dataStyle = "data";
		/// <summary>
		/// Attribute on each result node that picks the row style for the cells of that row.
		/// </summary>
		string _dbColStyle = "style";
		string _select;
		/// <summary>
		/// Zero leaves the grid's default row height in place.
		/// </summary>
		int _rowHeight;
		int _row;

		public ReportGrid(Grid grid, string fileName, string selectCommand)
		{
			_grid = grid;
			_navigator = Execution.Xml.Navigator(fileName);
			_select = selectCommand;
			_styles = new HybridDictionary();

			_columns = new ReportColumns(this);
			// Load must run here, because Select and CreateCell depend on the columns and styles
			// it fills.
			Load();
		}

		public string SelectCommand{
			set{ 
				_select = value;
				}
			}
	
		public int RowHeight{
			get{return _rowHeight;}
			set{ _rowHeight = value;}
			}

		public int Row{
			get {return _row;}
			set {_row = value;}
		}

		public void Param(string name, object parameter)
		{
			if(_params == null)
				_params = new HybridDictionary();
			if(!_params.Contains(name))
				_params.Add(name,parameter);
			else
				_params[name] = parameter;
		}

		public object Param(string name)
		{
			if(_params == null)
				_params = new HybridDictionary();
			if(_params[name] == null)
				return System.Convert.DBNull;
			else
				return _params[name];

		}

		public void Select(params object[] arguments)
		{
			// Earlier results are cut away, but header row 0 is kept.
			if(_grid.RowsCount > 1)
				_grid.Redim(1,_columns.Count);

			
			XPathNodeIterator nodes = Execution.Sql.ExecToXPathIterator(_select,_sourceXPath,arguments);
			int col;
			string colStyle;
			// Data rows start at 1, directly below the header row.
			int row= 1;
			while(nodes.MoveNext())
			{
				_grid.Rows.Insert(row);

				for(col = 0; col < _columns.Count; col ++)
				{
					string val;
					colStyle = nodes.Current.GetAttribute(_dbColStyle, "");
					// A node without a style attribute falls back to "data", which is then
					// combined with the column's own style to form the lookup key.
					if(colStyle == string.Empty)
						colStyle = _dataStyle;
					// A missing attribute gives an empty string, which a "double" column turns
					// into an empty cell.
					val = nodes.Current.GetAttribute(_columns.Column(col).ColumnName,"");
					_grid[row,col]= _columns.Column(col).CreateCell(val,colStyle);
					
						// The height is set inside the column loop, so it is applied once for
						// every column of the row.
						if(_rowHeight != 0)
							_grid.Rows[row].Height = _rowHeight;
					

				}
				row ++;
			}
		}

		public void Load()
		{
			// White unless a header row supplies a colour.
			int r = 255,g = 255, b = 255;
			XPathNodeIterator nodes = _navigator.Select("/report/row");
			XPathNodeIterator nodeStyle = null;
			string rowStyle = "";
			while(nodes.MoveNext())
			{
				rowStyle = nodes.Current.GetAttribute("type","");
				nodeStyle = nodes.Current.Select("style");
				// From a header row, only the first style element is used, as the header colour,
				// and the continue skips AddStyle, so header styles never reach the dictionary.
				if(rowStyle.Equals(_headerStyleName))
				{
					if(nodeStyle.MoveNext())
					{
						// Convert.ToInt32 throws on an empty or non-numeric attribute, and
						// Color.FromArgb throws on values outside 0 to 255.
						r = Convert.ToInt32(nodeStyle.Current.GetAttribute("r",""));
						g = Convert.ToInt32(nodeStyle.Current.GetAttribute("g",""));
						b = Convert.ToInt32(nodeStyle.Current.GetAttribute("b",""));
						continue;
					}
				}
				while(nodeStyle.MoveNext())
					AddStyle(rowStyle,nodeStyle);
			}

			XPathNodeIterator columns = _navigator.Select("/report/column");
			_columns.SetFromIterator(columns);
			// The column count must be set before header cells are assigned by column index.
			_grid.ColumnsCount = _columns.Count;

			_grid.Rows.Insert(0);
			new SG2005.BehaviorModels.ColumnHeader(false);
			FlatHeader visual = (FlatHeader)((VisualModelBase)FlatHeader.Default).Clone(false);
			FlatHeader visual2 = (FlatHeader)((VisualModelBase)FlatHeader.ColumnHeader).Clone(false);
			
			visual.BackColor = Color.FromArgb(r,g,b);
			visual2.BackColor = Color.FromArgb(r,g,b);
			
			// The corner cell gets a plain Header with the default look, and the other columns get
			// column headers showing their display names.
			_grid[0,0]= new Header();
			_grid[0,0].VisualModel = visual;

			_grid.Columns[0].Width = _columns.Column(0).Width;

			for(int i = 1; i < _columns.Count; i ++)
			{
				_grid[0,i]= new SG2005.Cells.Real.ColumnHeader(_columns.Column(i).DisplayName,visual2,null);
				_grid.Columns[i].Width = _columns.Column(i).Width;
			}

		}

		public IVisualModel GetStyle(string styleName)
		{
			return _styles[styleName] as IVisualModel;
		}
		/// <summary>
		/// A style named "header" starts from a copy of the row header look, and any other name
		/// starts from a new Common model.
		/// </summary>
		private void AddStyle(string rowStyle, XPathNodeIterator iterator)
		{
			IVisualModel style;
			
			string name = iterator.Current.GetAttribute("name","");
			if(name.Equals(this._headerStyleName))
				style = (SG2005.VisualModels.Common)((VisualModelBase)FlatHeader.RowHeader).Clone (false);
			else
				style = new SG2005.VisualModels.Common();

			int r = Convert.ToInt32(iterator.Current.GetAttribute("r",""));
			int g = Convert.ToInt32(iterator.Current.GetAttribute("g",""));
			int b = Convert.ToInt32(iterator.Current.GetAttribute("b",""));
			style.BackColor = Color.FromArgb(r,g,b);
			// Any other value, or a missing align attribute, gives left alignment.
			switch(iterator.Current.GetAttribute("align",""))
			{
				case "right":
					style.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleRight;
					break;
				case "center":
					style.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleCenter;
					break;
				default:
					style.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleLeft;
					break;
			}
			// HybridDictionary.Add throws on a duplicate key, so each row type and style name pair
			// may appear only once.
			_styles.Add(rowStyle+name,style);
		}

	}

	public class ReportColumns
	{
		ArrayList _columns;
		ReportGrid _rpg;
		bool _wordWrap;

		public ReportColumns(ReportGrid rpg)
		{
			_columns = new ArrayList();
			_rpg = rpg;
		}

		private void Add(ReportColStyle column)
		{
			column.WordWrap = _wordWrap;
			_columns.Add(column);
		}

		public void SetFromIterator(XPathNodeIterator iterator)
		{
			// Each column element becomes one ReportColStyle in document order, and missing
			// attributes arrive as empty strings.
			while(iterator.MoveNext())
				Add(new ReportColStyle(_rpg,iterator.Current.GetAttribute("source",""),iterator.Current.GetAttribute("header",""),iterator.Current.GetAttribute("type",""),iterator.Current.GetAttribute("width",""),iterator.Current.GetAttribute("style",""),iterator.Current.GetAttribute("format",""),
					iterator.Current.GetAttribute("minimum",""),iterator.Current.GetAttribute("maximum",""),iterator.Current.GetAttribute("edit","")));
		}


		public int Count
		{
			get {return _columns.Count;}
		}

		public ReportColStyle Column(int index)
		{
			return _columns[index] as ReportColStyle;
		}


	}

	public class ReportColStyle
	{
		ReportGrid _rpg;
		string source;
		string header;
		string type;
		int width;
		string style;
		string format;
		string minimum;
		string maximum;
		string edit;
		/// <summary>
		/// Editors are built on first use and shared by every cell of this column.
		/// </summary>
		EditorTextBox doubleEditor;
		EditorTextBox percentEditor;
		EditorTextBoxNumeric numberEditor;
		EditorTime timeEditor;
		bool wordWrap;

		public ReportColStyle(ReportGrid rpg, string source,string header, string type, string width, string style, string format, string minimum, string maximum, string edit)
		{
			this.source = source;
			this.header = header;
			this.type = type;
			// Throws if the width attribute is empty or not numeric.
			this.width = Convert.ToInt32(width);
			this.style = style;
			this.format = format;
			this.minimum = minimum;
			this.maximum = maximum;
			this.edit = edit;
			this._rpg = rpg;
		}

		public bool WordWrap
		{
			set{wordWrap = value;}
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
			get { return source;}
		}
		public int Width
		{
			get { return width;}
		}

		public ICell CreateCell(string columnValue, string rowStyle)
		{
			ICell control;


			// Any type other than "rowheader" or "double" becomes a plain string cell.
			switch(type)
			{
				case "rowheader":
					control = new SG2005.Cells.Real.RowHeader();
					// The key is row style plus column style: row style "data" and column style
					// "num" look up "datanum". GetStyle returns null when no such key exists.
					control.VisualModel = (Common)_rpg.GetStyle(rowStyle+style);
					control.Value = columnValue;
					break;
				case "double":
					if(columnValue == string.Empty)
						control = new Cell(null);
					else
						control = new Cell(double.Parse(columnValue,new System.Globalization.CultureInfo("en-US")));
					
					if(doubleEditor == null)
					{
						NumberTypeConverter conv = new NumberTypeConverter(typeof(double));
						conv.Format = format;
						doubleEditor = new EditorTextBox(typeof(double));
						doubleEditor.TypeConverter = conv;
						doubleEditor.EnableEdit = true;
						((ValidatorBase)doubleEditor).AllowNull = true;
						doubleEditor.EditableMode = EditableMode.ReadyMode |
								EditableMode.Focus |
								EditableMode.SuperCellMode;
					}
					control.DataModel = doubleEditor;
					// Because the editor is shared, this changes editing for every cell of the
					// column, and all of them carry the same edit value.
					if(edit.Equals("no"))
						control.DataModel.EnableEdit = false;
					control.VisualModel = _rpg.GetStyle(rowStyle+style);
					break;
                default:
					control = new Cell(columnValue,typeof(string));
					control.VisualModel = _rpg.GetStyle(rowStyle+style);
					// The visual model is the shared dictionary entry, so this sets word wrap for
					// every cell that uses the same style key.
					control.VisualModel.WordWrap = wordWrap;
					if(edit.Equals("no"))
						control.DataModel.EnableEdit = false;
					break;
			}
			return control;
		}
	}
}
