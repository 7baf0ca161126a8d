// Stand-in for the cryptography part of the outside library SL2005, which no package registry
// serves: only the members the program calls, written from its callers (Limity).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SL2005.Security.Cryptography
{
	/// <summary>
	/// Checksum of a text and its rendering as text over an alphabet that the caller supplies.
	/// </summary>
	public class Checksum
	{
		public enum ChecksumType
		{
			Type1
		}

		private ChecksumType _algorithm = ChecksumType.Type1;
		private uint _number;

		public ChecksumType ChecksumAlgorithm
		{
			get { return _algorithm; }
			set { _algorithm = value; }
		}

		public uint ChecksumNumber
		{
			get { return _number; }
		}

		/// <summary>
		/// Type1 is the CRC-32 (polynomial 0xEDB88320) of the text's UTF-8 bytes.
		/// </summary>
		public void CalculateChecksum(string text)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Encoding.UTF8.GetBytes(text))
			{
				crc ^= b;
				for (int bit = 0; bit < 8; bit++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			_number = ~crc;
		}

		/// <summary>
		/// Writes the number in the base given by the length of the alphabet, one character of the
		/// alphabet a digit, least significant first.
		/// </summary>
		public string ChecksumToRandomText(uint number, string alphabet)
		{
			if (alphabet == null || alphabet.Length < 2)
				throw new ArgumentException("Abeceda musí mít alespoň dva znaky.", "alphabet");
			StringBuilder text = new StringBuilder();
			do
			{
				text.Append(alphabet[(int)(number % (uint)alphabet.Length)]);
				number /= (uint)alphabet.Length;
			}
			while (number > 0);
			return text.ToString();
		}
	}

	public class DES
	{
		/// <summary>
		/// DES-CBC with PKCS7 padding; key and IV are the first eight UTF-8 bytes of the password,
		/// padded with zeros. The result is Base64.
		/// </summary>
		public static string EncryptString(string text, string password)
		{
			byte[] key = new byte[8];
			byte[] pass = Encoding.UTF8.GetBytes(password);
			Array.Copy(pass, key, Math.Min(8, pass.Length));
			using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
			using (MemoryStream ms = new MemoryStream())
			{
				using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, key), CryptoStreamMode.Write))
				{
					byte[] data = Encoding.UTF8.GetBytes(text);
					cs.Write(data, 0, data.Length);
				}
				return Convert.ToBase64String(ms.ToArray());
			}
		}
	}
}
