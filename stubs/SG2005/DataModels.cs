// Stand-in for SG2005.DataModels of the outside grid library SG2005 (shaped like SourceGrid 2),
// which no package registry serves: the editors of the cells. Each is a validator of SL2005 (value
// type, null, range, converter, value mapping) that also makes the control placed over the cell
// while it is edited. Written from the program's callers (ColumnStyle, PropertyStyle,
// ReportColStyle, Jizdy, Prikaz).
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SL2005.ComponentModel.Validator;
using SL2005.Windows.Forms;
using ContentAlignment = SL2005.Drawing.ContentAlignment;

namespace SG2005.DataModels
{
	public interface IDataModel : IValidator
	{
		/// <summary>
		/// Whether the cells using this model can be changed by the user.
		/// </summary>
		bool EnableEdit { get; set; }

		/// <summary>
		/// What opens the editor.
		/// </summary>
		EditableMode EditableMode { get; set; }
	}

	/// <summary>
	/// Base of the editors: the validator of the value type plus the editing control.
	/// </summary>
	public abstract class EditorBase : ValidatorBase, IDataModel
	{
		private bool _enableEdit = true;
		private EditableMode _editableMode = EditableMode.Default;

		internal EditorBase(Type valueType) : base(valueType)
		{
		}

		public bool EnableEdit
		{
			get { return _enableEdit; }
			set { _enableEdit = value; }
		}

		public EditableMode EditableMode
		{
			get { return _editableMode; }
			set { _editableMode = value; }
		}

		/// <summary>
		/// A new control showing the value, or null for cells edited without one (check boxes).
		/// </summary>
		internal abstract Control CreateControl(object value, Font font, ContentAlignment alignment);

		/// <summary>
		/// The value in the control: the old value when the user changed nothing there; false when
		/// the control holds no valid value.
		/// </summary>
		internal abstract bool TryGetValue(Control control, object oldValue, out object value);

		/// <summary>
		/// Starts the control's text with the character that opened the editor.
		/// </summary>
		internal virtual void StartTyping(Control control, char c)
		{
		}

		/// <summary>
		/// Whether Up and Down end the edit and move the focus (true for text boxes; combo boxes
		/// and the time picker use them themselves).
		/// </summary>
		internal virtual bool ArrowsLeaveEditor
		{
			get { return false; }
		}
	}

	/// <summary>
	/// Edits the value as text in a TextBox; the text is read back through the TypeConverter, or
	/// the standard converter of the value type, in the current culture.
	/// </summary>
	public class EditorTextBox : EditorBase
	{
		public EditorTextBox(Type valueType) : base(valueType)
		{
		}

		internal override Control CreateControl(object value, Font font, ContentAlignment alignment)
		{
			TextBox box = new TextBox();
			box.AutoSize = false;
			box.BorderStyle = BorderStyle.FixedSingle;
			box.Font = font;
			switch (alignment)
			{
				case ContentAlignment.MiddleCenter:
					box.TextAlign = HorizontalAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					box.TextAlign = HorizontalAlignment.Right;
					break;
				default:
					box.TextAlign = HorizontalAlignment.Left;
					break;
			}
			box.Text = ValueToDisplayString(value).Trim();
			box.Tag = box.Text;
			box.KeyPress += new KeyPressEventHandler(OnKeyPress);
			return box;
		}

		internal override bool TryGetValue(Control control, object oldValue, out object value)
		{
			TextBox box = (TextBox)control;
			if (box.Text == (string)box.Tag)
			{
				value = oldValue;
				return true;
			}
			return TryStringToValue(box.Text, out value);
		}

		internal override void StartTyping(Control control, char c)
		{
			if (AcceptsChar(c))
			{
				TextBox box = (TextBox)control;
				box.Text = c.ToString();
				box.SelectionStart = box.Text.Length;
			}
		}

		internal override bool ArrowsLeaveEditor
		{
			get { return true; }
		}

		internal virtual bool AcceptsChar(char c)
		{
			return true;
		}

		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !AcceptsChar(e.KeyChar))
			{
				e.Handled = true;
			}
		}
	}

	/// <summary>
	/// A text box for numbers whose typing is limited by NumericCharStyle.
	/// </summary>
	public class EditorTextBoxNumeric : EditorTextBox
	{
		private NumericCharStyle _numericCharStyle = NumericCharStyle.None;

		public EditorTextBoxNumeric(Type valueType) : base(valueType)
		{
		}

		public NumericCharStyle NumericCharStyle
		{
			get { return _numericCharStyle; }
			set { _numericCharStyle = value; }
		}

		internal override bool AcceptsChar(char c)
		{
			switch (_numericCharStyle)
			{
				case NumericCharStyle.Integer:
					return char.IsDigit(c) || c == '-';
				case NumericCharStyle.StandardIntegerChars:
					return char.IsDigit(c) || c == '-' || c == '+' || c == ' ';
				default:
					return true;
			}
		}
	}

	/// <summary>
	/// Picks the value from a list of standard values in a ComboBox; each value is listed by its
	/// display string (a bound ValueMapping gives them). With standardValuesExclusive, or when
	/// AllowStringConversion is off, only listed values can be picked; otherwise text may be typed.
	/// </summary>
	public class EditorComboBox : EditorBase
	{
		private IList _standardValues;
		private bool _standardValuesExclusive;

		public EditorComboBox(Type valueType, IList standardValues, bool standardValuesExclusive) : base(valueType)
		{
			_standardValues = standardValues;
			_standardValuesExclusive = standardValuesExclusive;
		}

		internal override Control CreateControl(object value, Font font, ContentAlignment alignment)
		{
			ComboBox combo = new ComboBox();
			combo.Font = font;
			bool listOnly = _standardValuesExclusive || !AllowStringConversion;
			combo.DropDownStyle = listOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			foreach (object standard in _standardValues)
			{
				combo.Items.Add(ValueToDisplayString(standard));
			}
			int index = IndexOfStandardValue(value);
			combo.SelectedIndex = index;
			if (index < 0 && !listOnly)
			{
				combo.Text = ValueToDisplayString(value);
			}
			combo.Tag = combo.Text;
			return combo;
		}

		internal override bool TryGetValue(Control control, object oldValue, out object value)
		{
			ComboBox combo = (ComboBox)control;
			if (combo.Text == (string)combo.Tag)
			{
				value = oldValue;
				return true;
			}
			if (combo.SelectedIndex >= 0)
			{
				value = ToValueType(_standardValues[combo.SelectedIndex]);
				return IsValidValue(value);
			}
			if (combo.DropDownStyle == ComboBoxStyle.DropDown)
			{
				return TryStringToValue(combo.Text, out value);
			}
			value = null;
			return false;
		}

		protected override bool IsValidValue(object value)
		{
			if (!base.IsValidValue(value))
			{
				return false;
			}
			return !_standardValuesExclusive || value == null || IndexOfStandardValue(value) >= 0;
		}

		private int IndexOfStandardValue(object value)
		{
			if (value == null || value is DBNull)
			{
				return -1;
			}
			for (int i = 0; i < _standardValues.Count; i++)
			{
				try
				{
					if (object.Equals(ToValueType(_standardValues[i]), ToValueType(value)))
					{
						return i;
					}
				}
				catch (Exception)
				{
					// A value that does not convert to the value type is not in the list.
				}
			}
			return -1;
		}
	}

	/// <summary>
	/// A time of day (DateTime) shown and typed as hours and minutes ("8:30", also "8.30", "8" or
	/// "0830") in a text box. An edited value keeps the date part of the old value; a new one takes
	/// today's date.
	/// </summary>
	public class EditorTime : EditorTextBox
	{
		private static readonly string[] TimeFormats = { "H:mm", "H.mm", "H,mm", "H:mm:ss", "%H", "HHmm" };

		public EditorTime() : base(typeof(DateTime))
		{
			AllowNull = true;
		}

		public override string ValueToDisplayString(object value)
		{
			if (value is DateTime)
			{
				return ((DateTime)value).ToString("t", CultureInfo.CurrentCulture);
			}
			return base.ValueToDisplayString(value);
		}

		public override bool TryStringToValue(string text, out object value)
		{
			value = null;
			string trimmed = text == null ? string.Empty : text.Trim();
			if (trimmed.Length == 0)
			{
				return AllowNull;
			}
			DateTime time;
			if (!DateTime.TryParseExact(trimmed, TimeFormats, CultureInfo.CurrentCulture, DateTimeStyles.None, out time))
			{
				return false;
			}
			value = DateTime.Today.Add(time.TimeOfDay);
			return IsValidValue(value);
		}

		internal override bool TryGetValue(Control control, object oldValue, out object value)
		{
			if (!base.TryGetValue(control, oldValue, out value))
			{
				return false;
			}
			if (value is DateTime && oldValue is DateTime)
			{
				value = ((DateTime)oldValue).Date.Add(((DateTime)value).TimeOfDay);
			}
			return true;
		}
	}

	/// <summary>
	/// Model of a check box cell: a bool, changed by clicking, with no editing control.
	/// </summary>
	internal class CheckBoxModel : EditorBase
	{
		internal CheckBoxModel() : base(typeof(bool))
		{
		}

		internal override Control CreateControl(object value, Font font, ContentAlignment alignment)
		{
			return null;
		}

		internal override bool TryGetValue(Control control, object oldValue, out object value)
		{
			value = oldValue;
			return true;
		}
	}
}
