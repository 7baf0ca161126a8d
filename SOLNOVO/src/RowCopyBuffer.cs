/*
 * Holds a snapshot of one row's values, with Full marking whether anything is held. The value
 * fields are typed as object, so cell values and nulls are stored without conversion and readers
 * must cast them. Setting the value properties never sets Full: the caller sets it after filling
 * the buffer, and Clear resets it.
 */
namespace SOLNOVO
{
	public class RowCopyBuffer
	{
		/// <summary>
		/// Clear does not reset Car and Company, so they keep their last values across refills.
		/// </summary>
		private int _car;
		private int _company;
		private bool _full;

		/// <summary>
		/// A null here means no value is held, and Clear puts every object field back to null.
		/// </summary>
		private object _ucel;
		private object _ucelnazev;
		private object _ucelnazev1;
		private object _ucelnazev2;
		private object _trasa;
		private object _delka;
		private object _delka2;

		private object _normaJ1;
		private object _normaJ2;
		private object _normaM1;
		private object _normaM2;
		private object _mth1;
		private object _mth2;

		private object _odjezd;
		private object _prijezd;

		private object _mnozstvi;
		private object _cena;
		private object _cenaNahrada;
		private object _cenaPhm;

		private object _misto;
		private object _cas;

		/// <summary>
		/// These bool fields cannot be null, so Clear sets them to false, and a cleared buffer
		/// reports false rather than an empty value.
		/// </summary>
		private bool _prives;
		private object _lpgkm;
		private bool _nakuplpg;
		private object _cenalpg;

		private object _ridic;
		private object _poznamka;

		/// <summary>
		/// Full is already false by default; the assignment only makes the empty starting state
		/// explicit.
		/// </summary>
		public RowCopyBuffer()
		{
			this._full = false;
		}

		/// <summary>
		/// Any field added to the class must also be reset here, or it will survive a Clear and be
		/// read together with the next fill.
		/// </summary>
		public void Clear()
		{
			this._full = false;
			this._ucel = null;
			this._ucelnazev = null;
			this._ucelnazev1 = null;
			this._ucelnazev2 = null;
			this._trasa = null;
			this._delka = null;
			this._delka2 = null;
			this._normaJ1 = null;
			this._normaJ2 = null;
			this._normaM1 = null;
			this._normaM2 = null;
			this._mth1 = null;
			this._mth2 = null;
			this._odjezd = null;
			this._prijezd = null;
			this._mnozstvi = null;
			this._cena = null;
			this._cenaNahrada = null;
			this._cenaPhm = null;
			this._misto = null;
			this._cas = null;
			this._prives = false;
			this._lpgkm = null;
			this._nakuplpg = false;
			this._cenalpg = null;
			this._ridic = null;
			this._poznamka = null;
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
		/// Full is a plain flag that is not tied to the values; after Clear, reading a field
		/// returns null or false whatever Full says.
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

		public object UcelNazev
		{
			get	{ return this._ucelnazev; }
			set	{ this._ucelnazev = value; }
		}

		public object UcelNazev1
		{
			get	{ return this._ucelnazev1; }
			set	{ this._ucelnazev1 = value; }
		}

		public object UcelNazev2
		{
			get	{ return this._ucelnazev2; }
			set	{ this._ucelnazev2 = value; }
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

		public object Delka2
		{
			get	{ return this._delka2; }
			set	{ this._delka2 = value; }
		}

		public object LpgKm
		{
			get	{ return this._lpgkm; }
			set	{ this._lpgkm = value; }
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

		public object NormaJ1
		{
			get	{ return this._normaJ1; }
			set	{ this._normaJ1 = value; }
		}

		public object NormaJ2
		{
			get	{ return this._normaJ2; }
			set	{ this._normaJ2 = value; }
		}

		public object NormaM1
		{
			get	{ return this._normaM1; }
			set	{ this._normaM1 = value; }
		}

		public object NormaM2
		{
			get	{ return this._normaM2; }
			set	{ this._normaM2 = value; }
		}

		public object Mth1
		{
			get	{ return this._mth1; }
			set	{ this._mth1 = value; }
		}

		public object Mth2
		{
			get	{ return this._mth2; }
			set	{ this._mth2 = value; }
		}

		/// <summary>
		/// Several property names differ from their fields: NakupMnozstvi, NakupCena, Nahrada,
		/// PumpaMisto and PumpaCas read _mnozstvi, _cena, _cenaNahrada, _misto and _cas.
		/// </summary>
		public object NakupMnozstvi
		{
			get	{ return this._mnozstvi; }
			set	{ this._mnozstvi = value; }
		}

		public object NakupCena
		{
			get	{ return this._cena; }
			set	{ this._cena = value; }
		}

		public bool NakupLpg
		{
			get	{ return this._nakuplpg; }
			set	{ this._nakuplpg = value; }
		}

		public object Nahrada
		{
			get	{ return this._cenaNahrada; }
			set	{ this._cenaNahrada = value; }
		}

		public object CenaPhm
		{
			get	{ return this._cenaPhm; }
			set	{ this._cenaPhm = value; }
		}

		public object CenaLpg
		{
			get	{ return this._cenalpg; }
			set	{ this._cenalpg = value; }
		}

		/// <summary>
		/// Prives and NakupLpg are the only bool values besides Full.
		/// </summary>
		public bool Prives
		{
			get { return this._prives; }
			set { this._prives = value; }
		}

		public object PumpaMisto
		{
			get	{ return this._misto; }
			set	{ this._misto = value; }
		}

		public object PumpaCas
		{
			get	{ return this._cas; }
			set	{ this._cas = value; }
		}

		public object Ridic
		{
			get	{ return this._ridic; }
			set	{ this._ridic = value; }
		}

		public object Poznamka
		{
			get	{ return this._poznamka; }
			set	{ this._poznamka = value; }
		}

	}
}
