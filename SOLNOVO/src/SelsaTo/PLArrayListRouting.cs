/*
 * Parses a '#'-separated string into PLItemRoute entries and exposes them as a typed array.
 */
using System;
using System.Collections;

namespace SelsaTo
{
	public class PLArrayListRouting : ArrayList
	{
		public PLArrayListRouting(string collectionText)
		{
			// Skipping empty input avoids one empty item from Split.
			if (collectionText.CompareTo("") != 0)
			{
				foreach (string itemText in collectionText.Split('#'))
				{
					this.Add(new PLItemRoute(itemText));
				}
			}
		}

		public PLItemRoute[] Array
		{
			get 
			{
				if (this.Count > 0)
				{
					PLItemRoute[] items = new PLItemRoute[this.Count];
					this.CopyTo(items);
					return items;
				}
				else
					return null;
			}			
		}
	}
}
