using System;

namespace SOLNOVO
{
	/// <summary>
	/// One entry of a list or combo box: FormFiller binds it with DisplayMember "Name" and
	/// ValueMember "Value"; a list without a display member shows the Value.
	/// </summary>
	public class ListItem
	{
		private string _name;
		private string _value;

		public ListItem(string name, string value)
		{
			_name = name;
			_value = value;
		}

		public string Name
		{
			get { return _name; }
		}

		public string Value
		{
			get { return _value; }
		}

		public override string ToString()
		{
			return _value;
		}
	}
}
