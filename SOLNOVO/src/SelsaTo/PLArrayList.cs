/*
 * Parses a '#'-separated string into PLItem entries and exposes them as a typed array.
 */
using System;
using System.Collections;

namespace SelsaTo
{
	public class PLArrayList : ArrayList
	{
		public PLArrayList(string collectionText)
		{
			if (collectionText.CompareTo("") != 0)
			{
				foreach (string itemText in collectionText.Split('#'))
				{
					this.Add(new PLItem(itemText));
				}
			}
		}

		public PLItem[] Array
		{
			get 
			{
				// An empty list yields null rather than an empty array.
				if (this.Count > 0)
				{
					PLItem[] items = new PLItem[this.Count];
					this.CopyTo(items);
					return items;
				}
				else
					return null;
			}			
		}
	}
}
