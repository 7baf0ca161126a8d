// Stand-in for SG2005.Cells and SG2005.Cells.Real of the outside grid library SG2005 (shaped like
// SourceGrid 2), which no package registry serves: the cells a grid holds (plain cells, headers,
// check boxes, links and buttons), with the members the program uses (DataGridWrapper,
// ColumnStyle, PropertyStyle, ReportGrid, Jizdy, Prikaz, SeznamAuta).
using System;
using System.Collections.Generic;
using SG2005.BehaviorModels;
using SG2005.DataModels;
using SG2005.VisualModels;

namespace SG2005.Cells
{
	public interface ICellVirtual
	{
		IVisualModel VisualModel { get; set; }

		/// <summary>
		/// The editor and validator of the value; null makes the cell read-only.
		/// </summary>
		IDataModel DataModel { get; set; }

		List<BehaviorModelGroup> Behaviors { get; }

		object GetValue(Position position);

		void SetValue(Position position, object value);
	}

	public interface ICell : ICellVirtual
	{
		object Value { get; set; }

		object Tag { get; set; }

		int RowSpan { get; set; }

		int ColumnSpan { get; set; }

		/// <summary>
		/// The row of the cell in its grid; -1 when it is in none.
		/// </summary>
		int Row { get; }

		/// <summary>
		/// Gives the cell the focus of its grid, as a click would.
		/// </summary>
		void Focus();
	}
}

namespace SG2005.Cells.Real
{
	/// <summary>
	/// A cell holding a value. Setting Value or SetValue from code only repaints; the behaviours
	/// hear of changes the user makes (see BehaviorModelGroup). The text shown comes from the data
	/// model when there is one, otherwise from the value itself.
	/// </summary>
	public class Cell : ICell
	{
		private object _value;
		private object _tag;
		private IVisualModel _visualModel;
		private IDataModel _dataModel;
		private List<BehaviorModelGroup> _behaviors = new List<BehaviorModelGroup>();
		private int _rowSpan = 1;
		private int _columnSpan = 1;
		private Grid _grid;
		private int _row = -1;
		private int _column = -1;

		/// <summary>
		/// A read-only cell; give it a DataModel to make it editable.
		/// </summary>
		public Cell(object value)
		{
			_value = value;
			_visualModel = Common.DefaultCell;
		}

		/// <summary>
		/// An editable cell with a text box editor of its own for the value type.
		/// </summary>
		public Cell(object value, Type valueType) : this(value)
		{
			_dataModel = new EditorTextBox(valueType);
		}

		public Cell(object value, IDataModel dataModel) : this(value)
		{
			_dataModel = dataModel;
		}

		public object Value
		{
			get { return _value; }
			set
			{
				_value = value;
				Repaint();
			}
		}

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public IVisualModel VisualModel
		{
			get { return _visualModel; }
			set
			{
				_visualModel = value;
				Repaint();
			}
		}

		public IDataModel DataModel
		{
			get { return _dataModel; }
			set
			{
				_dataModel = value;
				Repaint();
			}
		}

		public List<BehaviorModelGroup> Behaviors
		{
			get { return _behaviors; }
		}

		public int RowSpan
		{
			get { return _rowSpan; }
			set
			{
				_rowSpan = Math.Max(1, value);
				if (_grid != null)
				{
					_grid.CellsChanged();
				}
			}
		}

		public int ColumnSpan
		{
			get { return _columnSpan; }
			set
			{
				_columnSpan = Math.Max(1, value);
				if (_grid != null)
				{
					_grid.CellsChanged();
				}
			}
		}

		public int Row
		{
			get { return _row; }
		}

		public Grid Grid
		{
			get { return _grid; }
		}

		/// <summary>
		/// The text painted in the cell.
		/// </summary>
		public virtual string DisplayText
		{
			get
			{
				if (_dataModel != null)
				{
					return _dataModel.ValueToDisplayString(_value);
				}
				if (_value == null || _value is DBNull)
				{
					return string.Empty;
				}
				return Convert.ToString(_value, System.Globalization.CultureInfo.CurrentCulture);
			}
		}

		public object GetValue(Position position)
		{
			return Value;
		}

		public void SetValue(Position position, object value)
		{
			Value = value;
		}

		public void Focus()
		{
			if (_grid != null)
			{
				_grid.SetFocusCell(this);
			}
		}

		public override string ToString()
		{
			return DisplayText;
		}

		internal int Column
		{
			get { return _column; }
		}

		internal Position Position
		{
			get { return new Position(_row, _column); }
		}

		/// <summary>
		/// Whether the cell can take the focus (headers cannot).
		/// </summary>
		internal virtual bool CanFocus
		{
			get { return true; }
		}

		internal void Attach(Grid grid, int row, int column)
		{
			_grid = grid;
			_row = row;
			_column = column;
		}

		internal void Detach()
		{
			_grid = null;
			_row = -1;
			_column = -1;
		}

		internal void MoveTo(int row, int column)
		{
			_row = row;
			_column = column;
		}

		/// <summary>
		/// What the cell itself does on a click, before the behaviours hear of it.
		/// </summary>
		internal virtual void OnCellClick(PositionEventArgs e)
		{
		}

		private void Repaint()
		{
			if (_grid != null)
			{
				_grid.Invalidate();
			}
		}
	}

	/// <summary>
	/// The corner header cell.
	/// </summary>
	public class Header : Cell
	{
		public Header() : base(null)
		{
			VisualModel = FlatHeader.Default;
		}

		internal override bool CanFocus
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A column caption; without a visual model it takes FlatHeader.ColumnHeader.
	/// </summary>
	public class ColumnHeader : Cell
	{
		public ColumnHeader(object caption, IVisualModel visualModel, BehaviorModels.ColumnHeader behavior) : base(caption)
		{
			VisualModel = visualModel != null ? visualModel : FlatHeader.ColumnHeader;
			if (behavior != null)
			{
				Behaviors.Add(behavior);
			}
		}

		internal override bool CanFocus
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A row caption; DisplayText may be overridden to compute the caption when painted.
	/// </summary>
	public class RowHeader : Cell
	{
		public RowHeader() : this(null)
		{
		}

		public RowHeader(object value) : base(value)
		{
			VisualModel = FlatHeader.RowHeader;
		}

		internal override bool CanFocus
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A bool shown as a check box; a click (or Space) toggles it when its DataModel allows
	/// editing, and the behaviours hear OnValueChanged, with no edit start or end.
	/// </summary>
	public class CheckBox : Cell
	{
		public CheckBox(bool value) : base(value)
		{
			VisualModel = VisualModels.CheckBox.DefaultCheckBox;
			DataModel = new CheckBoxModel();
		}

		public override string DisplayText
		{
			get { return string.Empty; }
		}

		internal override void OnCellClick(PositionEventArgs e)
		{
			if (Grid != null)
			{
				Grid.ToggleCheckBox(this);
			}
		}
	}

	/// <summary>
	/// A text (or image) that acts on a click: the handler given is called.
	/// </summary>
	public class Link : Cell
	{
		private PositionEventHandler _click;

		public Link(object value) : base(value)
		{
			VisualModel = Common.DefaultLink;
		}

		public Link(string value, PositionEventHandler click) : this(value)
		{
			_click = click;
		}

		internal override void OnCellClick(PositionEventArgs e)
		{
			if (_click != null)
			{
				_click(this, e);
			}
		}
	}

	/// <summary>
	/// A push button with a caption; the handler given is called on a click.
	/// </summary>
	public class Button : Cell
	{
		private PositionEventHandler _click;

		public Button(string caption, PositionEventHandler click) : base(caption)
		{
			VisualModel = ButtonModel.DefaultButton;
			_click = click;
		}

		internal override void OnCellClick(PositionEventArgs e)
		{
			if (_click != null)
			{
				_click(this, e);
			}
		}
	}
}
