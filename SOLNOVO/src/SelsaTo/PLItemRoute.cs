/*
 * Parses one five-field '|'-separated fragment into typ, idKrizovatky, nazevKrizovatky, idObjektu
 * and nazevObjektu; Id reads and writes idObjektu.
 */
using System;

namespace SelsaTo
{
	public class PLItemRoute
	{
		protected string text;
		protected string typ;
		protected int idKrizovatky;
		protected string nazevKrizovatky;

		protected int idObjektu;
		protected string nazevObjektu;

		public PLItemRoute(string itemText)
		{
			string[] items = itemText.Split('|');
			// Other field counts leave all fields at defaults.
			if (items.Length == 5	)
			{
				typ = items[0];
				idKrizovatky = int.Parse(items[1]);
				nazevKrizovatky = items[2];

				// An empty fourth field becomes 0 instead of failing int.Parse.
				if (items[3] != "")
				{
					idObjektu = int.Parse(items[3]);
				}
				else
				{
					idObjektu = 0;
				}
				
				nazevObjektu = items[4];
			}
		}

		public int Id
		{
			get
			{
				return idObjektu;
			}
			set
			{
				idObjektu = value;
			}
		}	

		public override string ToString()
		{
			return text;
		}
	}
}
