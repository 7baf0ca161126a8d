using System;

namespace SOLNOVO
{
	/// <summary>
	/// One text asked for by AddItem or NovaPolozka. Before the dialog, Name is the caption of
	/// the field (AddItem) or the text to edit (NovaPolozka); after it, Name holds what the user
	/// entered and Changed tells whether anything was entered. Value keeps the key of an edited
	/// item.
	/// </summary>
	public class NewItem
	{
		private string _name;
		private object _value;
		private bool _changed;

		public NewItem() : this("", null)
		{
		}

		public NewItem(string name) : this(name, null)
		{
		}

		public NewItem(string name, object value)
		{
			_name = name;
			_value = value;
			_changed = false;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public object Value
		{
			get { return _value; }
		}

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}
	}
}
