using System;

namespace SOLNOVO.Utility
{
	/// <summary>
	/// Helpers for texts.
	/// </summary>
	public class StringUtils
	{
		/// <summary>A new identifier no other call gives, 32 hexadecimal digits.</summary>
		public static string createUniqueId()
		{
			return Guid.NewGuid().ToString("N");
		}
	}
}
