/*
 * Holds an integer id and display text parsed from one 'id|text' fragment.
 */
using System;

namespace SelsaTo
{
	public class PLItem
	{
		protected string text;
		protected int id;

		public PLItem(string itemText)
		{
			string[] items = itemText.Split('|');
			// Other part counts leave id 0 and text null.
			if (items.Length == 2	)
			{
				id = int.Parse(items[0]);
				text = items[1];
			}
		}

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}	

		public override string ToString()
		{
			return text;
		}
	}
}
