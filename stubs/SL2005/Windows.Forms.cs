// Stand-in for SL2005.Windows.Forms of the outside library SL2005, which no package registry
// serves: the character filter of the grid's numeric text box (SG2005 EditorTextBoxNumeric).
namespace SL2005.Windows.Forms
{
	/// <summary>
	/// Which characters the numeric editor lets the user type.
	/// </summary>
	public enum NumericCharStyle
	{
		/// <summary>No filter: every character may be typed; the value is checked when the edit ends.</summary>
		None,
		/// <summary>Digits and the minus sign.</summary>
		Integer,
		/// <summary>Digits, the signs and spaces (the digit grouping of a written number).</summary>
		StandardIntegerChars
	}
}
