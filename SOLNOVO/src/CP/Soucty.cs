/*
 * Accumulates a set of amounts under one zkratka. Each string setter parses its value with cs-CZ
 * rules and adds it to a running total rather than replacing it. Each getter formats its total
 * with two decimals. ToString writes all the totals as attributes of one soucet element.
 */
using System;

namespace SOLNOVO.CP
{
	public class Soucty
	{
		private double _nahrada = 0;
		private double _ph = 0;
		/// <summary>
		/// Parsing uses the Czech culture, so "12,5" reads as 12.5. Formatting in the getters uses
		/// the current thread culture instead.
		/// </summary>
		private System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("cs-CZ");

		public Soucty(string zkratka)
		{
			_zkratka = zkratka;
		}

		public string Nahrada
		{
			set 
			{ 
				// Only the empty string is skipped; null still reaches Double.Parse, which throws.
				// Setting "10,5" and then "4,5" leaves a total of 15, read back with two decimals.
				if (value != string.Empty)
					_nahrada += Double.Parse(value, culture); 
			}
			get 
			{ 
				// A zero total reads as an empty string, so amounts that cancel out, such as 5 and
				// -5, also show as empty.
				if (_nahrada == 0) 
					return "";
				else 
					return _nahrada.ToString("0.00"); 
			}
		}

		public string Ph
		{
			set 
			{ 
				if (value != string.Empty)
					_ph += Double.Parse(value, culture);
			}
			get 
			{ 
				if (_ph == 0) 
					return "";
				else 
					return _ph.ToString("0.00"); 
			}
		}

		public string Stravne
		{
			set 
			{ 
				if (value != string.Empty)
					_stravne += Double.Parse(value, culture);
			}
			get 
			{ 
				if (_stravne == 0) 
					return "";
				else 
					return _stravne.ToString("0.00"); 
			}
		}

		public string Jizdne
		{
			set 
			{ 
				if (value != string.Empty)
					_jizdne += Double.Parse(value, culture);
			}
			get 
			{ 
				if (_jizdne == 0) 
					return "";
				else 
					return _jizdne.ToString("0.00"); 
			}
		}

		public string Kapesne
		{
			set 
			{ 
				if (value != string.Empty)
					_kapesne += Double.Parse(value, culture);
			}
			get 
			{ 
				if (_kapesne == 0) 
					return "";
				else 
					return _kapesne.ToString("0.00"); 
			}
		}

		public string Noclezne
		{
			set 
			{ 
				if (value != string.Empty)
					_noclezne += Double.Parse(value, culture);
			}
			get 
			{ 
				if (_noclezne == 0) 
					return "";
				else 
					return _noclezne.ToString("0.00"); 
			}
		}

		public string Vydaje
		{
			set 
			{ 
				if (value != string.Empty)
					_vydaje += Double.Parse(value, culture);
			}
			get 
			{ 
				if (_vydaje == 0) 
					return "";
				else 
					return _vydaje.ToString("0.00"); 
			}
		}

		public string VydajeZisk
		{
			set 
			{ 
				if (value != string.Empty)
					_vydajezisk += Double.Parse(value, culture);
			}
			get 
			{ 
				if (_vydajezisk == 0) 
					return "";
				else 
					return _vydajezisk.ToString("0.00"); 
			}
		}

		public string Celkem
		{
			set { 
				if (value != string.Empty)
					_celkem += Double.Parse(value, culture);
			}
			get { 
				// Unlike the other getters, this one prints a zero total as 0.00 rather than as an
				// empty string.
				return _celkem.ToString("0.00"); 
			}
		}

        public override string ToString()
        {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Attribute values are inserted as they are, in a fixed order, each taken from its
			// property getter.
			sb.Append("<soucet ");
			sb.Append("zkratka=\"" + _zkratka + "\" ");
			sb.Append("nahrada=\"" + Nahrada + "\" ");
			sb.Append("ph=\"" + Ph + "\" ");
			sb.Append("jizdne=\"" + Jizdne + "\" ");
			sb.Append("stravne=\"" + Stravne + "\" ");
			sb.Append("kapesne=\"" + Kapesne + "\" ");
			sb.Append("noclezne=\"" + Noclezne + "\" ");
			sb.Append("vydaje=\"" + Vydaje + "\" ");
			sb.Append("vydajezisk=\"" + VydajeZisk + "\" ");
			sb.Append("celkem=\"" + Celkem + "\" ");
			sb.Append("/>");
			return sb.ToString();
        }

		private double _stravne = 0;
		private double _jizdne = 0;
		private double _kapesne = 0;
		private double _noclezne = 0;
		private double _vydaje = 0;
		private double _vydajezisk = 0;
		private double _celkem = 0;

		private string _zkratka = "";
		}
}
