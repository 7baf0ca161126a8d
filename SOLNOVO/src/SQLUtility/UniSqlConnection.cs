using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SQLUtility
{
	/// <summary>
	/// Manages all sql connection operations.
	/// </summary>
	public class UniSqlConnection
	{
		private bool mTrustedConnection = false;
		private string mConnectionStringInitSQL = "Data Source=@server;Initial Catalog=@database;User Id=@username;Password=@password;Connection Timeout=15";
		private string mConnectionStringInitWin = "Data Source=@server;Initial Catalog=@database;Integrated Security=SSPI;Connection Timeout=15";
        private string mConnectionString = "";
        private string mServer = "";
        private string mDatabase = "";
        private string mUserName = "";
        private string mPassword = "";
        private string mLastError = "";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public UniSqlConnection()
		{

		}

		/// <summary>
		/// Generates a the correct connection string with the available properties. Maybe used
		/// for cases where this method us not query execution.
		/// </summary>
		/// <returns>
		/// Returns the SQL connection string.
		/// </returns>
		private string GenerateConnectionString()
		{
			// The string is rebuilt from the template on every call, so it always reflects the
			// current property values.
			if(mTrustedConnection)
			{
				mConnectionString = mConnectionStringInitWin;
				mConnectionString = mConnectionString.Replace("@server", mServer);
				mConnectionString = mConnectionString.Replace("@database", mDatabase);
			}
			else
			{
				// SQL login is the default because TrustedConnection starts false; only this
				// branch uses UserName and Password.
				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(mConnectionStringInitSQL);
				builder.DataSource = mServer ?? "";
				builder.InitialCatalog = mDatabase ?? "";
				builder.UserID = mUserName ?? "";
				builder.Password = mPassword ?? "";
				mConnectionString = builder.ConnectionString;
			}

			return mConnectionString;
		}

        /// <summary>
        /// Tests the sql connection by generating a connection string and then 
		/// opening a connection and attempting the execute some sql select.
        /// </summary>
		/// <returns>
		/// Returns true if the sql connection test is successful.
		/// </returns>
        public bool TestSqlConnection()
        {
            SqlConnection sqlCn = new SqlConnection();
            SqlCommand sqlCmd = null;
            SqlDataReader sqlRdr = null;

            try
            {
				sqlCn.ConnectionString = GenerateConnectionString();
				// Reading rows from sysobjects confirms that the login can actually query the
				// database, not just open a connection.
				sqlCmd = new SqlCommand("select top 5 name from sysobjects", sqlCn);
				sqlCn.Open();
				// CloseConnection makes closing the reader also close the connection; the later
				// Close call on an already closed connection does nothing.
				sqlRdr = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
                while (sqlRdr.Read())
                {
                    //do nothing;
                }
                sqlRdr.Close();
                sqlCn.Close();
                return true;
            }
            catch (System.Exception exc)
            {
                // Only the most recent failure is kept, and a later success never clears it, so
                // LastError may hold an older message.
                mLastError = exc.Message.ToString();
                sqlCn.Close();
                return false;
            }
        }

		/// <summary>
		/// Executes an sql command to produce a list of all the databases that this
		/// connection has access to.
		/// </summary>
		/// <returns>
		/// Returns a string list of available databases.
		/// </returns>
        public string[] AccessibleDatabases()
        {
            SqlConnection sqlCn = new SqlConnection();
            SqlCommand sqlCmd = null;
            SqlDataReader sqlRdr = null;
            string buffer = "";
            char[] delims = {';'};

            try
            {
				sqlCn.ConnectionString = GenerateConnectionString();
				sqlCmd = new SqlCommand("sp_helpdb", sqlCn);
				sqlCn.Open();
				sqlRdr = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
				while(sqlRdr.Read())
				{
					// The separator goes only between names, so reading "a" then "b" gives "a;b".
					if(buffer != "")
						buffer += ";";

					// Column 0 of the first result set from sp_helpdb is the database name.
					buffer += sqlRdr.GetString(0);
				}
                sqlRdr.Close();
                sqlCn.Close();

				// With no rows the buffer stays empty, and Split then returns a one-element array
				// holding an empty string rather than an empty array. A name containing ';' would
				// come back as two entries.
				return buffer.Split(delims);
            }
            catch(System.Exception exc)
            {
                mLastError = exc.Message.ToString();
                sqlCn.Close();
                // A null return, not an empty array, means failure; callers should check for null
                // and read LastError for the reason.
                return null;
            }
        }

        #region "Accessors"
		/// <summary>
		/// Generated connection string.
		/// </summary>
        public string ConnectionString
        {
            // The string is rebuilt on every read, so it reflects property changes made since the
            // last call.
            get{return GenerateConnectionString();}
        }

		/// <summary>
		/// True if is a trusted connect (windows authenication).
		/// </summary>
        public bool TrustedConnection
        {
            get{return mTrustedConnection;}
            set{mTrustedConnection=value;}
        }

		/// <summary>
		/// Server name.
		/// </summary>
        public string Server
        {
            get{return mServer;}
            set{mServer=value;}
        }

		/// <summary>
		/// Database name.
		/// </summary>
        public string Database
        {
            get{return mDatabase;}
            set{mDatabase=value;}
        }

		/// <summary>
		/// User name for non-tursteds connections.
		/// </summary>
        public string UserName
        {
            get{return mUserName;}
            set{mUserName=value;}
        }

		/// <summary>
		/// Password for non-trusted connections.
		/// </summary>
        public string Password
        {
            get{return mPassword;}
            set{mPassword=value;}
        }

		/// <summary>
		/// Last error encountered.
		/// </summary>
        public string LastError
        {
            get{return mLastError;}
        }
        #endregion
    }
}
