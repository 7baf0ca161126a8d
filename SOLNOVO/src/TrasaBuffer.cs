/*
 * Holds the Ucel, Trasa, Delka, Odjezd, Prijezd and Ridic values of one entry as objects, plus
 * Car, Company and a Full flag that callers set themselves.
 */
namespace SOLNOVO
{
	public class TrasaBuffer
	{
		private int _car;
		private int _company;
		private object _ucel;
		private object _trasa;
		private object _delka;
		private object _odjezd;
		private object _prijezd;
		private object _ridic;
		private bool _full;

		public TrasaBuffer()
		{
			this._full = false;
		}

		/// <summary>
		/// Clear nulls the six value fields and resets Full, but Car and Company keep their last
		/// values.
		/// </summary>
		public void Clear()
		{
			this._full = false;
			this._ucel = null;
			this._trasa = null;
			this._delka = null;
			this._odjezd = null;
			this._prijezd = null;
			this._ridic = null;
		}

		public int Car
		{
			get { return this._car; }
			set { this._car = value; }
		}

		public int Company
		{
			get { return this._company; }
			set { this._company = value; }
		}

		/// <summary>
		/// Full changes only when it is set directly or by Clear; filling in the values does not
		/// set it.
		/// </summary>
		public bool Full
		{
			get { return this._full; }
			set { this._full = value; }
		}

		public object Ucel
		{
			get	{ return this._ucel; }
			set	{ this._ucel = value; }
		}

		public object Trasa
		{
			get	{ return this._trasa; }
			set	{ this._trasa = value; }
		}

		public object Delka
		{
			get	{ return this._delka; }
			set	{ this._delka = value; }
		}

		public object Odjezd
		{
			get	{ return this._odjezd; }
			set	{ this._odjezd = value; }
		}

		public object Prijezd
		{
			get	{ return this._prijezd; }
			set	{ this._prijezd = value; }
		}

		public object Ridic
		{
			get	{ return this._ridic; }
			set	{ this._ridic = value; }
		}
	}
}
