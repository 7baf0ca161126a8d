// Stand-in for the outside library "Registry" (QuickRegistry), which no package registry serves.
// Only the members the program calls; the work is handed on to Microsoft.Win32.Registry, which
// Mono keeps in files under the user's profile.
using System;
using Microsoft.Win32;

namespace Registry
{
	/// <summary>
	/// Walks the registry one key at a time: OpenKey starts at a hive, the other calls go on from
	/// the key opened last. Failures set Error and ErrorMessage instead of throwing.
	/// </summary>
	public class QuickRegistry
	{
		private RegistryKey _current;
		private bool _error;
		private string _errorMessage = "";

		public bool Error
		{
			get { return _error; }
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
		}

		public bool OpenKey(string root, string key, bool writable)
		{
			RegistryKey hive = Hive(root);
			if (hive == null) return Fail("Neznámá větev registru " + root);
			return Open(hive, key, writable);
		}

		public bool OpenKeyFromCurrentKey(string key, bool writable)
		{
			if (_current == null) return Fail("Není otevřen žádný klíč.");
			return Open(_current, key, writable);
		}

		/// <summary>
		/// Creates the key under the current one (or opens it when it exists) and makes it current.
		/// </summary>
		public bool CreateKey(string key, bool fromCurrentKey, bool writable)
		{
			RegistryKey parent = fromCurrentKey ? _current : Microsoft.Win32.Registry.CurrentUser;
			if (parent == null) return Fail("Není otevřen žádný klíč.");
			try
			{
				_current = parent.CreateSubKey(key);
				return Succeed();
			}
			catch (Exception exc)
			{
				return Fail(exc.Message);
			}
		}

		public object GetValue(string name)
		{
			if (_current == null) return null;
			return _current.GetValue(name);
		}

		public void SetValue(string name, string value)
		{
			if (_current == null)
			{
				Fail("Není otevřen žádný klíč.");
				return;
			}
			try
			{
				_current.SetValue(name, value);
				Succeed();
			}
			catch (Exception exc)
			{
				Fail(exc.Message);
			}
		}

		private bool Open(RegistryKey parent, string key, bool writable)
		{
			try
			{
				RegistryKey opened = parent.OpenSubKey(key, writable);
				if (opened == null) return Fail("Klíč " + key + " neexistuje.");
				_current = opened;
				return Succeed();
			}
			catch (Exception exc)
			{
				return Fail(exc.Message);
			}
		}

		private static RegistryKey Hive(string root)
		{
			if (root.ToUpper() == "HKEY_CURRENT_USER") return Microsoft.Win32.Registry.CurrentUser;
			return null;
		}

		private bool Succeed()
		{
			_error = false;
			_errorMessage = "";
			return true;
		}

		private bool Fail(string message)
		{
			_error = true;
			_errorMessage = message;
			return false;
		}
	}
}
