// Stand-in for SG2005.Grid of the outside grid library SG2005 (shaped like SourceGrid 2), which no
// package registry serves: the grid control itself, written from the program's callers
// (DataGridWrapper, PropertyGrid, ReportGrid, ColumnStyle, Jizdy, Prikaz, the designer code of the
// forms). It paints its cells, scrolls, moves the focus by mouse and keys, edits the focused cell
// in place with the cell's editor and tells the cell's behaviours what happened.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SG2005.BehaviorModels;
using SG2005.Cells;
using SG2005.Cells.Real;
using SG2005.DataModels;
using SG2005.VisualModels;
using ContentAlignment = SL2005.Drawing.ContentAlignment;

namespace SG2005
{
	/// <summary>
	/// A grid of cells in rows and columns. The first FixedRows rows (headers) stay in place while
	/// the others scroll. A cell may span several rows and columns (RowSpan, ColumnSpan); the
	/// positions it covers belong to it. The indexer gives the cell placed at exactly that position.
	/// </summary>
	public class Grid : Panel
	{
		private const int DefaultRowHeight = 20;
		private const int DefaultColumnWidth = 50;

		private List<RowInfo> _rows = new List<RowInfo>();
		private List<ColumnInfo> _columns = new List<ColumnInfo>();
		private RowInfoCollection _rowCollection;
		private ColumnInfoCollection _columnCollection;
		private int _fixedRows;
		private GridSelection _selection;
		private Cell _focus;
		private GridSpecialKeys _specialKeys = GridSpecialKeys.Default;
		private ContextMenuStyle _contextMenuStyle = ContextMenuStyle.None;
		private int _autoSizeMinHeight;
		private int _autoSizeMinWidth;
		private bool _autoStretchColumnsToFitWidth;
		private bool _autoStretchRowsToFitHeight;
		private bool _customSort;
		private bool _gridToolTipActive;

		private VScrollBar _vScroll;
		private HScrollBar _hScroll;
		private int _scrollX;
		private int _scrollY;
		private bool _updatingScroll;
		private int[] _rowTops;
		private int[] _columnLefts;
		private bool _layoutDirty = true;
		private Cell[,] _owners;
		private bool _ownersDirty = true;

		private Cell _editCell;
		private EditorBase _editModel;
		private Control _editControl;
		private object _valueBeforeEdit;
		private bool _endingEdit;
		private Cell _mouseDownCell;

		public Grid()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			TabStop = true;
			BackColor = SystemColors.Window;
			_rowCollection = new RowInfoCollection(this);
			_columnCollection = new ColumnInfoCollection(this);
			_selection = new GridSelection(this);
			_vScroll = new VScrollBar();
			_vScroll.TabStop = false;
			_vScroll.Visible = false;
			_vScroll.ValueChanged += new EventHandler(OnScrollValueChanged);
			_hScroll = new HScrollBar();
			_hScroll.TabStop = false;
			_hScroll.Visible = false;
			_hScroll.ValueChanged += new EventHandler(OnScrollValueChanged);
			Controls.Add(_vScroll);
			Controls.Add(_hScroll);
		}

		#region Properties

		public RowInfoCollection Rows
		{
			get { return _rowCollection; }
		}

		public ColumnInfoCollection Columns
		{
			get { return _columnCollection; }
		}

		public int RowsCount
		{
			get { return _rows.Count; }
		}

		public int ColumnsCount
		{
			get { return _columns.Count; }
			set { SetColumnsCount(value); }
		}

		/// <summary>
		/// How many rows at the top (the headers) stay in place while the rest scrolls.
		/// </summary>
		public int FixedRows
		{
			get { return _fixedRows; }
			set
			{
				_fixedRows = Math.Max(0, value);
				LayoutChanged();
			}
		}

		public ICell this[int row, int column]
		{
			get { return _rows[row].Cells[column]; }
			set { SetCell(row, column, (Cell)value); }
		}

		public GridSelection Selection
		{
			get { return _selection; }
		}

		/// <summary>
		/// The cell with the focus; null when there is none.
		/// </summary>
		public ICell FocusCell
		{
			get { return _focus; }
		}

		public GridSpecialKeys SpecialKeys
		{
			get { return _specialKeys; }
			set { _specialKeys = value; }
		}

		/// <summary>
		/// Only stored in this stub, which never shows a context menu. SourceGrid 2 builds the
		/// grid's right-click menu from these flags.
		/// </summary>
		public ContextMenuStyle ContextMenuStyle
		{
			get { return _contextMenuStyle; }
			set { _contextMenuStyle = value; }
		}

		/// <summary>
		/// These minimum sizes and the two stretch flags below are only stored here, because this
		/// stub never autosizes or stretches rows or columns. SourceGrid 2 applies them when it
		/// sizes them.
		/// </summary>
		public int AutoSizeMinHeight
		{
			get { return _autoSizeMinHeight; }
			set { _autoSizeMinHeight = value; }
		}

		public int AutoSizeMinWidth
		{
			get { return _autoSizeMinWidth; }
			set { _autoSizeMinWidth = value; }
		}

		public bool AutoStretchColumnsToFitWidth
		{
			get { return _autoStretchColumnsToFitWidth; }
			set { _autoStretchColumnsToFitWidth = value; }
		}

		public bool AutoStretchRowsToFitHeight
		{
			get { return _autoStretchRowsToFitHeight; }
			set { _autoStretchRowsToFitHeight = value; }
		}

		/// <summary>
		/// Only stored here, because this stub has no header sorting at all. In SourceGrid 2,
		/// setting it stops the grid from sorting itself and leaves sorting to the program.
		/// </summary>
		public bool CustomSort
		{
			get { return _customSort; }
			set { _customSort = value; }
		}

		/// <summary>
		/// Only stored here, so this stub never shows cell tooltips. In SourceGrid 2, the flag
		/// turns on the grid's tooltip.
		/// </summary>
		public bool GridToolTipActive
		{
			get { return _gridToolTipActive; }
			set { _gridToolTipActive = value; }
		}

		#endregion

		#region Structure

		/// <summary>
		/// Sets the number of rows and columns, keeping the cells that still fit. Rows are added or
		/// removed at the end.
		/// </summary>
		public void Redim(int rows, int columns)
		{
			SetColumnsCount(columns);
			while (_rows.Count > Math.Max(0, rows))
			{
				RemoveRowCells(_rows.Count - 1);
				_rows.RemoveAt(_rows.Count - 1);
			}
			while (_rows.Count < rows)
			{
				_rows.Add(new RowInfo(this, _columns.Count, DefaultRowHeight));
			}
			CellsChanged();
			LayoutChanged();
		}

		/// <summary>
		/// Puts the focus on the cell, raising OnFocusEntering as a click would.
		/// </summary>
		public void SetFocusCell(ICell cell)
		{
			ChangeFocus(cell as Cell, true);
		}

		internal void InsertRow(int index)
		{
			_rows.Insert(index, new RowInfo(this, _columns.Count, DefaultRowHeight));
			Renumber(index + 1);
			CellsChanged();
			LayoutChanged();
		}

		internal void RemoveRow(int index)
		{
			RemoveRowCells(index);
			_rows.RemoveAt(index);
			Renumber(index);
			CellsChanged();
			LayoutChanged();
		}

		internal ColumnInfo ColumnAt(int index)
		{
			return _columns[index];
		}

		internal RowInfo RowAt(int index)
		{
			return _rows[index];
		}

		private void RemoveRowCells(int index)
		{
			foreach (Cell cell in _rows[index].Cells)
			{
				DetachCell(cell);
			}
		}

		private void SetColumnsCount(int count)
		{
			count = Math.Max(0, count);
			foreach (RowInfo row in _rows)
			{
				Cell[] cells = row.Cells;
				for (int c = count; c < cells.Length; c++)
				{
					DetachCell(cells[c]);
				}
				Array.Resize(ref cells, count);
				row.Cells = cells;
			}
			while (_columns.Count > count)
			{
				_columns.RemoveAt(_columns.Count - 1);
			}
			while (_columns.Count < count)
			{
				_columns.Add(new ColumnInfo(this, DefaultColumnWidth));
			}
			CellsChanged();
			LayoutChanged();
		}

		private void SetCell(int row, int column, Cell cell)
		{
			Cell old = _rows[row].Cells[column];
			if (old == cell)
			{
				return;
			}
			DetachCell(old);
			if (cell != null)
			{
				cell.Attach(this, row, column);
			}
			_rows[row].Cells[column] = cell;
			CellsChanged();
		}

		private void DetachCell(Cell cell)
		{
			if (cell == null)
			{
				return;
			}
			if (cell == _editCell)
			{
				DropEditor();
			}
			if (cell == _focus)
			{
				_focus = null;
			}
			if (cell == _mouseDownCell)
			{
				_mouseDownCell = null;
			}
			cell.Detach();
		}

		private void Renumber(int fromRow)
		{
			for (int r = fromRow; r < _rows.Count; r++)
			{
				Cell[] cells = _rows[r].Cells;
				for (int c = 0; c < cells.Length; c++)
				{
					if (cells[c] != null)
					{
						cells[c].MoveTo(r, c);
					}
				}
			}
		}

		/// <summary>
		/// A cell was placed, removed or changed its span.
		/// </summary>
		internal void CellsChanged()
		{
			_ownersDirty = true;
			Invalidate();
		}

		/// <summary>
		/// Row heights, column widths or their number changed.
		/// </summary>
		internal void LayoutChanged()
		{
			_layoutDirty = true;
			UpdateScrollBars();
			Invalidate();
		}

		private int FixedRowsCount
		{
			get { return Math.Min(_fixedRows, _rows.Count); }
		}

		private void EnsureLayout()
		{
			if (!_layoutDirty && _rowTops != null && _rowTops.Length == _rows.Count + 1
				&& _columnLefts != null && _columnLefts.Length == _columns.Count + 1)
			{
				return;
			}
			_rowTops = new int[_rows.Count + 1];
			for (int r = 0; r < _rows.Count; r++)
			{
				_rowTops[r + 1] = _rowTops[r] + _rows[r].Height;
			}
			_columnLefts = new int[_columns.Count + 1];
			for (int c = 0; c < _columns.Count; c++)
			{
				_columnLefts[c + 1] = _columnLefts[c] + _columns[c].Width;
			}
			_layoutDirty = false;
		}

		/// <summary>
		/// For every position the cell that shows there: the cell placed there, or else the cell
		/// whose span covers it.
		/// </summary>
		private void EnsureOwners()
		{
			if (!_ownersDirty && _owners != null && _owners.GetLength(0) == _rows.Count && _owners.GetLength(1) == _columns.Count)
			{
				return;
			}
			_owners = new Cell[_rows.Count, _columns.Count];
			for (int r = 0; r < _rows.Count; r++)
			{
				for (int c = 0; c < _columns.Count; c++)
				{
					_owners[r, c] = _rows[r].Cells[c];
				}
			}
			for (int r = 0; r < _rows.Count; r++)
			{
				for (int c = 0; c < _columns.Count; c++)
				{
					Cell cell = _rows[r].Cells[c];
					if (cell == null || (cell.RowSpan == 1 && cell.ColumnSpan == 1))
					{
						continue;
					}
					for (int rr = r; rr < Math.Min(r + cell.RowSpan, _rows.Count); rr++)
					{
						for (int cc = c; cc < Math.Min(c + cell.ColumnSpan, _columns.Count); cc++)
						{
							if (_owners[rr, cc] == null)
							{
								_owners[rr, cc] = cell;
							}
						}
					}
				}
			}
			_ownersDirty = false;
		}

		#endregion

		#region Geometry and painting

		private Rectangle DataArea
		{
			get
			{
				Rectangle area = ClientRectangle;
				if (_vScroll.Visible)
				{
					area.Width -= _vScroll.Width;
				}
				if (_hScroll.Visible)
				{
					area.Height -= _hScroll.Height;
				}
				return area;
			}
		}

		private int FixedHeight
		{
			get { return _rowTops[FixedRowsCount]; }
		}

		private Rectangle CellRectangle(Cell cell)
		{
			EnsureLayout();
			int r = cell.Row;
			int c = cell.Column;
			int r2 = Math.Min(r + cell.RowSpan, _rows.Count);
			int c2 = Math.Min(c + cell.ColumnSpan, _columns.Count);
			int y = _rowTops[r] - (r < FixedRowsCount ? 0 : _scrollY);
			return new Rectangle(_columnLefts[c] - _scrollX, y, _columnLefts[c2] - _columnLefts[c], _rowTops[r2] - _rowTops[r]);
		}

		private bool HitTest(Point point, out int row, out int column)
		{
			row = -1;
			column = -1;
			EnsureLayout();
			if (!DataArea.Contains(point))
			{
				return false;
			}
			int x = point.X + _scrollX;
			for (int c = 0; c < _columns.Count; c++)
			{
				if (x >= _columnLefts[c] && x < _columnLefts[c + 1])
				{
					column = c;
					break;
				}
			}
			bool inFixed = point.Y < FixedHeight;
			int y = inFixed ? point.Y : point.Y + _scrollY;
			int first = inFixed ? 0 : FixedRowsCount;
			int end = inFixed ? FixedRowsCount : _rows.Count;
			for (int r = first; r < end; r++)
			{
				if (y >= _rowTops[r] && y < _rowTops[r + 1])
				{
					row = r;
					break;
				}
			}
			return row >= 0 && column >= 0;
		}

		private Cell CellAt(Point point)
		{
			int row;
			int column;
			if (!HitTest(point, out row, out column))
			{
				return null;
			}
			EnsureOwners();
			return _owners[row, column];
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			EnsureLayout();
			EnsureOwners();
			Graphics graphics = e.Graphics;
			using (SolidBrush back = new SolidBrush(BackColor))
			{
				graphics.FillRectangle(back, ClientRectangle);
			}
			Rectangle area = DataArea;
			int fixedHeight = Math.Min(FixedHeight, area.Height);
			PaintRows(graphics, FixedRowsCount, _rows.Count, new Rectangle(area.X, area.Y + fixedHeight, area.Width, area.Height - fixedHeight), _scrollY);
			PaintRows(graphics, 0, FixedRowsCount, new Rectangle(area.X, area.Y, area.Width, fixedHeight), 0);
			if (_vScroll.Visible && _hScroll.Visible)
			{
				graphics.FillRectangle(SystemBrushes.Control, area.Right, area.Bottom, _vScroll.Width, _hScroll.Height);
			}
			base.OnPaint(e);
		}

		private void PaintRows(Graphics graphics, int firstRow, int endRow, Rectangle clip, int scrollY)
		{
			if (clip.Width <= 0 || clip.Height <= 0)
			{
				return;
			}
			graphics.SetClip(clip);
			HashSet<Cell> painted = new HashSet<Cell>();
			for (int r = firstRow; r < endRow; r++)
			{
				if (_rowTops[r + 1] - scrollY <= clip.Top)
				{
					continue;
				}
				if (_rowTops[r] - scrollY >= clip.Bottom)
				{
					break;
				}
				for (int c = 0; c < _columns.Count; c++)
				{
					if (_columnLefts[c + 1] - _scrollX <= clip.Left)
					{
						continue;
					}
					if (_columnLefts[c] - _scrollX >= clip.Right)
					{
						break;
					}
					Cell cell = _owners[r, c];
					if (cell != null && painted.Add(cell))
					{
						PaintCell(graphics, cell);
					}
				}
			}
			graphics.ResetClip();
		}

		private void PaintCell(Graphics graphics, Cell cell)
		{
			Rectangle rect = CellRectangle(cell);
			VisualModelBase visual = cell.VisualModel as VisualModelBase;
			if (visual == null)
			{
				visual = Common.DefaultCell;
			}
			visual.Draw(graphics, rect, cell, Font);
			if (cell == _focus && cell != _editCell)
			{
				_selection.Border.Draw(graphics, rect);
			}
		}

		#endregion

		#region Scrolling

		private void UpdateScrollBars()
		{
			if (_updatingScroll)
			{
				return;
			}
			_updatingScroll = true;
			EnsureLayout();
			Size client = ClientSize;
			int totalWidth = _columnLefts[_columns.Count];
			int totalHeight = _rowTops[_rows.Count];
			int fixedHeight = FixedHeight;
			bool needV = totalHeight > client.Height;
			bool needH = totalWidth > client.Width - (needV ? _vScroll.Width : 0);
			if (needH && !needV)
			{
				needV = totalHeight > client.Height - _hScroll.Height;
			}
			int viewWidth = Math.Max(1, client.Width - (needV ? _vScroll.Width : 0));
			int viewHeight = Math.Max(1, client.Height - (needH ? _hScroll.Height : 0));
			int scrollHeight = Math.Max(0, totalHeight - fixedHeight);
			int viewScrollHeight = Math.Max(1, viewHeight - fixedHeight);
			_scrollY = Math.Max(0, Math.Min(_scrollY, scrollHeight - viewScrollHeight));
			_scrollX = Math.Max(0, Math.Min(_scrollX, totalWidth - viewWidth));
			_vScroll.Visible = needV;
			if (needV)
			{
				_vScroll.SetBounds(client.Width - _vScroll.Width, 0, _vScroll.Width, viewHeight);
				SetScrollBar(_vScroll, scrollHeight, viewScrollHeight, _scrollY);
			}
			_hScroll.Visible = needH;
			if (needH)
			{
				_hScroll.SetBounds(0, client.Height - _hScroll.Height, viewWidth, _hScroll.Height);
				SetScrollBar(_hScroll, totalWidth, viewWidth, _scrollX);
			}
			_updatingScroll = false;
			if (_editControl != null)
			{
				_editControl.Bounds = CellRectangle(_editCell);
			}
		}

		private static void SetScrollBar(ScrollBar bar, int content, int view, int value)
		{
			bar.Value = 0;
			bar.Minimum = 0;
			bar.Maximum = Math.Max(0, content - 1);
			bar.LargeChange = Math.Max(1, view);
			bar.SmallChange = DefaultRowHeight;
			bar.Value = Math.Max(0, Math.Min(value, bar.Maximum - bar.LargeChange + 1));
		}

		private void OnScrollValueChanged(object sender, EventArgs e)
		{
			if (_updatingScroll)
			{
				return;
			}
			EndEdit(true, true);
			_scrollY = _vScroll.Visible ? _vScroll.Value : 0;
			_scrollX = _hScroll.Visible ? _hScroll.Value : 0;
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			UpdateScrollBars();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!_vScroll.Visible)
			{
				return;
			}
			EndEdit(true, true);
			_scrollY -= e.Delta / 120 * 3 * DefaultRowHeight;
			UpdateScrollBars();
			Invalidate();
		}

		/// <summary>
		/// Scrolls so that the cell is in view (as far as it fits).
		/// </summary>
		private void EnsureVisible(Cell cell)
		{
			EnsureLayout();
			Rectangle rect = CellRectangle(cell);
			Rectangle area = DataArea;
			if (cell.Row >= FixedRowsCount)
			{
				int top = area.Top + FixedHeight;
				if (rect.Top < top)
				{
					_scrollY -= top - rect.Top;
				}
				else if (rect.Bottom > area.Bottom)
				{
					_scrollY += Math.Min(rect.Bottom - area.Bottom, rect.Top - top);
				}
			}
			if (rect.Left < area.Left)
			{
				_scrollX -= area.Left - rect.Left;
			}
			else if (rect.Right > area.Right)
			{
				_scrollX += Math.Min(rect.Right - area.Right, rect.Left - area.Left);
			}
			UpdateScrollBars();
			Invalidate();
		}

		#endregion

		#region Focus

		/// <summary>
		/// Ends an open edit, asks the cell's behaviours (OnFocusEntering, which may refuse) and
		/// moves the focus. When ending the edit made the program put the focus somewhere itself,
		/// that focus is kept.
		/// </summary>
		private bool ChangeFocus(Cell target, bool takeKeyboard)
		{
			if (target == null || target.Grid != this || !target.CanFocus)
			{
				return false;
			}
			if (_editCell != null)
			{
				Cell before = _focus;
				EndEdit(true, true);
				if (target.Grid != this || (_focus != before && _focus != null))
				{
					return false;
				}
			}
			if (takeKeyboard && !Focused && CanFocus)
			{
				Focus();
			}
			if (target == _focus)
			{
				EnsureVisible(target);
				return true;
			}
			PositionCancelEventArgs args = new PositionCancelEventArgs(target.Position, target);
			foreach (BehaviorModelGroup behavior in target.Behaviors.ToArray())
			{
				behavior.OnFocusEntering(args);
			}
			if (args.Cancel || target.Grid != this)
			{
				return false;
			}
			_focus = target;
			EnsureVisible(target);
			Invalidate();
			if (HasEditableMode(target, EditableMode.Focus))
			{
				StartEdit(target, false, ' ');
			}
			return true;
		}

		/// <summary>
		/// Moves the focus from (row, column) by the steps to the first cell that can take it.
		/// </summary>
		private bool FocusScan(int row, int column, int rowStep, int columnStep)
		{
			EnsureOwners();
			while (row >= FixedRowsCount && row < _rows.Count && column >= 0 && column < _columns.Count)
			{
				Cell cell = _owners[row, column];
				if (cell != null && cell.CanFocus)
				{
					return cell != _focus && ChangeFocus(cell, true);
				}
				row += rowStep;
				column += columnStep;
				if (rowStep == 0 && columnStep == 0)
				{
					break;
				}
			}
			return false;
		}

		private void MoveFocus(int rowStep, int columnStep)
		{
			Cell from = _focus;
			if (from == null)
			{
				MoveByTab(true);
				return;
			}
			int row = from.Row;
			int column = from.Column;
			if (rowStep > 0)
			{
				row = from.Row + from.RowSpan;
			}
			else if (rowStep < 0)
			{
				row = from.Row - 1;
			}
			if (columnStep > 0)
			{
				column = from.Column + from.ColumnSpan;
			}
			else if (columnStep < 0)
			{
				column = from.Column - 1;
			}
			FocusScan(row, column, rowStep, columnStep);
		}

		/// <summary>
		/// Tab order: along the row, then on to the next row. A cell spanning rows is visited in its
		/// top row.
		/// </summary>
		private void MoveByTab(bool forward)
		{
			EnsureOwners();
			Cell from = _focus;
			int row = from != null ? from.Row : FixedRowsCount;
			int column = from != null ? (forward ? from.Column + from.ColumnSpan : from.Column - 1) : 0;
			int step = forward ? 1 : -1;
			while (row >= FixedRowsCount && row < _rows.Count)
			{
				while (column >= 0 && column < _columns.Count)
				{
					Cell cell = _owners[row, column];
					if (cell != null && cell != from && cell.CanFocus && cell.Row == row)
					{
						if (ChangeFocus(cell, true) && HasEditableMode(cell, EditableMode.TabEdit))
						{
							StartEdit(cell, false, ' ');
						}
						return;
					}
					column += step;
				}
				row += step;
				column = forward ? 0 : _columns.Count - 1;
			}
		}

		private int PageRows
		{
			get
			{
				int height = DataArea.Height - FixedHeight;
				return Math.Max(1, height / DefaultRowHeight);
			}
		}

		#endregion

		#region Editing

		private static bool HasEditableMode(Cell cell, EditableMode mode)
		{
			IDataModel model = cell.DataModel;
			return model != null && (model.EditableMode & mode) != 0;
		}

		/// <summary>
		/// Opens the editor of the focused cell: OnEditStarting first (which may refuse it), then the
		/// editor control over the cell. With typed, the character starts the new text.
		/// </summary>
		private void StartEdit(Cell cell, bool typed, char c)
		{
			if (_editCell != null || cell != _focus)
			{
				return;
			}
			EditorBase model = cell.DataModel as EditorBase;
			if (model == null || !model.EnableEdit || model is CheckBoxModel)
			{
				return;
			}
			_valueBeforeEdit = cell.Value;
			PositionCancelEventArgs args = new PositionCancelEventArgs(cell.Position, cell);
			foreach (BehaviorModelGroup behavior in cell.Behaviors.ToArray())
			{
				behavior.OnEditStarting(args);
			}
			if (args.Cancel || cell.Grid != this || cell != _focus || _editCell != null)
			{
				return;
			}
			Common common = cell.VisualModel as Common;
			Font font = common != null && common.Font != null ? common.Font : Font;
			ContentAlignment alignment = cell.VisualModel != null ? cell.VisualModel.TextAlignment : ContentAlignment.MiddleLeft;
			Control control = model.CreateControl(cell.Value, font, alignment);
			if (control == null)
			{
				return;
			}
			_editCell = cell;
			_editModel = model;
			_editControl = control;
			control.Bounds = CellRectangle(cell);
			control.PreviewKeyDown += new PreviewKeyDownEventHandler(OnEditorPreviewKeyDown);
			control.KeyDown += new KeyEventHandler(OnEditorKeyDown);
			control.Leave += new EventHandler(OnEditorLeave);
			Controls.Add(control);
			control.BringToFront();
			control.Focus();
			if (typed)
			{
				model.StartTyping(control, c);
			}
			Invalidate();
		}

		/// <summary>
		/// Closes the editor. A commit reads the control through the editor (text that gives no
		/// valid value keeps the old value) and then tells the behaviours OnValueChanged, when the
		/// value differs from the one before the edit, and OnEditEnded. A cancel puts the value
		/// from before the edit back and tells nothing.
		/// </summary>
		private void EndEdit(bool commit, bool refocus)
		{
			if (_editCell == null || _endingEdit)
			{
				return;
			}
			_endingEdit = true;
			Cell cell = _editCell;
			Control control = _editControl;
			object before = _valueBeforeEdit;
			object value = null;
			bool valid = commit && _editModel.TryGetValue(control, cell.Value, out value);
			_editCell = null;
			_editModel = null;
			_editControl = null;
			UnhookEditor(control);
			if (refocus && control.ContainsFocus && CanFocus)
			{
				Focus();
			}
			Controls.Remove(control);
			control.Dispose();
			_endingEdit = false;
			Invalidate();
			if (!commit)
			{
				cell.Value = before;
				return;
			}
			if (valid)
			{
				cell.Value = value;
			}
			Position position = cell.Position;
			if (!object.Equals(before, cell.Value))
			{
				PositionEventArgs changed = new PositionEventArgs(position, cell, this);
				foreach (BehaviorModelGroup behavior in cell.Behaviors.ToArray())
				{
					behavior.OnValueChanged(changed);
				}
			}
			PositionCancelEventArgs ended = new PositionCancelEventArgs(position, cell);
			foreach (BehaviorModelGroup behavior in cell.Behaviors.ToArray())
			{
				behavior.OnEditEnded(ended);
			}
		}

		/// <summary>
		/// Removes the editor of a cell that leaves the grid, without telling anybody.
		/// </summary>
		private void DropEditor()
		{
			Control control = _editControl;
			_editCell = null;
			_editModel = null;
			_editControl = null;
			UnhookEditor(control);
			Controls.Remove(control);
			control.Dispose();
		}

		private void UnhookEditor(Control control)
		{
			control.PreviewKeyDown -= new PreviewKeyDownEventHandler(OnEditorPreviewKeyDown);
			control.KeyDown -= new KeyEventHandler(OnEditorKeyDown);
			control.Leave -= new EventHandler(OnEditorLeave);
		}

		private void OnEditorPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Tab:
				case Keys.Enter:
				case Keys.Escape:
				case Keys.Up:
				case Keys.Down:
					e.IsInputKey = true;
					break;
			}
		}

		private void OnEditorKeyDown(object sender, KeyEventArgs e)
		{
			bool shift = e.Shift;
			switch (e.KeyCode)
			{
				case Keys.Enter:
					e.Handled = true;
					e.SuppressKeyPress = true;
					EndEdit(true, true);
					break;
				case Keys.Escape:
					e.Handled = true;
					e.SuppressKeyPress = true;
					EndEdit(false, true);
					break;
				case Keys.Tab:
					e.Handled = true;
					e.SuppressKeyPress = true;
					EndEdit(true, true);
					if (HasKey(shift ? GridSpecialKeys.ShiftTab : GridSpecialKeys.TabKey))
					{
						MoveByTab(!shift);
					}
					break;
				case Keys.Up:
				case Keys.Down:
					if (_editModel != null && _editModel.ArrowsLeaveEditor)
					{
						e.Handled = true;
						EndEdit(true, true);
						MoveFocus(e.KeyCode == Keys.Up ? -1 : 1, 0);
					}
					break;
			}
		}

		private void OnEditorLeave(object sender, EventArgs e)
		{
			EndEdit(true, false);
		}

		/// <summary>
		/// Toggles a check box cell whose model allows editing and tells its behaviours
		/// OnValueChanged.
		/// </summary>
		internal void ToggleCheckBox(Cell cell)
		{
			IDataModel model = cell.DataModel;
			if (model != null && !model.EnableEdit)
			{
				return;
			}
			bool value = cell.Value is bool && (bool)cell.Value;
			cell.Value = !value;
			PositionEventArgs args = new PositionEventArgs(cell.Position, cell, this);
			foreach (BehaviorModelGroup behavior in cell.Behaviors.ToArray())
			{
				behavior.OnValueChanged(args);
			}
		}

		/// <summary>
		/// Sets the focused cell from text as if it had been typed into its editor (Delete with an
		/// empty text, Ctrl+V with the clipboard).
		/// </summary>
		private void ApplyText(Cell cell, string text)
		{
			EditorBase model = cell.DataModel as EditorBase;
			if (model == null || !model.EnableEdit || model is CheckBoxModel)
			{
				return;
			}
			object value;
			if (!model.TryStringToValue(text, out value))
			{
				return;
			}
			object before = cell.Value;
			cell.Value = value;
			Position position = cell.Position;
			if (!object.Equals(before, value))
			{
				PositionEventArgs changed = new PositionEventArgs(position, cell, this);
				foreach (BehaviorModelGroup behavior in cell.Behaviors.ToArray())
				{
					behavior.OnValueChanged(changed);
				}
			}
			PositionCancelEventArgs ended = new PositionCancelEventArgs(position, cell);
			foreach (BehaviorModelGroup behavior in cell.Behaviors.ToArray())
			{
				behavior.OnEditEnded(ended);
			}
		}

		#endregion

		#region Mouse and keys

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			EndEdit(true, true);
			if (!Focused && CanFocus)
			{
				Focus();
			}
			_mouseDownCell = CellAt(e.Location);
			Cell cell = _mouseDownCell;
			if (cell == null || !cell.CanFocus || !ChangeFocus(cell, false))
			{
				return;
			}
			if (e.Button == MouseButtons.Left && e.Clicks == 1 && HasEditableMode(cell, EditableMode.AnyClickEdit))
			{
				StartEdit(cell, false, ' ');
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Cell cell = _mouseDownCell;
			_mouseDownCell = null;
			if (cell == null || e.Button != MouseButtons.Left || cell.Grid != this || CellAt(e.Location) != cell)
			{
				return;
			}
			PositionEventArgs args = new PositionEventArgs(cell.Position, cell, this);
			cell.OnCellClick(args);
			if (cell.Grid != this)
			{
				return;
			}
			foreach (BehaviorModelGroup behavior in cell.Behaviors.ToArray())
			{
				behavior.OnClick(args);
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Cell cell = CellAt(PointToClient(MousePosition));
			if (cell != null && cell == _focus && _editCell == null && HasEditableMode(cell, EditableMode.DoubleClick))
			{
				StartEdit(cell, false, ' ');
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			System.Windows.Forms.Cursor wanted = Cursors.Default;
			Cell cell = CellAt(e.Location);
			if (cell != null)
			{
				foreach (BehaviorModelGroup behavior in cell.Behaviors)
				{
					if (behavior is BehaviorModels.Cursor)
					{
						wanted = ((BehaviorModels.Cursor)behavior).MouseCursor;
					}
				}
			}
			if (Cursor != wanted)
			{
				Cursor = wanted;
			}
		}

		private bool HasKey(GridSpecialKeys key)
		{
			return (_specialKeys & key) != 0;
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			switch (key)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
				case Keys.Enter:
					return HasKey(GridSpecialKeys.EnterKey);
				case Keys.Tab:
					if ((keyData & (Keys.Control | Keys.Alt)) != 0)
					{
						return false;
					}
					return HasKey((keyData & Keys.Shift) != 0 ? GridSpecialKeys.ShiftTab : GridSpecialKeys.TabKey);
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>A character typed on the grid is its input (OnKeyPress starts the edit), not a mnemonic of the form's buttons.</summary>
		protected override bool IsInputChar(char charCode)
		{
			return true;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || _editCell != null)
			{
				return;
			}
			Cell focus = _focus;
			bool handled = true;
			switch (e.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
					if (HasKey(e.KeyCode == Keys.Up ? GridSpecialKeys.UpArrowKey : GridSpecialKeys.DownArrowKey))
					{
						if (e.Control && focus != null && HasKey(GridSpecialKeys.CtrlCursorMovement))
						{
							MoveToRowEdge(e.KeyCode == Keys.Down);
						}
						else
						{
							MoveFocus(e.KeyCode == Keys.Up ? -1 : 1, 0);
						}
					}
					break;
				case Keys.Left:
				case Keys.Right:
					if (HasKey(e.KeyCode == Keys.Left ? GridSpecialKeys.LeftArrowKey : GridSpecialKeys.RightArrowKey))
					{
						if (e.Control && focus != null && HasKey(GridSpecialKeys.CtrlCursorMovement))
						{
							MoveToColumnEdge(e.KeyCode == Keys.Right);
						}
						else
						{
							MoveFocus(0, e.KeyCode == Keys.Left ? -1 : 1);
						}
					}
					break;
				case Keys.Tab:
					if (HasKey(e.Shift ? GridSpecialKeys.ShiftTab : GridSpecialKeys.TabKey))
					{
						MoveByTab(!e.Shift);
					}
					break;
				case Keys.Enter:
					if (HasKey(GridSpecialKeys.EnterKey))
					{
						MoveFocus(1, 0);
					}
					break;
				case Keys.Home:
				case Keys.End:
					if (focus != null && e.Control && HasKey(GridSpecialKeys.CtrlHomeEnd))
					{
						MoveToRowEdge(e.KeyCode == Keys.End);
					}
					else if (focus != null && !e.Control && HasKey(e.KeyCode == Keys.Home ? GridSpecialKeys.HomeKey : GridSpecialKeys.EndKey))
					{
						MoveToColumnEdge(e.KeyCode == Keys.End);
					}
					break;
				case Keys.PageUp:
				case Keys.PageDown:
					if (focus != null && e.Control && HasKey(GridSpecialKeys.CtrlPageDownUp))
					{
						MoveToRowEdge(e.KeyCode == Keys.PageDown);
					}
					else if (focus != null && !e.Control && HasKey(e.KeyCode == Keys.PageUp ? GridSpecialKeys.PageUpKey : GridSpecialKeys.PageDownKey))
					{
						if (e.KeyCode == Keys.PageDown)
						{
							FocusScan(Math.Min(_rows.Count - 1, focus.Row + PageRows), focus.Column, -1, 0);
						}
						else
						{
							FocusScan(Math.Max(FixedRowsCount, focus.Row - PageRows), focus.Column, 1, 0);
						}
					}
					break;
				case Keys.F2:
					if (focus != null && HasEditableMode(focus, EditableMode.F2Key))
					{
						StartEdit(focus, false, ' ');
					}
					break;
				case Keys.Space:
					if (focus is Cells.Real.CheckBox)
					{
						ToggleCheckBox(focus);
					}
					else
					{
						handled = false;
					}
					break;
				case Keys.Delete:
					if (focus != null && HasKey(GridSpecialKeys.Delete))
					{
						ApplyText(focus, string.Empty);
					}
					break;
				case Keys.C:
					if (focus != null && e.Control && HasKey(GridSpecialKeys.Copy) && focus.DisplayText.Length > 0)
					{
						Clipboard.SetText(focus.DisplayText);
					}
					handled = e.Control;
					break;
				case Keys.V:
					if (focus != null && e.Control && HasKey(GridSpecialKeys.Paste) && Clipboard.ContainsText())
					{
						ApplyText(focus, Clipboard.GetText());
					}
					handled = e.Control;
					break;
				default:
					handled = false;
					break;
			}
			e.Handled = handled;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			Cell focus = _focus;
			if (e.Handled || focus == null || _editCell != null || char.IsControl(e.KeyChar) || focus is Cells.Real.CheckBox)
			{
				return;
			}
			if (HasEditableMode(focus, EditableMode.AnyKey))
			{
				e.Handled = true;
				StartEdit(focus, true, e.KeyChar);
			}
		}

		private void MoveToRowEdge(bool last)
		{
			if (last)
			{
				FocusScan(_rows.Count - 1, _focus.Column, -1, 0);
			}
			else
			{
				FocusScan(FixedRowsCount, _focus.Column, 1, 0);
			}
		}

		private void MoveToColumnEdge(bool last)
		{
			if (last)
			{
				FocusScan(_focus.Row, _columns.Count - 1, 0, -1);
			}
			else
			{
				FocusScan(_focus.Row, 0, 0, 1);
			}
		}

		#endregion
	}

	/// <summary>
	/// The rows of a grid.
	/// </summary>
	public class RowInfoCollection
	{
		private Grid _grid;

		internal RowInfoCollection(Grid grid)
		{
			_grid = grid;
		}

		public RowInfo this[int index]
		{
			get { return _grid.RowAt(index); }
		}

		/// <summary>
		/// Inserts an empty row before the given index (at the end when it equals the count).
		/// </summary>
		public void Insert(int index)
		{
			_grid.InsertRow(index);
		}

		public void Remove(int index)
		{
			_grid.RemoveRow(index);
		}
	}

	public class RowInfo
	{
		private Grid _grid;
		private int _height;
		private Cell[] _cells;

		internal RowInfo(Grid grid, int columns, int height)
		{
			_grid = grid;
			_cells = new Cell[columns];
			_height = height;
		}

		public int Height
		{
			get { return _height; }
			set
			{
				_height = Math.Max(0, value);
				_grid.LayoutChanged();
			}
		}

		internal Cell[] Cells
		{
			get { return _cells; }
			set { _cells = value; }
		}
	}

	/// <summary>
	/// The columns of a grid.
	/// </summary>
	public class ColumnInfoCollection
	{
		private Grid _grid;

		internal ColumnInfoCollection(Grid grid)
		{
			_grid = grid;
		}

		public ColumnInfo this[int index]
		{
			get { return _grid.ColumnAt(index); }
		}
	}

	public class ColumnInfo
	{
		private Grid _grid;
		private int _width;

		internal ColumnInfo(Grid grid, int width)
		{
			_grid = grid;
			_width = width;
		}

		public int Width
		{
			get { return _width; }
			set
			{
				_width = Math.Max(0, value);
				_grid.LayoutChanged();
			}
		}
	}

	/// <summary>
	/// How the focused cell is marked: Border is drawn inside it.
	/// </summary>
	public class GridSelection
	{
		private Grid _grid;
		private RectangleBorder _border = new RectangleBorder(new Border(SystemColors.Highlight, 2));
		private SelectionBorderMode _borderMode = SelectionBorderMode.Inside;
		private GridSelectionMode _selectionMode = GridSelectionMode.CellOnly;

		internal GridSelection(Grid grid)
		{
			_grid = grid;
		}

		public RectangleBorder Border
		{
			get { return _border; }
			set
			{
				_border = value;
				_grid.Invalidate();
			}
		}

		public SelectionBorderMode BorderMode
		{
			get { return _borderMode; }
			set { _borderMode = value; }
		}

		/// <summary>
		/// Only stored here: this stub marks just the focused cell and has no range selection. In
		/// SourceGrid 2, the selection can span several cells, rows or columns.
		/// </summary>
		public GridSelectionMode SelectionMode
		{
			get { return _selectionMode; }
			set { _selectionMode = value; }
		}
	}
}
