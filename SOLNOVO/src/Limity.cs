/*
 * Works out which product features and limits a license allows, from a license number, an optional
 * second activation number and lookup codes kept in a settings XML document. It also decides when
 * to contact an update service. SetUp loads the document first, because every lookup and write
 * goes through it. It then runs Set to decode the license number's leading characters and SetMSL
 * to decode the second number. Verify accepts a new second number only if it passes a checksum,
 * then saves it and decodes it again. CheckVersion compares stored counters, dates and the host
 * name to decide whether to run TryCheckUpdate, then saves the document. The properties read back
 * the decoded state.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using SL2005.Security.Cryptography;
using Registry;
using static SOLNOVO.Execution;
using System.Net.NetworkInformation;
using XmlServer.Providers;

namespace SOLNOVO
{
	/// <summary>
	/// Summary description for Limity.
	/// </summary>
	public class Limity
	{
		/// <summary>
		/// User counts filled in only by SetMSL: the multi pair when the second number has the
		/// multi code, the sit pair when it has the sit code, otherwise zero.
		/// </summary>
		private int _multiCP = 0;
		private int _sitCP = 0;
		private int _multiKJ = 0;
		private int _sitKJ = 0;

		private bool _prikazy = false;
		private bool _zahranicni = false;
		private bool _cr = false;
		private bool _evropa = false;
		private bool _slovensko = false;
		private bool _mesta = false;
		private bool _okresy = false;

		private bool _failed = false;
		private bool _update = false;
		private bool _mapmissing = false;
		private bool _prikazyEnabled = false;

		XmlDocument document;
		private const string _fileName = "settings.xml";

		private string _user = "";
		private string _organization = "";
		private string _number = "";
		private string _number2 = "";
		private string _jizdyText = "";
		private string _prikazyText = "";

		/// <summary>
		/// Vehicle limit taken from the first character of the license number; it stays at 1 when
		/// no code matches.
		/// </summary>
		private int _auta = 1;

		private string _textKJL = "";
		private string _textCPL = "";

		/// <summary>
		/// Person limit taken from the second character of the license number; it stays at 3 when
		/// no code matches.
		/// </summary>
		private int _osoby = 3;

		private bool _demo = true;
		private bool _jizdy = true;
		private string _version = "VSNET1.1";
		private string _message = "";

		private string _year = "";
		private string _nfr = "";

		private bool _jizdyEnabled = true;

		public Limity(string user, string organization, string number)
		{
			_user = user;
			_organization = organization;
			_number = number;
			Set();
		}

		public Limity()
		{
		}

		/// <summary>
		/// Returns false without decoding anything when no settings file exists. Otherwise it
		/// decodes the license number, reads the stored second number and decodes that as well.
		/// </summary>
		public bool SetUp(string user, string organization, string number)
		{
			_user = user;
			_organization = organization;
			_number = number;
			if (!LoadDocument()) return false;
			Set();
			_number2 = Select("/setting/number2");
			SetMSL();
			return true;
		}

		/// <summary>
		/// Matches slices of the license number against codes read from the settings document. The
		/// number needs at least five characters for the Substring calls. Comparisons are
		/// case-sensitive, and a missing code node reads as empty text, which a one-character slice
		/// never equals. Example: for a number whose characters 2 to 4 are "N07", _year is read
		/// from /setting/y07, and because character 2 is "n" when lowercased, _nfr is read from
		/// /setting/n07.
		/// </summary>
		private void Set()
		{
			// A trial number clears the stored second number and saves at once, so the SetMSL call
			// in SetUp finds it empty and returns without granting anything.
			if (_number.Equals("TRIAL"))
			{
				_demo = true;
				_jizdy = true;
				_jizdyText = "demoverze";
				_prikazyText = "demoverze";
				_cr = true;
				Update("/setting/number2","");
				SaveDocument();
				return;
			}
			else _demo = false;

			// Map flags are cleared here so that only SetMSL can switch them on again for a
			// licensed number.
			_cr = false;
			_evropa = false;
			_slovensko = false;

			string nSLK = _number.Substring(0,1);

			_year = Select("/setting/y" + _number.Substring(3,2).ToLower());
			if (_number.Substring(2,1).ToLower().Equals("n")) _nfr = Select("/setting/" + _number.Substring(2,3).ToLower());

			if (nSLK.Equals(Select("/setting/jn")))
			{
				_jizdy = false;
				_auta = 0;
			}
			else if (nSLK.Equals(Select("/setting/j1")))
			{
				_jizdy = true;
				_auta = 1;
				_jizdyText = Select("/setting/jl1");
			}
			else if(nSLK.Equals(Select("/setting/j2")))
			{
				_jizdy = true;
				_auta = 2;
				_jizdyText = Select("/setting/jl2");
			}
			else if(nSLK.Equals(Select("/setting/j3")))
			{
				_jizdy = true;
				_auta = 3;
				_jizdyText = Select("/setting/jl3");
			}
			else if(nSLK.Equals(Select("/setting/j4")))
			{
				_jizdy = true;
				_auta = 4;
				_jizdyText = Select("/setting/jl4");
			}
			else if(nSLK.Equals(Select("/setting/j5")))
			{
				_jizdy = true;
				_auta = 5;
				_jizdyText = Select("/setting/jl5");
			}
			else if(nSLK.Equals(Select("/setting/j15")))
			{
				_jizdy = true;
				_auta = 15;
				_jizdyText = Select("/setting/jl15");
			}
			else if(nSLK.Equals(Select("/setting/ji")))
			{
				_jizdy = true;
				_auta = 10000;
				_jizdyText = Select("/setting/jli");
			}

			// The second character picks the person tier. The cz codes give the same limits as the
			// ct codes and also set the foreign flag.
			nSLK = _number.Substring(1,1);
			if (nSLK.Equals(Select("/setting/cn")))
			{
				_prikazy = false;
				_osoby = 0;
			}
			else if (nSLK.Equals(Select("/setting/ct3")))
			{
				_prikazy = true;
				_osoby = 3;
				_prikazyText = Select("/setting/ctl3");
			}
			else if(nSLK.Equals(Select("/setting/ct10")))
			{
				_prikazy = true;
				_osoby = 10;
				_prikazyText = Select("/setting/ctl10");
			}
			else if(nSLK.Equals(Select("/setting/ct20")))
			{
				_prikazy = true;
				_osoby = 20;
				_prikazyText = Select("/setting/ctl20");
			}
			else if(nSLK.Equals(Select("/setting/cti")))
			{
				_prikazy = true;
				_osoby = 10000;
				_prikazyText = Select("/setting/ctli");
			}
			else if (nSLK.Equals(Select("/setting/cz3")))
			{
				_prikazy = true;
				_osoby = 3;
				_zahranicni = true;
				_prikazyText = Select("/setting/czl3");
			}
			else if(nSLK.Equals(Select("/setting/cz10")))
			{
				_prikazy = true;
				_osoby = 10;
				_zahranicni = true;
				_prikazyText = Select("/setting/czl10");
			}
			else if(nSLK.Equals(Select("/setting/cz20")))
			{
				_prikazy = true;
				_osoby = 20;
				_zahranicni = true;
				_prikazyText = Select("/setting/czl20");
			}
			else if(nSLK.Equals(Select("/setting/czi")))
			{
				_prikazy = true;
				_osoby = 10000;
				_zahranicni = true;
				_prikazyText = Select("/setting/czli");
			}
		}

		public bool Verify(string number2, string firstPart, string check)
		{
			return CheckNumber2(number2,firstPart,check);
		}

		/// <summary>
		/// The checksum covers the license number followed by firstPart. It is turned into text
		/// with the key read from /setting/checksum, and the license number's first character is
		/// appended. Only an exact match with check stores the second number, saves it and decodes
		/// it.
		/// </summary>
		private bool CheckNumber2(string number2, string firstPart, string check)
		{
			string keyStr = Select("/setting/checksum");
			Checksum cs = new Checksum();
			cs.ChecksumAlgorithm = Checksum.ChecksumType.Type1;
			cs.CalculateChecksum(_number + firstPart);
			uint num4 = cs.ChecksumNumber;

			if((cs.ChecksumToRandomText(num4, keyStr) + _number.Substring(0,1)).Equals(check))
			{
				_number2 = number2;
				Update("/setting/number2",_number2);
				SaveDocument();
				SetMSL();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Looks for host.settings.xml first and falls back to settings.xml. It returns false only
		/// when neither exists.
		/// </summary>
		private bool LoadDocument()
		{
			// host first
			string checkFileName = "host.settings.xml";
			if (!Xml.FileExists(checkFileName))
				checkFileName = _fileName;

			if (!Xml.FileExists(checkFileName)) return false;

			document = Xml.Document(checkFileName);
			return true;
		}

		/// <summary>
		/// Always writes to host.settings.xml. After the first save, later loads find that copy
		/// instead of settings.xml.
		/// </summary>
		private void SaveDocument()
		{
			string checkFileName = "host.settings.xml";
			Xml.DocumentSave(document,checkFileName);
		}

		/// <summary>
		/// Returns empty text for a missing node instead of throwing, so the decoding code can
		/// compare results directly.
		/// </summary>
		private string Select(string xpath)
		{
			XmlNode node = document.SelectSingleNode(xpath);
			if (node == null) return string.Empty;
			return node.InnerText;
		}

		/// <summary>
		/// The node must exist, because its InnerText is assigned without a null check.
		/// </summary>
		private void Update(string xpath, string text)
		{
			XmlNode node = document.SelectSingleNode(xpath);
			node.InnerText = text;
		}

		/// <summary>
		/// An empty second number leaves every earlier value unchanged. Otherwise it needs at least
		/// 23 characters. Character 12 selects the multi code, the sit code or the nosm code.
		/// </summary>
		private void SetMSL()
		{
			if (_number2.Equals("")) return;
			_sitKJ = 0;
			_sitCP = 0;
			_multiKJ = 0;
			_multiCP = 0;
			_mesta = false;
			_okresy = false;

			string check = _number2.Substring(12,1);
			if (!check.Equals(Select("/setting/nosm")))
			{
				// Joins characters 22, 4 and 13 and parses the result as a decimal number.
				// Example: "997" gives 1000 - 997 = 3, and because that is under 5 the pc4 suffix
				// is used. Text that is not a number throws, the exception is caught, and the
				// counts stay at zero.
				string hexStr = _number2.Substring(22,1) + _number2.Substring(4,1) + _number2.Substring(13,1);
				try
				{
					int numall = 1000 - Convert.ToInt32(hexStr);

					if (check.Equals(Select("/setting/m3")))
					{
						_multiKJ = numall;
						_multiCP = numall;
						_textKJL = Select("/setting/minfo") + " " + numall.ToString() + " ";
						if (numall < 5) _textKJL += Select("/setting/pc4");
						else _textKJL += Select("/setting/pc5");
						_textCPL = _textKJL;
					}
					else if (check.Equals(Select("/setting/s3")))
					{
						_sitKJ = numall;
						_sitCP = numall;
						_textKJL = Select("/setting/sinfo") + " " + numall.ToString() + " ";
						if (numall < 5) _textKJL += Select("/setting/pc4");
						else _textKJL += Select("/setting/pc5");
						_textCPL = _textKJL;
					}
				}
				catch{}
			}

			// mapy
			check = _number2.Substring(6,1);
			// Character 6 is looked up in the /setting/map1 string, and its position there is read
			// as bit flags. Example: position 5 is 1 | 4, which turns on the Czech and Europe
			// maps.
			int mapnum = Select("/setting/map1").IndexOf(check);
			if ((mapnum & 1) == 1) _cr = true;
			if ((mapnum & 2) == 2) _slovensko = true;
			if ((mapnum & 4) == 4) _evropa = true;
			if ((mapnum & 8) == 8) _mesta = true;
		}

		/// <summary>
		/// A contact is needed when any of these holds: the stored run value is "0"; this is the
		/// first start (no datefirst yet); sent is 0; sent is 1 and the license is not a demo; sent
		/// is 2 and the interval has passed; or the machine name differs from the stored host. The
		/// document is saved in every case, so the first-start dates are kept.
		/// </summary>
		public void CheckVersion()
		{
			bool criteria = false;

			// check
			int sent = Convert.ToInt32(Select("/setting/sent"));
			
			if (Select("/setting/run").Equals("0")) criteria = true;

			// first
			if (Select("/setting/datefirst").Equals(""))
			{
				criteria = true;
				Update("/setting/datefirst",DateTime.Now.ToShortDateString());
				Update("/setting/datelast",DateTime.Now.ToShortDateString());
			}

			// require
			if (sent == 0) criteria = true;
			if (sent == 1 && ! _demo) criteria = true;
			if (sent == 2) 
			{
				// last + num
				DateTime last = Convert.ToDateTime(Select("/setting/datefirst"));
				// Dates are stored with the current culture's short format and parsed back with
				// the same culture. Example: with interval "30", a contact is due once more than
				// 30 days have passed since datefirst.
				last = last.AddDays(Convert.ToDouble(Select("/setting/interval")));
				if (DateTime.Now.CompareTo(last) > 0) criteria = true;
			}

			// changed pc
			if (! Select("/setting/host").Equals(Environment.MachineName)) criteria = true;

			// ok - check
			if (criteria) TryCheckUpdate();
			
			SaveDocument();
		}

		/// <summary>
		/// Clears the outcome fields, then reads optional proxy settings from a nested key under
		/// HKEY_CURRENT_USER\Software. Each value that is missing keeps its default.
		/// </summary>
		private void TryCheckUpdate()
		{
			string address = "";
			int port = 0;
			string user = "";
			string pass = "";
			string domain = "";
			bool proxyUsed = false;

			_failed = false;
			_update = false;
			_message = "";

			QuickRegistry reg = new QuickRegistry();

			if (reg.OpenKey("HKEY_CURRENT_USER","Software",false))
				if (reg.OpenKeyFromCurrentKey("Selnenia",false))
					if (reg.OpenKeyFromCurrentKey("Firemni doprava",false))
					{
						if (reg.GetValue("ProxyAddress") != null) address = reg.GetValue("ProxyAddress").ToString();
						if (reg.GetValue("ProxyPort") != null) port = Convert.ToInt32(reg.GetValue("ProxyPort"));
						if (reg.GetValue("ProxyUserName") != null) user = Convert.ToString(reg.GetValue("ProxyUserName"));
						if (reg.GetValue("ProxyUserPass") != null) 
						{
							string temppass = Convert.ToString(reg.GetValue("ProxyUserPass"));
							try
							{
								// If the stored proxy password fails to decrypt, it stays empty
								// instead of stopping the check.
								pass = CrpProvider20.Decrypt(temppass);
							}
							catch{}
						}
						if (reg.GetValue("ProxyDomain") != null) domain = Convert.ToString(reg.GetValue("ProxyDomain"));
						// Any stored value other than "0" turns the proxy on.
						if (reg.GetValue("ProxyUsed") != null) proxyUsed = !(Convert.ToString(reg.GetValue("ProxyUsed")) == "0"); 
					}

			WebProxy proxy;
			if (proxyUsed)
			{
				proxy = new WebProxy(address,port);
				// With a domain, the credential carries user, password and domain; without one, it
				// carries only user and password.
				if (domain != "") proxy.Credentials = new NetworkCredential(user,pass,domain);
				else proxy.Credentials = new NetworkCredential(user,pass);
			}
			else 
				proxy = new WebProxy();

			string data = MainForm._appVersion + ";" + MainForm._kjVersion + ";" + MainForm._cpVersion;
			// The license numbers, machine and user details and the first-run date are joined with
			// semicolons and encrypted with _version as the key.
			data = DES.EncryptString(_number + ";" + _number2 + ";" + Environment.MachineName + ";" + Environment.OSVersion + ";" + Environment.UserName + ";" + Environment.Version + ";" + Select("/setting/datefirst") + ";" + _user + ";" + _organization, _version);

			string result = "";
			bool connectErr = false;
			try
			{
				SOLNOVO.cz.firemnidoprava.www.updates updater = new SOLNOVO.cz.firemnidoprava.www.updates();
				updater.Proxy = proxy;
				updater.Timeout = 40000;
			}
			catch
			{
				connectErr = true;
			}

			// When creating the service client fails, the check counts as failed only if the
			// stored run value is already "0".
			if (connectErr)
				if (Select("/setting/run").Equals("0")) _failed = true;
				else _failed = false;
			else
			{
				Update("/setting/host",Environment.MachineName);
				Update("/setting/datelast",DateTime.Now.ToShortDateString());
				// Records that a contact happened, so the next CheckVersion follows the sent
				// rules: 1 for a demo, 2 for a full license.
				if (_demo) Update("/setting/sent","1");
				else Update("/setting/sent","2");

				if (result.Length > 0)
				{
					// The reply is split on semicolons. Field 0 is the run status, where "0" marks
					// the check as failed, and it is stored. Field 1 equal to "1" flags an update.
					// Field 2 is a message. Example: "1;1;text" means not failed, run stored as 1,
					// update flagged, and the message "text".
					string[] results = result.Split(';');
					if (results.Length > 0)
					{
						if (results[0].Equals("0")) _failed = true;
						else _failed = false;
						Update("/setting/run",results[0]);
					}
					if (results.Length > 1 && results[1].Equals("1")) _update = true;
					if (results.Length > 2) _message = results[2];
				}

			}
		}

		public string Year
		{
			get
			{
				return _year;
			}
		}

		public string NFR
		{
			get
			{
				return _nfr;
			}
		}

		public string JizdyText
		{
			get
			{
				return _jizdyText;
			}
		}

		public string PrikazyText
		{
			get
			{
				return _prikazyText;
			}
		}

		public string User
		{
			get
			{
				return _user;
			}
		}

		public string Company
		{
			get
			{
				return _organization;
			}
		}

		public string Number
		{
			get
			{
				return _number;
			}
		}

		/// <summary>
		/// Callers can set or reset the outcome of the last update check through this property and
		/// the next two.
		/// </summary>
		public bool Failed
		{
			get
			{
				return _failed;
			}
			set
			{
				_failed = value;
			}
		}

		public bool Updates
		{
			get
			{
				return _update;
			}
			set
			{
				_update = value;
			}
		}

		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				_message = value;
			}
		}

		public string Number2
		{
			get
			{
				return _number2;
			}
		}

		public bool Jizdy
		{
			get
			{
				return _jizdy;
			}
		}

		public bool Prikazy
		{
			get
			{
				return _prikazy;
			}
		}

		public bool JizdyEnabled
		{
			get
			{
				return _jizdyEnabled;
			}
			set
			{
				_jizdyEnabled = value;
			}
		}

		public bool PrikazyEnabled
		{
			get
			{
				return _prikazyEnabled;
			}
			set
			{
				_prikazyEnabled = value;
			}
		}

		public bool ZahranicniCP
		{
			get
			{
				return _zahranicni;
			}
		}

		public bool Demo
		{
			get
			{
				return _demo;
			}
		}

		public bool MapaCR
		{
			get
			{
				return _cr;
			}
		}

		/// <summary>
		/// True only when the Czech map is licensed and the caller has not marked the map as
		/// missing.
		/// </summary>
		public bool Mapy
		{
			get
			{
				return !_mapmissing && _cr;
			}
		}

		public bool MapMissing
		{
			get
			{
				return _mapmissing;
			}
			set
			{
				_mapmissing = value;
			}
		}

		public bool MapaEvropa
		{
			get
			{
				return _evropa;
			}
		}

		public bool MapaSlovensko
		{
			get
			{
				return _slovensko;
			}
		}

		public bool MapaMesta
		{
			get
			{
				return _mesta;
			}
		}

		public bool MapaOkresy
		{
			get
			{
				return _okresy;
			}
		}

		/// <summary>
		/// Vehicle limit from Set, or 0 when the jn code matched.
		/// </summary>
		public int Auta
		{
			get
			{
				return _auta;
			}
		}

		public int Osoby
		{
			get
			{
				return _osoby;
			}
		}

		/// <summary>
		/// These four counts are all zero unless SetMSL decoded a multi or sit code.
		/// </summary>
		public int SitKJ
		{
			get
			{
				return _sitKJ;
			}
		}

		public int MultiKJ
		{
			get
			{
				return _multiKJ;
			}
		}

		public int SitCP
		{
			get
			{
				return _sitCP;
			}
		}

		public int MultiCP
		{
			get
			{
				return _multiCP;
			}
		}

		/// <summary>
		/// Holds the same text as TextKJL, because SetMSL copies one into the other.
		/// </summary>
		public string TextCPL
		{
			get
			{
				return _textCPL;
			}
		}

		public string TextKJL
		{
			get
			{
				return _textKJL;
			}
		}
	}
}
