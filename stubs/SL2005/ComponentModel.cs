// Stand-in for SL2005.ComponentModel of the outside library SL2005, which no package registry
// serves: the number converters and the validators on which the grid editors of SG2005 rest,
// written from the program's callers (ColumnStyle, PropertyStyle, ReportColStyle, Jizdy, Prikaz).
// Text is formatted and parsed in the current culture, which is cs-CZ where the program runs.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace SL2005.ComponentModel.Converter
{
	/// <summary>
	/// Shows a number with a .NET format string (Format, e.g. "N2", "#.00" or "# ### ##0.00") and
	/// reads user text back into the number type given to the constructor. Spaces, which the
	/// grouping formats write between thousands, are ignored when reading.
	/// </summary>
	public class NumberTypeConverter : TypeConverter
	{
		private Type _numberType;
		private string _format;

		public NumberTypeConverter(Type numberType)
		{
			_numberType = numberType;
		}

		/// <summary>
		/// The .NET format string for display; null or empty gives the general format.
		/// </summary>
		public string Format
		{
			get { return _format; }
			set { _format = value; }
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType != typeof(string))
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
			if (culture == null)
			{
				culture = CultureInfo.CurrentCulture;
			}
			if (value == null || value is DBNull)
			{
				return string.Empty;
			}
			IFormattable number = value as IFormattable;
			if (number == null || value is DateTime)
			{
				return Convert.ToString(value, culture);
			}
			return FormatNumber(number, culture);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
			{
				return base.ConvertFrom(context, culture, value);
			}
			if (culture == null)
			{
				culture = CultureInfo.CurrentCulture;
			}
			if (text.Trim().Length == 0)
			{
				return null;
			}
			decimal number = ParseNumber(text, culture);
			return Convert.ChangeType(number, _numberType, culture);
		}

		internal virtual string FormatNumber(IFormattable number, CultureInfo culture)
		{
			return number.ToString(string.IsNullOrEmpty(_format) ? null : _format, culture);
		}

		/// <summary>
		/// Parses the text as a plain number of the culture after dropping every kind of space.
		/// Throws FormatException when the rest is not a number.
		/// </summary>
		internal virtual decimal ParseNumber(string text, CultureInfo culture)
		{
			return decimal.Parse(WithoutSpaces(text), NumberStyles.Number, culture);
		}

		internal static string WithoutSpaces(string text)
		{
			StringBuilder result = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				if (!char.IsWhiteSpace(c) && c != '\u00A0' && c != '\u202F')
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}

	/// <summary>
	/// A number kept as a fraction and shown as a percentage: 0.25 is shown as "25,00 %" with the
	/// default format "P", or "25%" with "#0%". Text is read back with or without the percent sign
	/// and divided by 100.
	/// </summary>
	public class PercentTypeConverter : NumberTypeConverter
	{
		public PercentTypeConverter(Type numberType) : this(numberType, "P")
		{
		}

		public PercentTypeConverter(Type numberType, string format) : base(numberType)
		{
			Format = format;
		}

		internal override decimal ParseNumber(string text, CultureInfo culture)
		{
			string number = text.Replace(culture.NumberFormat.PercentSymbol, string.Empty);
			return base.ParseNumber(number, culture) / 100m;
		}
	}

	/// <summary>
	/// An amount of money shown in the culture's currency format ("1 234,50 Kč" in cs-CZ). Text is
	/// read back with or without the currency symbol.
	/// </summary>
	public class CurrencyTypeConverter : NumberTypeConverter
	{
		public CurrencyTypeConverter(Type numberType) : base(numberType)
		{
			Format = "C";
		}

		internal override decimal ParseNumber(string text, CultureInfo culture)
		{
			string number = text.Replace(culture.NumberFormat.CurrencySymbol, string.Empty);
			return base.ParseNumber(number, culture);
		}
	}
}

namespace SL2005.ComponentModel.Validator
{
	/// <summary>
	/// Turns values into the text a user sees and user text back into values.
	/// </summary>
	public interface IValidator
	{
		/// <summary>
		/// Whether free text is converted into a value. When false, only the display strings of a
		/// bound ValueMapping (the entries of a pick list) are accepted.
		/// </summary>
		bool AllowStringConversion { get; set; }

		string ValueToDisplayString(object value);

		/// <summary>
		/// Reads user text. False when the text gives no valid value; the value is then null.
		/// </summary>
		bool TryStringToValue(string text, out object value);
	}

	/// <summary>
	/// Validator of one value type: null allowed or not, an optional range (MinimumValue,
	/// MaximumValue), an optional TypeConverter for text, and an optional ValueMapping that gives
	/// values display strings of their own.
	/// </summary>
	public class ValidatorBase : IValidator
	{
		private Type _valueType;
		private bool _allowNull;
		private bool _allowStringConversion = true;
		private TypeConverter _typeConverter;
		private object _minimumValue;
		private object _maximumValue;
		private ValueMapping _mapping;

		protected ValidatorBase(Type valueType)
		{
			_valueType = valueType;
		}

		public bool AllowNull
		{
			get { return _allowNull; }
			set { _allowNull = value; }
		}

		public bool AllowStringConversion
		{
			get { return _allowStringConversion; }
			set { _allowStringConversion = value; }
		}

		/// <summary>
		/// Converter between values and text; without one the standard converter of the value type
		/// is used.
		/// </summary>
		public TypeConverter TypeConverter
		{
			get { return _typeConverter; }
			set { _typeConverter = value; }
		}

		public object MinimumValue
		{
			get { return _minimumValue; }
			set { _minimumValue = value; }
		}

		public object MaximumValue
		{
			get { return _maximumValue; }
			set { _maximumValue = value; }
		}

		protected Type ValueType
		{
			get { return _valueType; }
		}

		internal ValueMapping Mapping
		{
			get { return _mapping; }
			set { _mapping = value; }
		}

		public virtual string ValueToDisplayString(object value)
		{
			if (value == null || value is DBNull)
			{
				return string.Empty;
			}
			if (_mapping != null)
			{
				int index = _mapping.IndexOfValue(value);
				if (index >= 0)
				{
					return _mapping.DisplayStringList[index];
				}
			}
			if (_typeConverter != null && _typeConverter.CanConvertTo(typeof(string)))
			{
				return _typeConverter.ConvertToString(null, CultureInfo.CurrentCulture, value);
			}
			if (value is DateTime && ((DateTime)value).TimeOfDay == TimeSpan.Zero)
			{
				// A date without a time of day is shown as the date alone.
				return ((DateTime)value).ToString("d", CultureInfo.CurrentCulture);
			}
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		public virtual bool TryStringToValue(string text, out object value)
		{
			value = null;
			if (text == null)
			{
				text = string.Empty;
			}
			if (_mapping != null)
			{
				int index = _mapping.IndexOfDisplayString(text);
				if (index >= 0)
				{
					value = ToValueType(_mapping.ValueList[index]);
					return IsValidValue(value);
				}
			}
			string trimmed = text.Trim();
			if (trimmed.Length == 0)
			{
				if (_allowNull)
				{
					return true;
				}
				if (_valueType == typeof(string))
				{
					value = string.Empty;
					return true;
				}
				return false;
			}
			if (!_allowStringConversion)
			{
				return false;
			}
			try
			{
				if (_typeConverter != null && _typeConverter.CanConvertFrom(typeof(string)))
				{
					value = _typeConverter.ConvertFromString(null, CultureInfo.CurrentCulture, trimmed);
				}
				else if (_valueType == typeof(string) || _valueType == typeof(object))
				{
					value = text;
				}
				else
				{
					value = TypeDescriptor.GetConverter(_valueType).ConvertFromString(null, CultureInfo.CurrentCulture, trimmed);
				}
				value = ToValueType(value);
			}
			catch (Exception)
			{
				// Converters report unreadable text with several exception types.
				value = null;
				return false;
			}
			if (!IsValidValue(value))
			{
				value = null;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Null only when AllowNull; otherwise within MinimumValue and MaximumValue when they are set.
		/// </summary>
		protected virtual bool IsValidValue(object value)
		{
			if (value == null)
			{
				return _allowNull;
			}
			IComparable comparable = value as IComparable;
			if (comparable != null && _minimumValue != null && comparable.CompareTo(ToValueType(_minimumValue)) < 0)
			{
				return false;
			}
			if (comparable != null && _maximumValue != null && comparable.CompareTo(ToValueType(_maximumValue)) > 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The value converted to the value type (null and DBNull give null). Throws when it cannot
		/// be converted.
		/// </summary>
		protected object ToValueType(object value)
		{
			if (value == null || value is DBNull)
			{
				return null;
			}
			if (_valueType == null || _valueType == typeof(object) || _valueType.IsInstanceOfType(value))
			{
				return value;
			}
			return Convert.ChangeType(value, _valueType, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// Pairs values with the texts shown for them (ValueList[i] is shown as DisplayStringList[i]).
	/// A bound validator shows the text for a value and maps a picked text back to its value.
	/// </summary>
	public class ValueMapping
	{
		private string[] _displayStringList;
		private IList _valueList;

		public string[] DisplayStringList
		{
			get { return _displayStringList; }
			set { _displayStringList = value; }
		}

		public IList ValueList
		{
			get { return _valueList; }
			set { _valueList = value; }
		}

		public void BindValidator(ValidatorBase validator)
		{
			validator.Mapping = this;
		}

		/// <summary>
		/// Index of the value in ValueList, comparing after converting it to the type of each entry;
		/// -1 when it is not there.
		/// </summary>
		internal int IndexOfValue(object value)
		{
			for (int i = 0; i < _valueList.Count && i < _displayStringList.Length; i++)
			{
				object entry = _valueList[i];
				if (object.Equals(entry, value))
				{
					return i;
				}
				if (entry != null && value is IConvertible && !(value is string))
				{
					try
					{
						if (object.Equals(entry, Convert.ChangeType(value, entry.GetType(), CultureInfo.InvariantCulture)))
						{
							return i;
						}
					}
					catch (Exception)
					{
						// A value of another kind is simply not in the list.
					}
				}
			}
			return -1;
		}

		internal int IndexOfDisplayString(string text)
		{
			for (int i = 0; i < _valueList.Count && i < _displayStringList.Length; i++)
			{
				if (string.Equals(_displayStringList[i], text, StringComparison.CurrentCulture))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
