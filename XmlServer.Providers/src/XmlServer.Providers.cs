/*
 * Provides three things: fixed-key DES encryption of text to Base64 files and back, a SQL Server
 * executor driven by named command definitions in XML files, and an XML file loader and saver.
 * With their _type flag set, MSSqlProvider and XmlProvider read each configuration or data file as
 * its encrypted twin, which is the given name plus a trailing "c", and decrypt it through
 * CrpProvider20.DecryptFileToString. XmlProvider writes documents back through
 * CrpProvider20.Execute. An MSSqlProvider constructor loads the connection list and the command
 * definitions first; most Exec methods then look up a command by name, bind positional arguments
 * to its declared parameters and run it on the default connection. Each call opens its own
 * connection, and the methods returning a SqlDataReader leave the connection to close when the
 * reader closes.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Specialized;

namespace XmlServer.Providers
{
	public class CrpException : ApplicationException 
	{
		public CrpException(string msg) : base(msg) { }
	}

	/// <summary>
	/// Selects the conversion CrpProvider20.Execute performs; EFToM is rejected there.
	/// </summary>
	public enum Operation { 
		FToEF = 0, //File to Encrypted File
		MToEF = 1, //Memory Stream to Encrypted File
		EFToF = 2, //Encrypted File to File
		EFToM = 3  //Encrypted File to Stream
	};

	/// <summary>
	/// Static helpers around one fixed DES transform: Encrypt turns text into Base64 ciphertext and
	/// Decrypt reverses it, and the file and stream wrappers call these two.
	/// </summary>
	public class CrpProvider20 
	{
		public CrpProvider20() { }

		/// <summary>
		/// from and to are file paths converted with ToString, except for MToEF, where from must be
		/// a MemoryStream or the cast throws InvalidCastException. EFToM always throws, and a value
		/// outside the four enum members matches no case and does nothing.
		/// </summary>
		public static void Execute(Operation operation, object from, object to, object version) {
			switch (operation)
			{
				case Operation.FToEF:
					EncryptFile(from.ToString(), to.ToString(), version.ToString());
					break;
				case Operation.MToEF:
					EncryptMemoryStream((MemoryStream)from, to.ToString(), version.ToString());
					break;
				case Operation.EFToF:
					DecryptFile(from.ToString(), to.ToString(), version.ToString());
					break;
				case Operation.EFToM:
					throw new Exception("Decryption into Stream is not allowed.");
			}
		}

		/// <summary>
		/// Reads the whole file as UTF-8, encrypts it and writes the Base64 text to outFile,
		/// overwriting it. Because Encrypt returns an empty string on failure, a failed encryption
		/// leaves an empty output file instead of throwing.
		/// </summary>
		private static void EncryptFile(string inFile, string outFile, string password)
		{
			//open
			StreamReader sinf = new StreamReader(inFile, Encoding.UTF8);
			string data = sinf.ReadToEnd();
			sinf.Close();

			//encrypt
			string encdata = Encrypt(data);
			
			//save
			StreamWriter soutf = new StreamWriter(outFile);
			soutf.Write(encdata);
			soutf.Close();
		}

		private static void EncryptMemoryStream(MemoryStream sin, string outFile, string password)
		{
			// The caller has usually just written the stream (DocumentSave saves an XmlDocument
			// into it), so its position sits at the end; without this reset ReadToEnd would read
			// nothing.
			sin.Position = 0; //reset position

			StreamReader ss = new StreamReader(sin, Encoding.UTF8);
			string data = ss.ReadToEnd();
			// Closing the reader also closes sin, so the caller's stream cannot be read again
			// after this call.
			ss.Close();

			string encdata = Encrypt(data);

			StreamWriter soutf = new StreamWriter(outFile);
			soutf.Write(encdata);
			soutf.Close();
		}

		/// <summary>
		/// Writes str through a StreamWriter into a DES CryptoStream over a MemoryStream, then
		/// Base64-encodes the buffer. The key and IV are the same fixed 8-byte literal, so Decrypt
		/// rebuilds the same transform without any stored state. Any exception is swallowed and the
		/// empty string initialised below is returned.
		/// </summary>
		public static string Encrypt(string str)
		{
			MemoryStream ms = null;
			ICryptoTransform desencrypt = null;
			CryptoStream cs = null;
			StreamWriter sw = null;
			string encryptedString = "";

			try
			{
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				ms = new MemoryStream();

				desencrypt = des.CreateEncryptor(Encoding.UTF8.GetBytes("password"),
					Encoding.UTF8.GetBytes("password"));

				cs = new CryptoStream(ms, desencrypt, CryptoStreamMode.Write);
				sw = new StreamWriter(cs);

				//Now write the encrypted contents
				sw.Write(str);
				// The writer must be flushed before FlushFinalBlock, or text still buffered in the
				// StreamWriter would be left out. FlushFinalBlock emits the padded last block;
				// without it the ciphertext would be cut short.
				sw.Flush();
				cs.Flush();
				cs.FlushFinalBlock();

				// A Base64 string is produced only when bytes were written; otherwise
				// encryptedString stays empty.
				if(ms!=null && ms.Length > 0)
				{
					encryptedString = Convert.ToBase64String(ms.ToArray());
				}
			}
			catch(System.Security.Cryptography.CryptographicException ce)
			{
			}
			catch(System.Exception e)
			{
			}
			finally
			{
				ms.Close();
				cs.Close();
				sw.Close();
			}

			return encryptedString;
		}

		/// <summary>
		/// Inverse of Encrypt: it decodes the Base64 text, runs it through a DES decrypting
		/// CryptoStream with the same fixed key and IV, and reads the plaintext. Input that is not
		/// valid Base64 or fails the padding check is swallowed and an empty string is returned, so
		/// callers cannot tell a failure from an empty plaintext.
		/// </summary>
		public static string Decrypt(string cypherStr) 
		{
			MemoryStream ms = null;
			ICryptoTransform desdecrypt = null;
			CryptoStream cs = null;
			StreamReader sr = null;
			string decryptedString = "";

			try
			{
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				ms = new MemoryStream(Convert.FromBase64String(cypherStr));

				desdecrypt = des.CreateDecryptor(Encoding.UTF8.GetBytes("password"),
					Encoding.UTF8.GetBytes("password"));

				cs = new CryptoStream(ms, desdecrypt, CryptoStreamMode.Read);
				sr = new StreamReader(cs);

				ms.Flush();
				cs.Flush();

				if(sr != null)
				{
					decryptedString = sr.ReadToEnd(); 
				}

			}
			catch(System.Security.Cryptography.CryptographicException ce)
			{
			}
			catch(System.Exception e)
			{
			}
			finally
			{
				if(cs != null)
					cs.Close();
				if(ms != null)
					ms.Close();
				if(sr != null)
					sr.Close();
			}

			return decryptedString;
		}

		/// <summary>
		/// Reads the Base64 ciphertext from inFile and writes the decrypted text to outFile; a file
		/// that cannot be decrypted yields an empty outFile.
		/// </summary>
		private static void DecryptFile(string inFile, string outFile, string password)
		{
			//open
			StreamReader sinf = new StreamReader(inFile, Encoding.UTF8);
			string data = sinf.ReadToEnd();
			sinf.Close();

			//decrypt
			string decdata = Decrypt(data);
			
			//save
			StreamWriter soutf = new StreamWriter(outFile);
			soutf.Write(decdata);
			soutf.Close();
		}

		/// <summary>
		/// Writes the decrypted contents of inFile into fout. Closing the writer also closes fout,
		/// so afterwards only its buffer, for example through ToArray, remains usable.
		/// </summary>
		private static void DecryptMemoryStream(string inFile, MemoryStream fout, string password)
		{
			//open
			StreamReader sinf = new StreamReader(inFile, Encoding.UTF8);
			string data = sinf.ReadToEnd();
			sinf.Close();

			//decrypt
			string decdata = Decrypt(data);
			
			//save
			StreamWriter sw = new StreamWriter(fout); 
			sw.Write(decdata);
			sw.Close();
		}

		/// <summary>
		/// MSSqlProvider.FromStream and XmlProvider call this for every encrypted read. It returns
		/// the plaintext, or an empty string when decryption fails.
		/// </summary>
		public static string DecryptFileToString(string inFile, string password)
		{
			//open
			StreamReader sinf = new StreamReader(inFile, Encoding.UTF8);
			string data = sinf.ReadToEnd();
			sinf.Close();

			//decrypt
			return Decrypt(data);
		}
	}

	/// <summary>
	/// Executes named SQL commands defined in an XML commands file against connections listed in an
	/// XML configuration file. _navigator holds the commands document, and _connection holds the
	/// connection strings by name; executions use the entry named by _defaultConnection.
	/// </summary>
	public class MSSqlProvider
	{
		private XPathNavigator _navigator;
		/// <summary>
		/// StringDictionary stores keys lower-cased, so lookups by connection name ignore case and
		/// enumerated keys come back lower-case.
		/// </summary>
		private StringDictionary _connection;
		private const string _version = "NET1.1";

		public MSSqlProvider(string path, string configfile)
		{
			XPathDocument doc;
			// Field initialisers run before the constructor body, so _type, declared further down,
			// is already true here.
			if(!_type)
			{
				doc = new XPathDocument(Path.Combine(path, configfile), XmlSpace.Preserve);
			} else {
				doc = FromStream(Path.Combine(path, configfile));
			}

			XPathNavigator docConfigNavigator = doc.CreateNavigator();
			
			XPathNodeIterator iterator = docConfigNavigator.Select("/configuration/commands");
			if(iterator.MoveNext() && iterator.Current.GetAttribute("file", "").Length>0)
			{
				if(!_type)
				{
					doc = new XPathDocument(Path.Combine(path, iterator.Current.GetAttribute("file", "")), XmlSpace.Preserve);
				} else {
					doc = FromStream(Path.Combine(path, iterator.Current.GetAttribute("file", "")));
				}
				_navigator = doc.CreateNavigator();
			} else {
				throw new InvalidOperationException("Commands node missing in sql-provider configuration file.");
			}

			_connection = new StringDictionary();
			string tempDefaultConnection = "";
			iterator = docConfigNavigator.Select("/configuration/connections/connection");
			while(iterator.MoveNext())
			{
				tempDefaultConnection = iterator.Current.GetAttribute("name", "");
				_connection.Add(iterator.Current.GetAttribute("name", ""), iterator.Current.GetAttribute("value", ""));
				if(iterator.Current.GetAttribute("default", "").ToLower().Equals("true"))
				{
					_defaultConnection = iterator.Current.GetAttribute("name", "");
				}
			}

			if(_defaultConnection == String.Empty)
			{
				_defaultConnection = tempDefaultConnection;
			}
		}

		/// <summary>
		/// Loads like the other constructor, but each "localhost" in a connection value is replaced
		/// by instanceName, so "Server=localhost" with instanceName host2 becomes "Server=host2".
		/// The unreplaced value of the default connection is kept in _connectionTemplate. When no
		/// connection is marked default, _defaultConnection stays empty.
		/// </summary>
		public MSSqlProvider(string path, string configfile, string instanceName)
		{
			XPathDocument doc;
			if(!_type)
			{
				doc = new XPathDocument(Path.Combine(path, configfile), XmlSpace.Preserve);
			} else {
				doc = FromStream(Path.Combine(path, configfile));
			}

			XPathNavigator docConfigNavigator = doc.CreateNavigator();
			
			XPathNodeIterator iterator = docConfigNavigator.Select("/configuration/commands");
			if(iterator.MoveNext() && iterator.Current.GetAttribute("file", "").Length>0)
			{
				if(!_type)
				{
					doc = new XPathDocument(Path.Combine(path, iterator.Current.GetAttribute("file", "")), XmlSpace.Preserve);
				} else {
					doc = FromStream(Path.Combine(path, iterator.Current.GetAttribute("file", "")));
				}
				_navigator = doc.CreateNavigator();
			} else {
				throw new InvalidOperationException("Commands node missing in sql-provider configuration file.");
			}

			_connection = new StringDictionary();
			iterator = docConfigNavigator.Select("/configuration/connections/connection");
			while(iterator.MoveNext())
			{
				_connection.Add(iterator.Current.GetAttribute("name", ""), iterator.Current.GetAttribute("value", "").Replace("localhost", instanceName));
				if(iterator.Current.GetAttribute("default", "").ToLower().Equals("true"))
				{
					_defaultConnection = iterator.Current.GetAttribute("name", "");
					_connectionTemplate = iterator.Current.GetAttribute("value", "");
				}
			}
		}

		/// <summary>
		/// Always true in the shown code, so config and commands files are read from their
		/// encrypted "c" files through FromStream.
		/// </summary>
		private bool _type = true; //pro zjednoduseni zaryfovani!!!
		/// <summary>
		/// Looks up the default name in _connection and returns null when that name has no entry,
		/// for instance after DefaultConnectionName is set to an unknown name.
		/// </summary>
		public string ConnectionString()
		{
			return _connection[_defaultConnection];
		}

		/// <summary>
		/// Set only by the instance-name constructor, to the default connection's value before
		/// localhost replacement.
		/// </summary>
		private string _connectionTemplate = "";
		public string ConnectionTemplate
		{
			get { return _connectionTemplate; }
		}

		private string _defaultConnection = String.Empty;

		/// <summary>
		/// Adds or overwrites a connection, putting instanceName in place of each "localhost"; the
		/// default connection is not changed.
		/// </summary>
		public void AddConnection(string name, string connectionString, string instanceName)
		{
			if(_connection.ContainsKey(name))
			{
				_connection[name] = connectionString.Replace("localhost", instanceName);
				return;
			}

			_connection.Add(name, connectionString.Replace("localhost", instanceName));
		}

		public void AddConnection(string name, string connectionString)
		{
			if(_connection.ContainsKey(name))
			{
				_connection[name] = connectionString;
				return;
			}

			_connection.Add(name, connectionString);
		}

		/// <summary>
		/// Returns false when one or no connection remains. A non-default name is removed and true
		/// is returned, even if that name had no entry. Removing the default needs a successor: the
		/// key enumerated just before it becomes the new default. If the default comes first in
		/// enumeration order, which is hashtable order and not insertion order, nothing is removed
		/// and false is returned.
		/// </summary>
		public bool RemoveConnection(string name)
		{
			if(_connection.Count>1)
			{
				if(!_defaultConnection.Equals(name))
				{
					_connection.Remove(name);
					return true;
				} else {
					string keyToFind = "";
					foreach(DictionaryEntry entry in _connection)
					{
						// Keys enumerate lower-cased, hence the lower-casing of name; for keys
						// enumerated as x, y, z, removing y leaves keyToFind as x.
						if(name.ToLower().Equals(entry.Key))
							break;
						keyToFind = entry.Key.ToString();
					}

					if(keyToFind.Equals(""))
						return false;

					_connection.Remove(name);
					_defaultConnection = keyToFind;
					
					return true;
				}
			} else {
				return false;
			}
		}

		/// <summary>
		/// The setter does not check that the name exists in Connections.
		/// </summary>
		public string DefaultConnectionName
		{
			get
			{
				return _defaultConnection;
			} 
			set
			{
				_defaultConnection = value;
			}
		}

		/// <summary>
		/// Returns the live dictionary, so changes made through it affect every later execution.
		/// </summary>
		public StringDictionary Connections
		{
			get
			{
				return _connection;
			}
		}

		/// <summary>
		/// Appends "c" to file and parses the decrypted text; a file that fails to decrypt gives an
		/// empty string, which XPathDocument rejects with an XmlException.
		/// </summary>
		public XPathDocument FromStream(string file)
		{
			return new XPathDocument(new StringReader(CrpProvider20.DecryptFileToString(file + "c", _version)));
		}

		/**
		 * Executes commands with parameters and returns XmlReader.
		 * 
		 * @param sCommand   Name of command in configuration file
		 * @param sqlParams  Parameters used in sql command
		 * @return
		 */
		public XmlReader ExecToXReader(string sCommand, params object[] sqlParams)
		{
			// The command's child elements are read by position. The first carries commandtype,
			// the second holds the SQL text, and any further ones define parameters in argument
			// order. GetIterator leaves the iterator on the first child, so this MoveNext reaches
			// the text.
			XPathNodeIterator iterator = GetIterator(sCommand, sqlParams.Length);
			string type = iterator.Current.GetAttribute("commandtype", "");
			iterator.MoveNext();
			string cmdStr = iterator.Current.Value;
			SqlConnection conn = null;
			XmlReader reader = null;
			
			try {
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new SqlCommand(cmdStr, conn);
				if(sqlParams.Length!=0)
				{
					SetCommandParams(icom, iterator, sqlParams);
				}
                
				if(type=="sp") {
					icom.CommandType = CommandType.StoredProcedure;
				} else {
					icom.CommandType = CommandType.Text;
				}
				
				conn.Open();
				// ExecuteXmlReader expects the command to return XML, such as a FOR XML query. The
				// result is copied into an XPathDocument so the connection can close in finally;
				// the returned reader walks that in-memory copy and no longer needs the
				// connection.
				reader = icom.ExecuteXmlReader();
				XPathDocument doc = new XPathDocument(reader, XmlSpace.Preserve);
				reader.Close();
				reader = doc.CreateNavigator().ReadSubtree();
			} catch {
				throw;
			} finally {
				if(conn != null)
					conn.Close();
			}

			return reader;
		}

		/// <summary>
		/// Returns a navigator over the buffered result of ExecToXPath.
		/// </summary>
		public XPathNavigator ExecToXPathNavigator(string sCommand, params object[] sqlParams)
		{
			return ExecToXPath(sCommand, sqlParams).CreateNavigator();
		}
		
		/// <summary>
		/// xpath is evaluated from the result document's root.
		/// </summary>
		public XPathNodeIterator ExecToXPathIterator(string sCommand, string xpath, params object[] sqlParams)
		{
			return ExecToXPathNavigator(sCommand, sqlParams).Select(xpath);
		}

		/// <summary>
		/// Uses the same lookup and binding as ExecToXReader but returns the buffered XPathDocument
		/// itself; reader and connection are both closed before returning.
		/// </summary>
		public XPathDocument ExecToXPath(string sCommand, params object[] sqlParams)
		{
			XPathNodeIterator iterator = GetIterator(sCommand, sqlParams.Length);
			string type = iterator.Current.GetAttribute("commandtype", "");
			iterator.MoveNext();
			string cmdStr = iterator.Current.Value;
			SqlConnection conn = null;
			XmlReader reader = null;
			XPathDocument doc = null;

			try {
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new SqlCommand(cmdStr, conn);
				if(sqlParams.Length!=0)
				{
					SetCommandParams(icom, iterator, sqlParams);
				}
				
				if(type=="sp") {
					icom.CommandType = CommandType.StoredProcedure;
				} else {
					icom.CommandType = CommandType.Text;
				}
				
				conn.Open();
				reader = icom.ExecuteXmlReader();
				doc = new XPathDocument(reader, XmlSpace.Preserve);
			} catch {
				throw;
			} finally {
				if(reader != null)
					reader.Close();
				if(conn != null)
					conn.Close();
			}

			return doc;
		}

		/// <summary>
		/// Runs a command for its side effects only, with a 600-second timeout instead of
		/// SqlCommand's 30-second default; the connection is opened and closed within the call.
		/// </summary>
		public void Execute(string sCommand, params object[] sqlParams)
		{
			XPathNodeIterator iterator = GetIterator(sCommand, sqlParams.Length);
			string type = iterator.Current.GetAttribute("commandtype", "");
			iterator.MoveNext();
			string cmdStr = iterator.Current.Value;
			SqlConnection conn = null;
			
			try {
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new SqlCommand(cmdStr, conn);
				if(sqlParams.Length!=0)
				{
					SetCommandParams(icom, iterator, sqlParams);
				}
                
				if(type=="sp") {
					icom.CommandType = CommandType.StoredProcedure;
				} else {
					icom.CommandType = CommandType.Text;
				}
				
				conn.Open();
				icom.CommandTimeout = 600;
				icom.ExecuteNonQuery();
			} catch {
				throw;
			} finally {
				conn.Close();
			}
		}

		/// <summary>
		/// Runs the command text exactly as given, without a lookup in the commands file or any
		/// parameter binding.
		/// </summary>
		public void ExecuteDirectToSql(string command, params object[] sqlParams)
		{
			SqlConnection conn = null;
			
			try {
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new System.Data.SqlClient.SqlCommand(command, conn);
				
				icom.CommandType = CommandType.Text;
				
				conn.Open();
				icom.CommandTimeout = 600;
				icom.ExecuteNonQuery();
			} catch {
				throw;
			} finally {
				conn.Close();
			}
		}

		/// <summary>
		/// Unlike the other Exec methods, parameters are bound by SetParamsForOutput, which honours
		/// each definition's direction. After execution the inout, output and return values are
		/// collected by parameter name. The result is null when the command defines no parameters
		/// and empty when every parameter is input.
		/// </summary>
		public ListDictionary ExecuteOutput(string sCommand, params object[] sqlParams)
		{
			XPathNodeIterator iterator = GetIterator(sCommand, sqlParams.Length);
			string type = iterator.Current.GetAttribute("commandtype", "");
			iterator.MoveNext();
			string cmdStr = iterator.Current.Value;
			SqlConnection conn = null;
			ListDictionary retDic = null;
			
			try {
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new SqlCommand(cmdStr, conn);
				
				SetParamsForOutput(icom, iterator, sqlParams);

				if(type=="sp") {
					icom.CommandType = CommandType.StoredProcedure;
				} else {
					icom.CommandType = CommandType.Text;
				}
				
				conn.Open();
				icom.ExecuteNonQuery();
				if(icom.Parameters.Count>0)
				{
					retDic = new ListDictionary();
					for(int i=0;i<icom.Parameters.Count;i++)
					{
						if(icom.Parameters[i].Direction == ParameterDirection.InputOutput ||
							icom.Parameters[i].Direction == ParameterDirection.Output ||
							icom.Parameters[i].Direction == ParameterDirection.ReturnValue)
						{
							retDic.Add(icom.Parameters[i].ParameterName, icom.Parameters[i].Value);
						}
					}
				}

			} catch {
				throw;
			} finally {
				conn.Close();
			}

			return retDic;
		}

		/**
		 * Executes commands with parameters and returns SqlDataReader.
		 * 
		 * @param sCommand   Name of command in configuration file
		 * @param sqlParams  Parameters used in sql command
		 * @return
		 */
		public SqlDataReader ExecToRow(string sCommand, params object[] sqlParams)
		{
			// Returns an open reader limited to one row. CloseConnection ties the connection to
			// the reader, so the caller must close the reader to release it; on failure the
			// connection is closed here before rethrowing.
			XPathNodeIterator iterator = GetIterator(sCommand, sqlParams.Length);
			string type = iterator.Current.GetAttribute("commandtype", "");
			iterator.MoveNext();
			string cmdStr = iterator.Current.Value;
			SqlConnection conn = null;

			try 
			{
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new SqlCommand(cmdStr, conn);
				if(sqlParams.Length!=0)
				{
					SetCommandParams(icom, iterator, sqlParams);
				}
                
				if(type=="sp") {
					icom.CommandType = CommandType.StoredProcedure;
				} else {
					icom.CommandType = CommandType.Text;
				}
				
				conn.Open();
				return icom.ExecuteReader(CommandBehavior.SingleRow |
				                  CommandBehavior.CloseConnection);
			} 
			catch
			{
				conn.Close();
				throw;
			}
		}
        
		/// <summary>
		/// Returns the first column of the first row, null when no row comes back, and DBNull.Value
		/// when that column is SQL NULL. Closing the reader also closes the connection.
		/// </summary>
		public object ExecToValue(string sCommand, params object[] sqlParams)
		{
			object returnValue = null;
			
			SqlDataReader reader = ExecToRow(sCommand, sqlParams);
			
			if(reader.Read())
			{
				returnValue = reader.GetValue(0);
			}
			
			reader.Close();

			return returnValue;
		}

		/// <summary>
		/// Works like ExecToRow but without the single-row limit; the caller must close the reader
		/// to close the connection.
		/// </summary>
		public SqlDataReader ExecToReader(string sCommand, params object[] sqlParams)
		{
			XPathNodeIterator iterator = GetIterator(sCommand, sqlParams.Length);
			string type = iterator.Current.GetAttribute("commandtype", "");
			iterator.MoveNext();
			string cmdStr = iterator.Current.Value;
			SqlConnection conn = null;

			try 
			{
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new SqlCommand(cmdStr, conn);
				if(sqlParams.Length!=0)
				{
					SetCommandParams(icom, iterator, sqlParams);
				}
                
				if(type=="sp") {
					icom.CommandType = CommandType.StoredProcedure;
				} else {
					icom.CommandType = CommandType.Text;
				}
				
				conn.Open();
				return icom.ExecuteReader(CommandBehavior.CloseConnection);
			} 
			catch
			{
				conn.Close();
				throw;
			}
		}

		/**
		 * Executes commands with parameters and returns DataTable.
		 * 
		 * @param sCommand   Name of command in configuration file
		 * @param sqlParams  Parameters used in sql command
		 * @return
		 */
		public System.Data.DataTable ExecToTable(string sCommand, params object[] sqlParams)
		{
			XPathNodeIterator iterator = GetIterator(sCommand, sqlParams.Length);
			string type = iterator.Current.GetAttribute("commandtype", "");
			iterator.MoveNext();
			string cmdStr = iterator.Current.Value;
			SqlConnection conn = null;
			DataTable dt = null;
			
			try {
				conn = new SqlConnection(_connection[_defaultConnection]);
				SqlCommand icom = new SqlCommand(cmdStr, conn);
				if(sqlParams.Length!=0)
				{
					SetCommandParams(icom, iterator, sqlParams);
				}
                
				if(type=="sp") {
					icom.CommandType = CommandType.StoredProcedure;
				} else {
					icom.CommandType = CommandType.Text;
				}
				
				// Fill opens the closed connection itself and closes it again, so no explicit Open
				// is needed, and the Close in finally then changes nothing.
				SqlDataAdapter sda = new SqlDataAdapter(icom);
				dt = new DataTable();
				sda.Fill(dt);
			} catch {
				throw;
			} finally {
				conn.Close();
				conn = null;
			}

			return dt;
		}

		private void SetCommandParams(SqlCommand sqlCmd, XPathNodeIterator iterator, object[] sqlParams)
		{
			SqlParameter param;
			string size;
			for(int i=0;i<sqlParams.Length;i++)
			{
				iterator.MoveNext();

				size = iterator.Current.GetAttribute("size", "");
				if(size.Length==0)
				{
					param = sqlCmd.Parameters.Add(iterator.Current.GetAttribute("name", ""), 
						GetSqlType(iterator.Current.GetAttribute("datatype", "")));
				} else {
					param = sqlCmd.Parameters.Add(iterator.Current.GetAttribute("name", ""), 
						GetSqlType(iterator.Current.GetAttribute("datatype", "")), Convert.ToInt32(size));
				}
				
				if(sqlParams[i]==null)
				{
					param.Value = Convert.DBNull;
				} else {
					param.Value = sqlParams[i];
				}
			}
		}

		private void SetParamsForOutput(SqlCommand command, XPathNodeIterator iterator, object[] sqlParams)
		{
			SqlParameter param;
			ParameterDirection direction;
			int i=0; //index of prarmset
			while(iterator.MoveNext())
			{
				param = command.Parameters.Add(iterator.Current.GetAttribute("name", ""), 
					GetSqlType(iterator.Current.GetAttribute("datatype", "")));

				if(iterator.Current.GetAttribute("size", "").Length>0)
				{
					param.Size = Convert.ToInt32(iterator.Current.GetAttribute("size", ""));
				}
				if(iterator.Current.GetAttribute("column", "").Length>0)
				{
					param.SourceColumn = iterator.Current.GetAttribute("column", "");
				}
				if(iterator.Current.GetAttribute("direction", "").Length>0)
				{
					direction = DirectionType(iterator.Current.GetAttribute("direction", ""));
					param.Direction = direction;
					if(direction == ParameterDirection.Input || direction == ParameterDirection.InputOutput)
					{
						if(i==sqlParams.Length) throw new System.InvalidOperationException("Předaný počet parametrů se neshoduje s počtem deklarovaných parametrů.");
						param.Value = sqlParams[i];
						i++;
					}
				} else {
					if(i==sqlParams.Length) throw new System.InvalidOperationException("Předaný počet parametrů se neshoduje s počtem deklarovaných parametrů.");
					param.Value = sqlParams[i];
					i++;
				}
			}
		}

		/// <summary>
		/// Declares every remaining parameter definition on command with its type, optional size
		/// and SourceColumn, but assigns no values.
		/// </summary>
		private void CommandParameters(SqlCommand command, XPathNodeIterator iterator, params object[] arguments)
		{
			while(iterator.MoveNext())
			{
				SqlParameter parameter = command.Parameters.Add(iterator.Current.GetAttribute("name", ""), 
					GetSqlType(iterator.Current.GetAttribute("datatype", "")));

				if(iterator.Current.GetAttribute("size", "").Length>0)
				{
					parameter.Size = Convert.ToInt32(iterator.Current.GetAttribute("size", ""));
				}
				if(iterator.Current.GetAttribute("column", "").Length>0)
				{
					parameter.SourceColumn = iterator.Current.GetAttribute("column", "");
				}

			}
		}

		/// <summary>
		/// Builds an SqlCommand with no connection from a named definition, for the caller to
		/// attach a connection and set values; returns null when no such command exists. Unlike
		/// GetIterator, it does not check for the two required child elements.
		/// </summary>
		public SqlCommand Command(string commandName, params object[] arguments)
		{
			SqlCommand command = null;

			XPathNodeIterator iterator = _navigator.Select("/commands/command[@name='" + commandName + "']/*");
			if(iterator.MoveNext())
			{
				string type = iterator.Current.GetAttribute("commandtype", "");
				iterator.MoveNext();
				command = new SqlCommand(iterator.Current.Value);
				if(type=="sp")
				{
					command.CommandType = CommandType.StoredProcedure;
				} else {
					command.CommandType = CommandType.Text;
				}

				CommandParameters(command, iterator, arguments);
			}

			return command;
		}

		/// <summary>
		/// Selects the children of the named command and requires at least the type element and the
		/// text element; fewer, including an unknown command name, throws
		/// InvalidOperationException.
		/// </summary>
		private XPathNodeIterator GetIterator(string sCommand, int numofParams)
		{
			string commandStr = "/commands/command[@name='" + sCommand + "']/*";
			XPathNodeIterator iterator = _navigator.Select(commandStr);

			if(iterator.Count < 2)
			{
				throw new System.InvalidOperationException("DataProvider.Executor: Chyba v konfiguraci dotazu. Chybí povinný element.");
			}
 
			// Count does not move the iterator, so this MoveNext still lands on the first child.
			iterator.MoveNext();
			return iterator;
		}

		/// <summary>
		/// Matches datatype values case-sensitively; any other value, such as "bigint", "Int" or a
		/// missing attribute, gives Variant.
		/// </summary>
		private SqlDbType GetSqlType(string paramType)
		{
			SqlDbType outType = SqlDbType.Variant;

			switch(paramType)
			{
				case "int":
					outType = SqlDbType.Int;
					break;
				case "tinyint":
					outType = SqlDbType.TinyInt;
					break;
				case "varchar":
					outType = SqlDbType.VarChar;
					break;
				case "text":
					outType = SqlDbType.Text;
					break;
				case "ntext":
					outType = SqlDbType.NText;
					break;
				case "nvarchar":
					outType = SqlDbType.NVarChar;
					break;
				case "smallint":
					outType = SqlDbType.SmallInt;
					break;
				case "datetime":
					outType = SqlDbType.DateTime;
					break;
				case "money":
					outType = SqlDbType.Money;
					break;
				case "real":
					outType = SqlDbType.Real;
					break;
				case "float":
					outType = SqlDbType.Float;
					break;
				case "bit":
					outType = SqlDbType.Bit;
					break;
				case "nchar":
					outType = SqlDbType.NChar;
					break;
			}

			return outType;
		}

		/// <summary>
		/// Unknown or differently cased values fall back to Input, so "Output" binds as an input
		/// parameter and consumes an argument in SetParamsForOutput.
		/// </summary>
		private ParameterDirection DirectionType(string type)
		{
			switch(type)
			{
				case "input":
					return ParameterDirection.Input;
				case "inout":
					return ParameterDirection.InputOutput;
				case "output":
					return ParameterDirection.Output;
				case "return":
					return ParameterDirection.ReturnValue;
				default:
					return ParameterDirection.Input;
			}
		}
		
		/// <summary>
		/// Returns a new, unopened connection for the default connection string; the caller owns it
		/// and must close it.
		/// </summary>
		public SqlConnection Connection()
		{
			return new SqlConnection(_connection[_defaultConnection]);
		}

		/// <summary>
		/// Reports whether the default connection can be opened and queried. Any exception,
		/// including one from a missing connection string or a failed query, gives false.
		/// </summary>
		public bool TestDefaultConnection()
		{
			SqlConnection conn = Connection();
			try
			{
				SqlCommand command = new SqlCommand("select top 5 name from sysobjects", conn);
				conn.Open();
				SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
				while(reader.Read()){} 
				reader.Close();
				conn.Close();
			}
			catch(Exception exc)
			{
				conn.Close();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Rebuilds a configuration document from the current connections and marks as default the
		/// one whose name matches _defaultConnection, ignoring case. The commands file name and the
		/// empty base path are fixed literals, not the values loaded. Names come out lower-cased,
		/// and names and values are inserted unescaped, so a quote, ampersand or angle bracket in
		/// either makes LoadXml throw XmlException.
		/// </summary>
		public XmlDocument GetConfigXml()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<configuration>");
			sb.Append("<commands file=\"mssqlexec.xml\" />");
			sb.Append("<connections>");
			foreach(DictionaryEntry entry in _connection)
			{
				sb.Append("<connection name=\"" + entry.Key + "\"");
				sb.Append(" value=\"" + entry.Value + "\"");
				if(_defaultConnection.ToLower().Equals(entry.Key.ToString().ToLower()))
				{
					sb.Append(" default=\"true\"");
				} else {
					sb.Append(" default=\"false\"");
				}
				sb.Append(" />");
			}
			sb.Append("</connections>");
			sb.Append("<base path=\"\" />");
			sb.Append("</configuration>");

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(sb.ToString());
			return doc;
		}
	}

	/// <summary>
	/// Reads and writes XML files under _path, choosing by _type between plain files and their
	/// encrypted "c" twins.
	/// </summary>
	public class XmlProvider
	{
		private string _path;
		private const string _version = "NET1.1";
		/// <summary>
		/// XPath consults this map of file name to XML text before decrypting from disk.
		/// </summary>
		private Hashtable _table;
		/// <summary>
		/// Always true in the shown code, so the encrypted branch of each method runs.
		/// </summary>
		private bool _type = true; //pro zjednoduseni zaryfovani!!!

		public XmlProvider(string path, string config)
		{
			_path = path;
			_table = new Hashtable();
		}

		/// <summary>
		/// Uses plain concatenation, unlike the Path.Combine calls elsewhere, so _path needs a
		/// trailing separator for this check to match the file the other methods read.
		/// </summary>
		public bool FileExists(string fileName)
		{
			if(!_type)
			{
				return System.IO.File.Exists(_path + fileName);
			} else {
				return System.IO.File.Exists(_path + fileName + "c"); //zarifovany xml se odliseni pridanim 'c' k suffixu...
			}
		}

		/// <summary>
		/// Returns the file's text, decrypting the "c" file in the encrypted case; a file that
		/// cannot be decrypted yields an empty string, not an exception.
		/// </summary>
		public string LoadString(string fileName)
		{
			string xmlString = "";
			
			if(!_type)
			{
				using(StreamReader sr = new StreamReader(_path + fileName))
				{
					xmlString = sr.ReadToEnd();
				}
				return xmlString;
			}

			xmlString = CrpProvider20.DecryptFileToString(Path.Combine(_path, fileName) + "c", _version);
			return xmlString;
		}

		/// <summary>
		/// In encrypted mode, a string cached in _table under fileName takes precedence over the
		/// file on disk. Whitespace is preserved only in the plain branch; the string-based
		/// branches use XPathDocument's default handling.
		/// </summary>
		public XPathDocument XPath(string fileName)
		{
			if(!_type)
			{
				return new XPathDocument(Path.Combine(_path, fileName), XmlSpace.Preserve);
			} else {
				if(_table[fileName] != null)
				{
					return new XPathDocument(new StringReader(_table[fileName] as string));
				} 
				
				return new XPathDocument(new StringReader(CrpProvider20.DecryptFileToString(Path.Combine(_path, fileName) + "c", _version)));
			}
		}

		public XPathNavigator Navigator(string fileName)
		{
  		    return XPath(fileName).CreateNavigator();
		}

		/// <summary>
		/// In encrypted mode, a failed decryption gives an empty string, which makes LoadXml throw
		/// XmlException.
		/// </summary>
		public XmlDocument Document(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			if(!_type)
			{
				doc.Load(Path.Combine(_path, fileName));
			} else {
				string docString = CrpProvider20.DecryptFileToString(Path.Combine(_path, fileName)+"c",_version);
				doc.LoadXml(docString);
			}
			return doc;
		}

		public XmlDocument DocumentFromString(string xmlString)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xmlString);
			return doc;
		}

		/// <summary>
		/// In encrypted mode the document is serialised into a MemoryStream, and CrpProvider20
		/// rewinds, encrypts and writes it to fileName plus "c", the same name that Document, XPath
		/// and LoadString read back.
		/// </summary>
		public void DocumentSave(XmlDocument document, string fileName)
		{
			if(!_type)
			{
				document.Save(Path.Combine(_path, fileName));
			} else {
				MemoryStream ms = new MemoryStream();
				document.Save(ms);
				CrpProvider20.Execute(Operation.MToEF, ms, Path.Combine(_path, fileName)+"c", _version);
			}
		}
	}
}
