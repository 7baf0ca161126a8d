/*
 * Pairs an edit kind and a day kind for one row; both start at their types' default values.
 */
namespace SOLNOVO
{
	public class RowStyle
	{
		private EditType _edit;
		private DayType _day;

		public RowStyle()
		{
		}

		public EditType EditStyle
		{
			get { return this._edit; }
			set { this._edit = value; }
		}

		public DayType DayStyle
		{
			get { return this._day; }
			set { this._day = value; }
		}
	}
}
