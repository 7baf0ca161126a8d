// Stand-in for the outside grid library SG2005 (shaped like SourceGrid 2), which no package
// registry serves: the positions, event arguments, borders and option enums of the grid, with the
// members the program uses (DataGridWrapper, ColumnStyle, PropertyGrid, ReportGrid, Jizdy, Prikaz
// and the designer code of the forms that hold grids).
using System;
using System.Drawing;
using SG2005.Cells;
using SG2005.Cells.Real;

namespace SG2005
{
	/// <summary>
	/// Row and column of a cell; for a cell spanning several rows or columns, its top left one.
	/// </summary>
	public struct Position
	{
		private int _row;
		private int _column;

		internal Position(int row, int column)
		{
			_row = row;
			_column = column;
		}

		public int Row
		{
			get { return _row; }
		}

		public int Column
		{
			get { return _column; }
		}
	}

	public class PositionEventArgs : EventArgs
	{
		private Position _position;
		private ICellVirtual _cell;
		private Grid _grid;

		internal PositionEventArgs(Position position, ICellVirtual cell, Grid grid)
		{
			_position = position;
			_cell = cell;
			_grid = grid;
		}

		public Position Position
		{
			get { return _position; }
		}

		public ICellVirtual Cell
		{
			get { return _cell; }
		}

		public Grid Grid
		{
			get { return _grid; }
		}
	}

	/// <summary>
	/// Arguments of the events that may be refused: setting Cancel in OnFocusEntering keeps the
	/// focus where it was, in OnEditStarting keeps the editor closed.
	/// </summary>
	public class PositionCancelEventArgs : PositionEventArgs
	{
		private bool _cancel;

		public PositionCancelEventArgs(Position position, ICellVirtual cell)
			: base(position, cell, cell is Cell ? ((Cell)cell).Grid : null)
		{
		}

		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}

	public delegate void PositionEventHandler(object sender, PositionEventArgs e);

	public delegate void PositionCancelEventHandler(object sender, PositionCancelEventArgs e);

	/// <summary>
	/// One line of a cell border.
	/// </summary>
	public struct Border
	{
		private Color _color;
		private int _width;

		public Border(Color color, int width)
		{
			_color = color;
			_width = width;
		}

		internal Color Color
		{
			get { return _color; }
		}

		internal int Width
		{
			get { return _width; }
		}
	}

	/// <summary>
	/// The four lines around a cell. With one border all four sides get it; with two the right
	/// and the bottom side get them and the other sides stay empty, so neighbouring cells draw a
	/// grid of single lines.
	/// </summary>
	public struct RectangleBorder
	{
		private Border _top;
		private Border _left;
		private Border _right;
		private Border _bottom;

		public RectangleBorder(Border all)
		{
			_top = all;
			_left = all;
			_right = all;
			_bottom = all;
		}

		public RectangleBorder(Border right, Border bottom)
		{
			_top = new Border(Color.Empty, 0);
			_left = new Border(Color.Empty, 0);
			_right = right;
			_bottom = bottom;
		}

		/// <summary>
		/// Gives every side that has a line the width; sides without a line stay empty.
		/// </summary>
		public void SetWidth(int width)
		{
			_top = WithWidth(_top, width);
			_left = WithWidth(_left, width);
			_right = WithWidth(_right, width);
			_bottom = WithWidth(_bottom, width);
		}

		private static Border WithWidth(Border border, int width)
		{
			return border.Width > 0 ? new Border(border.Color, width) : border;
		}

		/// <summary>
		/// Draws the sides inside the rectangle.
		/// </summary>
		internal void Draw(Graphics graphics, Rectangle rect)
		{
			if (_top.Width > 0)
			{
				Fill(graphics, _top.Color, rect.Left, rect.Top, rect.Width, _top.Width);
			}
			if (_bottom.Width > 0)
			{
				Fill(graphics, _bottom.Color, rect.Left, rect.Bottom - _bottom.Width, rect.Width, _bottom.Width);
			}
			if (_left.Width > 0)
			{
				Fill(graphics, _left.Color, rect.Left, rect.Top, _left.Width, rect.Height);
			}
			if (_right.Width > 0)
			{
				Fill(graphics, _right.Color, rect.Right - _right.Width, rect.Top, _right.Width, rect.Height);
			}
		}

		private static void Fill(Graphics graphics, Color color, int x, int y, int width, int height)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
				graphics.FillRectangle(brush, x, y, width, height);
			}
		}
	}

	/// <summary>
	/// The keys the grid handles itself. The program's forms use three vocabularies for them, so
	/// several names stand for the same key. Implemented: the arrows (Ctrl+arrow to the edge with
	/// CtrlCursorMovement), Tab and Shift+Tab, Enter (one row down), Home/End (first and last
	/// column; with Ctrl first and last row via CtrlHomeEnd), Page Up/Down, Ctrl+C (copy the cell
	/// text), Ctrl+V (paste into the cell) and Delete (empty the cell). The remaining names are
	/// accepted and do nothing.
	/// </summary>
	[Flags]
	public enum GridSpecialKeys : long
	{
		UpArrowKey = 1L << 0,
		DownArrowKey = 1L << 1,
		LeftArrowKey = 1L << 2,
		RightArrowKey = 1L << 3,
		Arrows = UpArrowKey | DownArrowKey | LeftArrowKey | RightArrowKey,
		CursorMovement = Arrows,
		GA_ARROWS = Arrows,
		ArrowNavigation = Arrows,
		MoveCellsByArrows = Arrows,
		TabKey = 1L << 4,
		Tab = TabKey,
		MoveCellsByTab = TabKey,
		ShiftTab = 1L << 5,
		EnterKey = 1L << 6,
		Return = EnterKey,
		GA_ENTERKEY = EnterKey,
		MoveCellsByEnter = EnterKey,
		HomeKey = 1L << 7,
		EndKey = 1L << 8,
		HomeEnd = HomeKey | EndKey,
		CtrlHomeEnd = 1L << 9,
		PageUpKey = 1L << 10,
		PageDownKey = 1L << 11,
		PageUpDown = PageUpKey | PageDownKey,
		PageDownUp = PageUpDown,
		GA_PAGEKEYS = PageUpDown,
		PageNavigation = PageUpDown,
		CtrlPageDownUp = 1L << 12,
		GA_CTRLPAGEKEYS = CtrlPageDownUp,
		CtrlCursorMovement = 1L << 13,
		CtrlArrowNavigation = CtrlCursorMovement,
		Copy = 1L << 14,
		CtrlC = Copy,
		Paste = 1L << 15,
		CtrlV = Paste,
		Delete = 1L << 16,
		Del = Delete,
		GA_DELKEY = Delete,
		Clear = 1L << 17,
		CtrlX = 1L << 18,
		CtrlA = 1L << 19,
		CtrlD = 1L << 20,
		CtrlR = 1L << 21,
		CtrlN = 1L << 22,
		CtrlP = 1L << 23,
		CtrlE = 1L << 24,
		F1 = 1L << 25,
		F2 = 1L << 26,
		GA_F2KEY = F2,
		F5 = 1L << 27,
		F9 = 1L << 28,
		Escape = 1L << 29,
		ShiftF3 = 1L << 30,
		CtrlFandShiftF3 = 1L << 31,
		Save = 1L << 32,
		Add = 1L << 33,
		AddTable = 1L << 34,
		AltEnter = 1L << 35,
		AltArrows = 1L << 36,
		CtrlShiftArrows = 1L << 37,
		CtrlAltArrowsHomeEnd = 1L << 38,
		CtrlShiftEnter = 1L << 39,
		ArrowDownAddRow = 1L << 40,
		EnterEditMode = 1L << 41,
		InvertEditMode = 1L << 42,
		DownArrowEditMode = 1L << 43,
		SortColumns = 1L << 44,
		MoveCellByClick = 1L << 45,
		AutoEdit = 1L << 46,
		DataChangeWriteText = 1L << 47,
		DataChangeByArrows = 1L << 48,
		DataChangeByEnter = 1L << 49,
		DataChangeByTab = 1L << 50,
		Default = Arrows | Tab | ShiftTab | EnterKey | HomeEnd | CtrlHomeEnd | PageUpDown | Copy,
		GridStandard = Default
	}

	/// <summary>
	/// What opens the editor of a focused cell. The program uses two vocabularies; the names map
	/// onto these triggers: a double click, F2, typing a character (which becomes the start of the
	/// new text), a single click, arriving by Tab, or the cell taking the focus at all.
	/// </summary>
	[Flags]
	public enum EditableMode
	{
		DoubleClick = 1,
		F2Key = 2,
		AnyKey = 4,
		Focus = 8,
		AnyClickEdit = 16,
		TabEdit = 32,
		F2Edit = F2Key,
		Default = DoubleClick | F2Key | AnyKey,
		Enable = Default,
		Always = DoubleClick | F2Key | AnyKey | AnyClickEdit,
		EditButtonsExclusive = AnyClickEdit,
		ReadyMode = AnyKey,
		SuperCellMode = DoubleClick
	}

	/// <summary>
	/// Kept for the designer code; the grid shows the WinForms ContextMenu given to it.
	/// </summary>
	public enum ContextMenuStyle
	{
		None,
		Standard,
		DataGridContextMenu
	}

	/// <summary>
	/// Kept for the program's settings; the grid selects the focused cell only.
	/// </summary>
	public enum GridSelectionMode
	{
		CellOnly,
		Block
	}

	/// <summary>
	/// Where the border of the focused cell is drawn: inside the cell.
	/// </summary>
	public enum SelectionBorderMode
	{
		Inside
	}
}
