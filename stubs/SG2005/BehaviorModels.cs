// Stand-in for SG2005.BehaviorModels of the outside grid library SG2005 (shaped like SourceGrid 2),
// which no package registry serves: the behaviours a cell carries in its Behaviors list, which the
// grid calls as the user works with the cell. Written from the program's overrides and handlers
// (ColumnStyle, PropertyStyle, Jizdy, Prikaz).
using System;

namespace SG2005.BehaviorModels
{
	/// <summary>
	/// Base of the behaviours. The grid calls, for the cell concerned:
	/// OnFocusEntering before the cell takes the focus (Cancel keeps the focus where it was);
	/// OnEditStarting before its editor opens (Cancel keeps it closed);
	/// OnValueChanged after a committed edit changed the value, or a check box was toggled;
	/// OnEditEnded after each committed edit, following OnValueChanged;
	/// OnClick after a click on the cell.
	/// The methods here do nothing.
	/// </summary>
	public class BehaviorModelGroup
	{
		public virtual void OnClick(PositionEventArgs e)
		{
		}

		public virtual void OnEditStarting(PositionCancelEventArgs e)
		{
		}

		public virtual void OnEditEnded(PositionCancelEventArgs e)
		{
		}

		public virtual void OnValueChanged(PositionEventArgs e)
		{
		}

		public virtual void OnFocusEntering(PositionCancelEventArgs e)
		{
		}
	}

	/// <summary>
	/// Hands the grid's calls on as events, the behaviour itself being the sender.
	/// </summary>
	public class CustomEvents : BehaviorModelGroup
	{
		public event PositionCancelEventHandler FocusEntering;
		public event PositionCancelEventHandler EditEnded;
		public event PositionEventHandler ValueChanged;

		public override void OnFocusEntering(PositionCancelEventArgs e)
		{
			if (FocusEntering != null)
			{
				FocusEntering(this, e);
			}
		}

		public override void OnEditEnded(PositionCancelEventArgs e)
		{
			if (EditEnded != null)
			{
				EditEnded(this, e);
			}
		}

		public override void OnValueChanged(PositionEventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
		}
	}

	/// <summary>
	/// Behaviour of a column header cell. The grid neither sorts nor resizes columns, so the
	/// instances differ only in name.
	/// </summary>
	public class ColumnHeader : BehaviorModelGroup
	{
		public static readonly ColumnHeader NoSortNoResizeHeader = new ColumnHeader(false);
		public static readonly ColumnHeader ResizeHeader = new ColumnHeader(false);

		private bool _sortable;

		public ColumnHeader(bool sortable)
		{
			_sortable = sortable;
		}
	}

	/// <summary>
	/// Shows the hand cursor while the mouse is over the cell, for cells that act on a click.
	/// </summary>
	public class Cursor : BehaviorModelGroup
	{
		public static readonly Cursor Default = new Cursor(System.Windows.Forms.Cursors.Hand);

		private System.Windows.Forms.Cursor _cursor;

		private Cursor(System.Windows.Forms.Cursor cursor)
		{
			_cursor = cursor;
		}

		internal System.Windows.Forms.Cursor MouseCursor
		{
			get { return _cursor; }
		}
	}
}
