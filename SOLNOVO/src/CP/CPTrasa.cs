/*
 * Stores one route row of type, place, date, time and length, with bracketed text cut from the
 * place name, and formats it as a one-line label.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SOLNOVO.CP
{
	public class CPTrasa
	{
		public CPTrasa()
		{
		}
	}

	public class CPRow
	{
		string
			typ,
			misto,
			zeme = "",
			zemeDo = "";

		DateTime
			datum,
			cas;

		int
			delka;

		bool
			prechod;

		public CPRow(string typ, string misto, DateTime datum, DateTime cas, int delka)
		{
			this.typ = typ;
			// Keeps text before the first "[" and after the first "]", so "Brno [CZ] hl.n."
			// becomes "Brno  hl.n."; a "[" at index 0 leaves the name unchanged, and with no "]"
			// the rest is dropped.
			if (misto.IndexOf("[") > 0)
			{
				this.misto = misto.Substring(0 , misto.IndexOf("["));
				if (misto.IndexOf("]") > 0)
				{
					this.misto = this.misto + misto.Substring(misto.IndexOf("]") + 1);
				}
				
			}
			else
			{
				this.misto = misto;
			}
			this.datum = datum;
			this.cas = cas;
			this.delka = delka;
		}

		public override string ToString()
		{
			// Typ must be non-empty, since Substring(0,1) throws on an empty string.
			return typ.Substring(0,1) + ": " + misto + " - "
				+ datum.ToShortDateString() + " " + cas.ToShortTimeString();
		}

		void ParseCountry(string name)
		{
			int indexPom = name.IndexOf("/");


		}

		public string Typ
		{
			get { return typ; }
		}

		public string Misto
		{
			get { return misto; }
		}

		public DateTime Datum
		{
			get { return datum; }
		}

		public DateTime Cas
		{
			get { return cas; }
		}

		public int Delka
		{
			get { return delka; }
			set { delka = value; }
		}
	}
}
