/*
 * Turns grid column metadata into an ordered list of ColumnStyle objects that the owning wrapper
 * reads back by index and Count. For each metadata node it creates a column with the shared
 * word-wrap setting. For a combo column it runs the child select command through Execution.Sql,
 * filling named parameters from the wrapper's Param store, and passes the resulting value and
 * display arrays to that column. Column order follows the metadata node order, and the wrapper
 * uses it as the grid column order.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// Summary description for GridColumns.
	/// </summary>
	public class GridColumns
	{
		private ArrayList _columns;
		private DataGridWrapper _wrapper;
		private bool _addNew;
		private bool _wordWrap;
		public GridColumns(DataGridWrapper wrapper, bool addNew, bool wordWrap)
		{
			_columns = new ArrayList();
			_wrapper = wrapper;
			_addNew = addNew;
			_wordWrap = wordWrap;
		}
		private void Add(ColumnStyle column)
		{
			column.WordWrap = _wordWrap;
			_columns.Add(column);
		}
		/// <summary>
		///		Metadata from XPath data structure
		/// </summary>
		public void SetFromIterator( XPathNodeIterator iterator )
		{
			while (iterator.MoveNext()) 
			{
				Add( new ColumnStyle( _wrapper, 
					iterator.Current.GetAttribute("source", ""),
					iterator.Current.GetAttribute("header", ""),
					iterator.Current.GetAttribute("type", ""),
					iterator.Current.GetAttribute("width", ""),
					iterator.Current.GetAttribute("align", ""),
					iterator.Current.GetAttribute("format", ""),
					iterator.Current.GetAttribute("minimum", ""),
					iterator.Current.GetAttribute("maximum", ""),
					iterator.Current.GetAttribute("edit", "") ) );
				// Count equals 2 only right after the second column is added, so this marks column
				// 1 once, and only when adding new rows was requested.
				if((Count==2) && _addNew) 
				{
					Column(1).AddNewBehavior = true;
				}
				// Get Combo data
				if (iterator.Current.GetAttribute("type", "").Equals("combo")) 
				{
					string sValueColumn = iterator.Current.GetAttribute("value-column", "");
					string sDisplayColumn = iterator.Current.GetAttribute("display-column", "");

					XPathNodeIterator param = iterator.Current.Select( "command[@type='select']" );
					if (param.MoveNext()) 
					{
					XPathNodeIterator data = SelectData( param );

													// Slot 0 is reserved for an empty entry with value
													// 0, so a query that returns 3 rows gives arrays of
													// length 4.
													int[] intValueMap = new int[data.Count + 1];
													string[] strDisplayMap = new string[data.Count + 1];
											

													intValueMap[0] = 0;
													strDisplayMap[0] = "";
													int index = 1;
													while (data.MoveNext()) 
													{
														// A missing or non-numeric value attribute makes
														// Convert.ToInt32 throw, which aborts loading the
														// metadata.
														intValueMap[index] = Convert.ToInt32(data.Current.GetAttribute(sValueColumn, ""));
														strDisplayMap[index] = data.Current.GetAttribute(sDisplayColumn, "").ToString();
														index++;
													}

													// Count-1 is the combo column that was just added
													// above.
													Column(Count-1).ComboMapping(
														intValueMap, 
														strDisplayMap );
					}
					else throw new ApplicationException( "Chybí select command ve skupině." );
				}
			}
		}
		/// <summary>
		///		Number of columns
		/// </summary>
		public int Count
		{
			get
			{
				return _columns.Count;
			}
		}
		/// <summary>
		///		Get column informaiton by index
		/// </summary>
		public ColumnStyle Column( int index )
		{
			return _columns[index] as ColumnStyle;
		}
		/// <summary>
		///		Get Data from metadata
		/// </summary>
		private XPathNodeIterator SelectData( XPathNodeIterator iterator )
		{
			string procedure = iterator.Current.GetAttribute("name", "");
			string select = iterator.Current.GetAttribute("xpath", "");
			// With child nodes, parameters are built from the param elements; otherwise the
			// procedure runs with an empty argument array.
			if (iterator.Current.HasChildren) 
			{
				object[] parameters = ParameterList( iterator.Current.Select("param") );
				return Execution.Sql.ExecToXPathIterator( procedure, select, parameters );
			}
			return Execution.Sql.ExecToXPathIterator( procedure, select, new object[] {} ); 
		}
		/// <summary>
		///		Get parameters from metadata
		/// </summary>
		private object[] ParameterList( XPathNodeIterator param )
		{
			object[] retValue = new object[param.Count];
			int i = 0;
			while (param.MoveNext()) 
			{
				// Values are read when this runs, and unset names come back as DBNull.Value, so
				// parameters stored on the wrapper later are not seen unless loading is repeated.
				retValue[i] = _wrapper.Param( param.Current.GetAttribute("name", "") );
				i++;
			}
			return retValue;
		}
	}
}
