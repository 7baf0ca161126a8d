using System;
using System.Collections.Specialized;
using System.Xml.XPath;
using SG2005;

namespace SOLNOVO
{
	/// <summary>
	/// Wraps a grid whose column layout is read from XML metadata. Row 0 is the fixed header and
	/// data rows start at row 1. Column 0 holds the record key in its cell Tag.
	/// </summary>
	public class DataGridWrapper
	{
		// Data grid
		private Grid _grid;

		// Parameter list
		private HybridDictionary _params;
		
		// Xml metadata
		private XPathNavigator _navigator;
		// Columns
		private GridColumns _columns;
		// Data Source XPath
		private string _sourceXPath = "/*";
		// Select Command
		private string _select;
		// Update Command
		private string _update;
		// Insert Command
		private string _insert;
		// Delete Command
		private string _delete;
		// Check for foreign key constraint error
		private bool _checkDelete;

		// Params for insert command
		private object[] _insertParams;

		// Possibility to enter new row
		private bool _insertEnabled = true;

		// Possibility to delete row
		private bool _deleteEnabled = true;

		/// <summary>
		/// Turned on again by the UpdateCommand setter, so a read-only wrapper can become updatable
		/// later.
		/// </summary>
		private	bool			_updateEnabled = true;

		private bool			_wordWrap;
		private int				_rowHeight;

		/// <summary>
		/// Only stored and returned here; nothing in this class reads it.
		/// </summary>
		private int				_row;

		#region Event
		public delegate void OnFocusEventHandler(object sender, EventArgs e);
		public event OnFocusEventHandler OnFocus;
		public delegate void OnEditEndEventHandler(object sender, PropertyEventArgs e);
		public event OnEditEndEventHandler OnEditEnd;
		public delegate void OnLinkHandler(object sender, PositionEventArgs e);
		public event OnLinkHandler OnLink;
		public delegate void OnButtonHandler(object sender, PositionEventArgs e);
		public event OnButtonHandler OnButton;
		#endregion

		/// <summary>
		///		Initialization of data grid wrapper
		/// </summary>
		public DataGridWrapper(Grid grid, string fileName,
			string selectCommand, string updateCommand, string insertCommand, string deleteCommand )
		{
			_grid = grid;
			// Metadata is only loaded from the navigator in Load, which the fourth constructor
			// never calls.
			_navigator = Execution.Xml.Navigator( fileName );

			_select = selectCommand;
			_update = updateCommand;
			_insert = insertCommand;
			_delete = deleteCommand;

			// The add-new flag is read once here, so changing InsertEnabled later does not change
			// column behavior.
			_columns = new GridColumns( this, _insertEnabled, false );
			Load();
		}

		/// <summary>
		///		Initialiation of data grid wrapper without insert and delete
		/// </summary>
		public DataGridWrapper(Grid grid, string fileName,
			string selectCommand, string updateCommand )
		{
			_grid = grid;
			_navigator = Execution.Xml.Navigator( fileName );

			_select = selectCommand;
			_update = updateCommand;

			_insertEnabled = false;
			_deleteEnabled = false;

			_columns = new GridColumns( this, _insertEnabled, false );
			Load();
		}

		/// <summary>
		///		Initialiation of data grid wrapper without update, insert and delete
		/// </summary>
		public DataGridWrapper(Grid grid, string fileName,
			string selectCommand, bool wordWrap  )
		{
			_grid = grid;
			_navigator = Execution.Xml.Navigator( fileName );

			_select = selectCommand;

			_updateEnabled = false;
			_insertEnabled = false;
			_deleteEnabled = false;

			_wordWrap = wordWrap;
			_columns = new GridColumns( this, _insertEnabled, wordWrap );
			Load();
		}

		/// <summary>
		///		Initialiation of data grid wrapper without data source, insert and delete
		/// </summary>
		public DataGridWrapper(Grid grid, string fileName, bool wordWrap, bool addNewRow )
		{
			_grid = grid;
			_navigator = Execution.Xml.Navigator( fileName );

			_insertEnabled = false;
			_deleteEnabled = false;

			_wordWrap = wordWrap;

			// Load is not called, so the caller must call it before filling the grid, or there
			// will be no header row or columns.
			_columns = new GridColumns( this, addNewRow, wordWrap );
		}

		/// <summary>
		///		Check delete
		/// </summary>
		public bool CheckDelete
		{
			set
			{
				_checkDelete = value;
			}
		}

		/// <summary>
		///		Set Select command
		/// </summary>
		public string SelectCommand
		{
			set
			{
				_select = value;
			}
		}

		/// <summary>
		///		Row height
		/// </summary>
		public int RowHeight
		{
			get
			{
				return _rowHeight;
			}
			set
			{
				_rowHeight = value;
			}
		}

		/// <summary>
		///		Edited row
		/// </summary>
		public int Row
		{
			get
			{
				return _row;
			}
			set
			{
				_row = value;
			}
		}

		/// <summary>
		///		Set update command
		/// </summary>
		public string UpdateCommand
		{
			set
			{
				_update = value;
				// Setting a command also enables the operation, overriding the flags cleared by
				// the shorter constructors.
				_updateEnabled = true;
			}
		}

		/// <summary>
		///		Set insert command
		/// </summary>
		public string InsertCommand
		{
			set
			{
				_insert = value;
				_insertEnabled = true;
			}
		}

		/// <summary>
		///		Is insert enabled
		/// </summary>
		public bool InsertEnabled
		{
			get
			{
				return _insertEnabled;
			}
			set
			{
				_insertEnabled = value;
			}
		}

		/// <summary>
		///		Is update enabled
		/// </summary>
		public bool UpdateEnabled
		{
			get
			{
				return _updateEnabled;
			}
			set
			{
				_updateEnabled = value;
			}
		}

		/// <summary>
		///		Set delete command
		/// </summary>
		public string DeleteCommand
		{
			set
			{
				_delete = value;
				_deleteEnabled = true;
			}
		}

		/// <summary>
		///		Store parameter
		/// </summary>
		public void Param( string name, object parameter )
		{
			if (_params == null) 
			{
				_params = new HybridDictionary();
			}
			if (!_params.Contains( name )) 
			{
				_params.Add( name, parameter );
			}
			else
			{
				// A repeated name replaces the earlier value instead of throwing.
				_params[name] = parameter;
			}
		}

		/// <summary>
		///		Get parameter
		/// </summary>
		public object Param( string name )
		{
			if (_params == null) 
			{
				_params = new HybridDictionary();
			}
			// Names that are missing or stored as null come back as DBNull.Value, ready to pass as
			// database parameters.
			if (_params[name] == null) return DBNull.Value;
			return _params[name];
		}

		/// <summary>
		///		Fill grid data
		/// </summary>
		public void Fill( params object[] arguments )
		{
			Select( arguments );
		}

		public void FocusEntering()
		{
			if (OnFocus != null) 
			{
				OnFocus( this, new EventArgs() );
			}
		}

		public void ButtonClick( PositionEventArgs e )
		{
			if (OnButton != null) 
			{
				OnButton( this, e );
			}
		}

		public void LinkClick( PositionEventArgs e )
		{
			if (OnLink != null)
			{
				OnLink( this, e );
			}
		}

		public void Clear()
		{
			if (_grid.RowsCount > 1) 
			{
				// Shrinking to one row keeps the header and drops every data row.
				_grid.Redim(1, _columns.Count);
			}
		}

		/// <summary>
		///		Fill grid data
		/// </summary>
		public void Select( params object[] arguments )
		{

			if (_grid.RowsCount > 1) 
			{
				_grid.Redim(1, _columns.Count);
			}

			// Each node the select returns becomes one grid row; its attributes are matched to
			// columns by ColumnName.
			XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator( _select, _sourceXPath, arguments );
			
			// RowIndex
			int iCol;
			int iRow = 1;
			while (iterator.MoveNext()) 
			{
				_grid.Rows.Insert(iRow);
				for (iCol = 0; iCol<_columns.Count; iCol++) 
				{
					string value = iterator.Current.GetAttribute( _columns.Column( iCol ).ColumnName, "" );
					_grid[iRow, iCol] = _columns.Column( iCol ).CreateCell(value, _insertEnabled);
					// Set row height
					if (_rowHeight!=0) 
					{
						_grid.Rows[iRow].Height = _rowHeight;
					}
				}
				iRow++;
			}
			// With insert enabled, an empty row with no key stays after the data as the entry row
			// for new records.
			if (_insertEnabled)
			{
				_grid.Rows.Insert(iRow);
				NewRow( iRow );
			}
		}

		/// <summary>
		///		Fill grid data
		/// </summary>
		public void SelectXml( System.Xml.XmlNode node )
		{

			if (_grid.RowsCount > 1) 
			{
				_grid.Redim(1, _columns.Count);
			}

			// RowIndex
			int iCol;
			int iRow = 1;
			// Unlike Select, no entry row is appended here.
			foreach (System.Xml.XmlElement element in node)
			{

				_grid.Rows.Insert(iRow);
				for (iCol = 0; iCol<_columns.Count; iCol++) 
				{
					string value = element.GetAttribute( _columns.Column( iCol ).ColumnName, "" );
					_grid[iRow, iCol] = _columns.Column( iCol ).CreateCell(value, _insertEnabled);
					// Set row height
					if (_rowHeight!=0) 
					{
						_grid.Rows[iRow].Height = _rowHeight;
					}
				}
				iRow++;
			}
		}

		/// <summary>
		///		Set insert parameters
		/// </summary>
		public void InsertParams( params object[] arguments )
		{
			_insertParams = arguments;
		}

		/// <summary>
		///		Get insert param count
		/// </summary>
		public int InsertParamCount
		{
			get
			{
				if (_insertParams==null) return 0;
				return _insertParams.Length;
			}
		}

		/// <summary>
		///		Add new row
		/// </summary>
		public void AddNewRow()
		{
			// Appends after the last existing row, including any entry row already there.
			int iRow = _grid.RowsCount;
			_grid.Rows.Insert(iRow);
			NewRow( iRow );
		}

		/// <summary>
		///		Load grid metadata
		/// </summary>
		public void Load()
		{

			XPathNodeIterator iterator = _navigator.Select( "/grid/column" );
			_columns.SetFromIterator( iterator );


			_grid.Selection.Border = new RectangleBorder(new Border(System.Drawing.Color.DarkRed, 2));
			_grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			_grid.ColumnsCount = _columns.Count;
			// Row 0 is inserted here, so Load must run once on an empty grid, before any Select.
			_grid.Rows.Insert(0);

			SG2005.BehaviorModels.ColumnHeader columnHeader = new SG2005.BehaviorModels.ColumnHeader(false);
			SG2005.VisualModels.FlatHeader headerVisual = (SG2005.VisualModels.FlatHeader)SG2005.VisualModels.FlatHeader.Default.Clone(false);
			((SG2005.VisualModels.VisualModelBase)headerVisual).BackColor = System.Drawing.Color.FromArgb(248, 231, 231);

            SG2005.VisualModels.FlatHeader columnVisual = (SG2005.VisualModels.FlatHeader)SG2005.VisualModels.FlatHeader.ColumnHeader.Clone(false);
			((SG2005.VisualModels.VisualModelBase)columnVisual).BackColor = System.Drawing.Color.FromArgb(248, 231, 231);

			_grid[0,0] = new SG2005.Cells.Real.Header();
			_grid[0,0].VisualModel = headerVisual;
			// Column 0 gets a plain header cell with no caption, because it carries the key.
			_grid.Columns[0].Width = _columns.Column(0).Width;
			for (int iCol=1; iCol<_columns.Count; iCol++) 
			{
				_grid[0, iCol] = new SG2005.Cells.Real.ColumnHeader( _columns.Column(iCol).DisplayName, columnVisual, null );
				_grid.Columns[iCol].Width = _columns.Column(iCol).Width;
			}
			// Keeps the header row in place while the rows scroll.
			_grid.FixedRows = 1;
		}

		/// <summary>
		///		Create new cells in row
		/// </summary>
		public void NewRow( int row )
		{
			
			// Create new row
			for (int iCol = 0; iCol<_columns.Count; iCol++) 
			{
				_grid[row, iCol] = _columns.Column( iCol ).CreateCell("", _insertEnabled);
			}
			// Set row height
			if (_rowHeight!=0) 
			{
				_grid.Rows[row].Height = _rowHeight;
			}
		}

		/// <summary>
		///		Store row in database
		/// </summary>
		public void SaveRow( int row )
		{
			// A non-empty key Tag means the row already exists in the database, so it is updated;
			// otherwise it is inserted.
			if (_grid[row, 0].Tag!=null && _grid[row, 0].Tag.ToString()!=string.Empty) 
			{
				if (_updateEnabled)
				{
					int nCount = _columns.Count;
					if (_deleteEnabled) 
					{
						// When delete is enabled the last column is left out of the update
						// parameters. Example: 5 columns give key plus columns 1 to 3.
						nCount--;
					}
					object[] p1 = new object[nCount];
					p1[0] = _grid[row, 0].Tag;
					// Parameters
					for (int iCol = 1; iCol<nCount; iCol++) 
					{
						if (_grid[row, iCol].Value!=null) 
						{
							if (_columns.Column( iCol ).Type.Equals("date")) 
							{
								DateTime dt = Convert.ToDateTime(_grid[row, iCol].Value);
								// Dates before 1990 are cleared in the cell itself and sent as
								// null.
								if (dt.Year<1990) 
								{
									_grid[row, iCol].Value = null;
								}
							}
						}
						p1[iCol] = _grid[row, iCol].Value;
					}
					Execution.Sql.Execute( _update, p1 );
				}
			}
			else // New row
			{
				if (_insertEnabled) 
				{
					object[] p2 = GetRowValues(row);
					
					System.Data.SqlClient.SqlDataReader reader = Execution.Sql.ExecToRow( _insert, p2 );
					if (reader.Read()) 
					{
						// The insert command must return a row with a field named like column 0;
						// its value becomes the new key.
						_grid[row, 0].Tag = reader[_columns.Column( 0 ).ColumnName];
					}
					reader.Close();
				}
			}
			// Event of row edit end
			string value = (_grid[row, 0].Tag==null)?string.Empty:_grid[row, 0].Tag.ToString();
			if( OnEditEnd!=null) 
			{
				OnEditEnd( this, new PropertyEventArgs(value));
			}
		}

		public int InsertToStore( int row )
		{
			int retVal = 0;
			object[] p2 = GetRowValues(row);
					
			System.Data.SqlClient.SqlDataReader reader = Execution.Sql.ExecToRow( _insert, p2 );
			if (reader.Read()) 
			{
				// Only a nonzero key is written back, so a returned 0 leaves the row unsaved.
				retVal = Convert.ToInt32(reader[_columns.Column( 0 ).ColumnName]);
			}
			reader.Close();
			if (retVal!=0) _grid[row, 0].Tag = retVal;
			return retVal;
		}

		/// <summary>
		/// Returns the insert parameters first, followed by columns 1 to Count-2. Key column 0 and
		/// the last column are left out. Example: 2 parameters and 6 columns give 2+4=6 values.
		/// </summary>
		private object[] GetRowValues(int row)
		{
			/// object with params
			object[] retValue = new object[(_columns.Count - 2) + InsertParamCount];

			// Parameters
			int iRetVal = 0;
			// for params
			for ( ; iRetVal<InsertParamCount; iRetVal++) 
			{
				retValue[iRetVal] = _insertParams[iRetVal];

			}
			// for columns
			int iCol = 1;
			while (iRetVal<(InsertParamCount + _columns.Count - 2)) 
			{
				if (_grid[row, iCol].Value!=null) 
				{
					if (_columns.Column( iCol ).Type.Equals("date")) 
					{
						DateTime dt = Convert.ToDateTime(_grid[row, iCol].Value);
						if (dt.Year<1990) 
						{
							_grid[row, iCol].Value = null;
						}
					}
				}
				retValue[iRetVal] = _grid[row, iCol].Value;
				iRetVal++;
				iCol++;
			}
			return retValue;
		}
		/// <summary>
		///		Remove row from database
		/// </summary>
		public bool DeleteRow( int row )
		{
			if (!_deleteEnabled) return false;
			// If row does not have tag means hasn't been save into database yet
			if (_grid[row, 0].Tag==null) return false;

			if (!_checkDelete) 
			{
				// Execute command to delete
				Execution.Sql.Execute(_delete, _grid[row, 0].Tag );
				return true;
			}
			else
			{
				// Execute command to delete and get return message
				string message = Execution.Sql.ExecToValue(_delete, _grid[row, 0].Tag).ToString();
				// With CheckDelete set, the delete command returns a message. An empty message
				// means success; any other text is shown to the user and the row is kept.
				if (message.Length == 0) 
				{
					return true;
				}
				else 
				{
					System.Windows.Forms.MessageBox.Show (message, "Chyba při mazání záznamu");
				}
			}
			return false;
		}
		
	}
}
