/*
 * Checks and maintains the SQL Server database behind the application through the shared
 * Execution.Sql connection settings. TestConnection runs three steps in order: it connects, checks
 * that six expected tables exist and runs pending update scripts listed in update.xml. It stops at
 * the first failure, and the public flags and LastError show how far it got. The other members
 * manage named connection strings and the config file, browse the server's disks, folders and
 * files through extended stored procedures, and back up or restore the current database through
 * SMO. Failures are mostly caught and turned into a false result or a partial list, with a message
 * in LastError for the connection, update, backup and restore steps.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Xml.XPath;
using System.IO;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace SOLNOVO
{
    public class DatabaseManager
    {
        /// <summary>
        /// Index of the default connection in the array last returned by ConnectionArray; it stays
        /// 0 if no name matched.
        /// </summary>
        private int _Position = 0;
        /// <summary>
        /// Starts true and is cleared only when every step of TestConnection succeeds;
        /// TestConnection returns it, so true means failure.
        /// </summary>
        private bool _Failed = true;
        private bool _Connected = false;
        private bool _ValidDB = false;
        private bool _Updated = false;
        private string _LastError = "";
        private bool _Changed = false;

        public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        public bool Failed
        {
            get { return _Failed; }
            set { _Failed = value; }
        }

        public bool Connected
        {
            get { return _Connected; }
            set { _Connected = value; }
        }

        public bool ValidDB
        {
            get { return _ValidDB; }
            set { _ValidDB = value; }
        }

        public bool Updated
        {
            get { return _Updated; }
            set { _Updated = value; }
        }

        public bool Changed
        {
            get { return _Changed; }
            set { _Changed = value; }
        }

        public string LastError
        {
            get { return _LastError; }
            set { _LastError = value; }
        }

        public DatabaseManager()
        {
        }


        /// <summary>
        /// Returns true on failure. The flags are reset first and then set one by one, so after a
        /// failed validation Connected is true but ValidDB and Updated stay false, showing which
        /// step stopped. Update scripts only run against a database already shown to hold the
        /// expected tables.
        /// </summary>
        public bool TestConnection()
        {
            Failed = true;
            Connected = false;
            ValidDB = false;
            Updated = false;

            if (!TestDefaultConnection())
            {
                // Only this step sets its own message here; ValidateDatabase and UpdateDatabase
                // fill LastError themselves.
                LastError = "Připojení k databázi se nepodařilo. Musíte vytvořit nové připojení.";
                return Failed;
            }
            Connected = true;


            

            if (!ValidateDatabase())
            {
                return Failed;
            }
            ValidDB = true;

            if (!UpdateDatabase())
            {
                return Failed;
            }
            Updated = true;

            Failed = false;

            return Failed;

        }


        public void SaveConfigFile()
        {
            XmlDocument doc = Execution.Sql.GetConfigXml();

            // Writes the connection settings held by Execution.Sql to mssqlprovider.xml, so that
            // changes made by AddConnection or RemoveConnection are kept in the file.
            Execution.Xml.DocumentSave(doc, "mssqlprovider.xml");
        }

        /// <summary>
        /// The added connection also becomes the default connection name.
        /// </summary>
        public void AddConnection(string name, string connection)
        {
            Execution.Sql.AddConnection(name, connection);
            Execution.Sql.DefaultConnectionName = name;
        }

        public bool RemoveConnection(string name)
        {
            return (Execution.Sql.RemoveConnection(name));
        }

        public string ConnectionName()
        {
            return Execution.Sql.DefaultConnectionName;
        }

        /// <summary>
        /// Returns connection names in the order the Connections collection enumerates them and
        /// sets Position to the index of the default, so a list control can preselect it. For keys
        /// local and main with default name Main, Position becomes 1.
        /// </summary>
        public Object[] ConnectionArray()
        {
            // A Queue keeps the enumeration order when turned into an array.
            Queue names = new Queue();
            Position = 0;

            int n = 0;

            foreach(DictionaryEntry de in Execution.Sql.Connections)
            {                                        
                names.Enqueue(de.Key);

                // the collection keeps its keys in lower case
                if (Execution.Sql.DefaultConnectionName.Equals((string)de.Key, StringComparison.OrdinalIgnoreCase))
                {
                    Position = n;
                }

                n++;
            }
            
            return names.ToArray();            
        }

        /// <summary>
        /// Runs, in document order, every script in update.xml whose build number is greater than
        /// the database's current build. With current build 5 and entries 4, 6 and 7, the scripts
        /// for 6 and 7 run. The first missing file or failing script stops the loop and returns
        /// false, leaving later scripts unrun.
        /// </summary>
        private bool UpdateDatabase()
        {
            //get current
            int currentSqlBuild = 0;

            // Reads sql_build from the first row returned for setting; with no row the build stays
            // 0 and every listed script runs.
            SqlDataReader rdr = Execution.Sql.ExecToRow("setting");

            if (rdr.Read())
            {
                currentSqlBuild = (Convert.ToInt32(rdr["sql_build"]));
            }
            rdr.Close();

            string cmd = "";
            

            XPathNodeIterator nav = Execution.Xml.Navigator("update.xml").Select("/update/sql");

            string sqlfile = "";
            while (nav.MoveNext())
            {
                if (Convert.ToInt32(nav.Current.GetAttribute("build", "")) > currentSqlBuild)
                {
                    sqlfile = nav.Current.GetAttribute("name", "");

                    if (!Execution.Xml.FileExists(sqlfile))
                    {
                        LastError = "Soubor " + sqlfile + " nebyl nalezen. Selhal proces aktualizace databáze. Instalace aplikace není úplná.";
                        return false;
                    }

                    SqlConnection sqlcon = null;
                    try
                    {
                        cmd = Execution.Xml.LoadString(sqlfile);

                        sqlcon = Execution.Sql.Connection();

                        Server server = new Server(new ServerConnection(sqlcon));

                        // SMO's ExecuteNonQuery runs the text as separate batches split at GO
                        // lines, which SqlCommand cannot do.
                        server.ConnectionContext.ExecuteNonQuery(cmd);

                        sqlcon.Close();
                        // Nulling the reference means the catch block only closes a connection
                        // that is still held.
                        sqlcon = null;
                    }
                    catch (Exception ex)
                    {
                        LastError = "Chyba při spouštění skriptu " + sqlfile + ".\nInformace o chybě:\n" + ex.Message;
                        if (sqlcon != null )
                        { sqlcon.Close(); }
                        return false;
                    }
                }
            }
                       

            return true;
        }

        /// <summary>
        /// Counts how many of six named tables exist. OBJECT_ID yields NULL for a missing one,
        /// which never matches IN, so any missing table gives a count under 6 and the database is
        /// rejected.
        /// </summary>
        private bool ValidateDatabase()
        {
            SqlConnection sqlcon = Execution.Sql.Connection();

            try
            {
                SqlCommand cmd = new SqlCommand("SELECT count(*) as numof FROM " +
                "dbo.sysobjects WHERE id in ( " +
                "OBJECT_ID(N'[dbo].[jizdy]'), " +
                "OBJECT_ID(N'[dbo].[firmy]'), " +
                "OBJECT_ID(N'[dbo].[auta]'), " +
                "OBJECT_ID(N'[dbo].[kontakty]'), " +
                "OBJECT_ID(N'[dbo].[settings]'), " +
                "OBJECT_ID(N'[dbo].[prikazy]') )", sqlcon);

                sqlcon.Open();
                int result = 0;
                // CloseConnection ties the connection to the reader, so rdr.Close already closes
                // it and the later Close call has nothing left to do.
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                if (rdr.Read())
                {
                    result = rdr.GetInt32(0);
                }
                rdr.Close();
                sqlcon.Close();//pojistka

                if (result == 6)
                {
                    return true;
                }

                LastError = "Neplatná databáze. Vytvořte připojení k jiné databázi nebo obnovte aktuální databázi ze zálohy.";
                return false;
            }
            catch (Exception ex)
            {
                LastError = "Neplatná databáze. Vytvořte připojení k jiné databázi nebo obnovte aktuální databázi ze zálohy. \nInformace o chybě:\n" + ex.Message.ToString();
                sqlcon.Close();
            }
                                  
            return false;
        }

        /// <summary>
        /// Succeeds when the connection opens and a small query over sysobjects can be read to the
        /// end. Any exception, such as a wrong server or login, returns false without detail.
        /// </summary>
        private bool TestDefaultConnection()
        {
            SqlConnection sqlcon = Execution.Sql.Connection();

            try
            {
                SqlCommand cmd = new SqlCommand("select top 5 name from sysobjects", sqlcon);
                sqlcon.Open();
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // The empty body only drains the reader; the first pass runs before any row is
                // read.
                do
                {
                }
                while (rdr.Read());

                rdr.Close();
                sqlcon.Close();//pojistka
                return true;
            }
            catch
            {
                sqlcon.Close();
                return false;
            }
           
        }


        #region server

        /// <summary>
        /// Lists the fixed drives of the database server, not the client, from xp_fixeddrives. The
        /// first column is the drive letter, so C becomes C:. On an error the rows gathered so far
        /// are returned, so an empty list can mean failure.
        /// </summary>
        public List<string> GetServerDisks()
        {
            SqlConnection sqlcon = Execution.Sql.Connection();


            List<string> list = new List<string>();

            try
            {
                SqlCommand cmd = new SqlCommand("exec master.dbo.xp_fixeddrives", sqlcon);
                sqlcon.Open();
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                while (rdr.Read())
                {
                    list.Add(rdr.GetString(0) +":");
                }

                rdr.Close();
                sqlcon.Close();//pojistka
                return list;

            }
            catch
            {
                sqlcon.Close();
                return list;
            }
           
        }

        /// <summary>
        /// Lists subfolder names directly under parent on the server through xp_subdirs; the path
        /// is passed as a parameter, and null becomes an empty string.
        /// </summary>
        public List<string> GetServerFolders(string parent)
        {

            SqlConnection sqlcon = Execution.Sql.Connection();

            List<string> list = new List<string>();

            try
            {
                SqlCommand cmd = new SqlCommand("EXEC master.dbo.xp_subdirs @parent", sqlcon);
                cmd.Parameters.AddWithValue("@parent", parent ?? "");
                sqlcon.Open();                
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                while (rdr.Read())
                {
                    list.Add(rdr.GetString(0));
                }

                rdr.Close();
                sqlcon.Close();//pojistka
                return list;
            }
            catch
            {
                sqlcon.Close();
                return list;
            }
        }

        /// <summary>
        /// Lists file names in a server folder by running dir through xp_cmdshell. When xp_cmdshell
        /// is disabled the call fails and the catch returns an empty list; EnableCmdShell turns it
        /// on.
        /// </summary>
        public List<string> GetServerFiles(string parent)
        {

            SqlConnection sqlcon = Execution.Sql.Connection();
            List<string> list = new List<string>();

            try
            {
                SqlCommand cmd = new SqlCommand("EXEC master.dbo.xp_cmdshell @command", sqlcon);
                // Double quotes are stripped from the path so it stays one quoted argument. /b
                // prints bare names and /a-d leaves out folders, so C:\Backup gives dir
                // "C:\Backup" /b /a-d.
                cmd.Parameters.AddWithValue("@command", "dir \"" + (parent ?? "").Replace("\"", "") + "\" /b /a-d");
                sqlcon.Open();
                string col = "";

                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                while (rdr.Read())
                {
                    col = rdr.GetString(0);

                    // Drops rows equal to any of the three listed messages, so only file names
                    // remain in the list.
                    if (!col.Equals("Soubor nebyl nalezen.") && !col.Equals("Systém nemůže nalézt uvedený soubor.") && !col.Equals("File Not Found"))
                    {
                        list.Add(col);
                    }

                    
                }

                rdr.Close();
                sqlcon.Close();//pojistka
                return list;
            }
            catch
            {
                sqlcon.Close();
                return list;
            }

           
        }

        #endregion


        /// <summary>
        /// Replaces the current database with the backup in sourcefile, read from the server's file
        /// system. The physical paths of the existing primary data file and first log file are
        /// looked up through SMO, so the restored files overwrite them in place.
        /// </summary>
        public bool RestoreDatabase(string sourcefile)
        {
            SqlConnection sqlcon = null;

            try
            {
                sqlcon = Execution.Sql.Connection();

                Server server = new Server(new ServerConnection(sqlcon));

                Microsoft.SqlServer.Management.Smo.Database db = server.Databases[sqlcon.Database];

                //pokud dojde k prejmenovani db, doatbazove soubory zustanou s puvodnim jmenem, nutnost identFy spravnych nazvu

                string mdf = db.FileGroups[0].Files[0].FileName;//primary file
                string ldf = db.LogFiles[0].FileName;//first log file

                string dbname = db.Name;
                
                StringBuilder script = new StringBuilder();                
                
                script.Append("use master\n");
                script.Append("go\n");
                script.Append("Alter Database " + dbname + "\n");
                // Switching to master and to single-user mode with immediate rollback disconnects
                // other sessions, which would otherwise block the restore.
                script.Append("SET SINGLE_USER With ROLLBACK IMMEDIATE\n");
                script.Append("go\n");
                script.Append("\n");

                // Single quotes in the path are doubled so the string literal stays intact, e.g.
                // O'Hara.bak becomes 'O''Hara.bak'. REPLACE allows the existing database to be
                // overwritten.
                script.Append("restore database " + dbname + " from disk = '" + (sourcefile ?? "").Replace("'", "''") + "' with recovery, replace, restart, ");
                // The backup must hold files with the logical names jizdy_Data and jizdy_Log, and
                // MOVE maps them onto the current physical files. Otherwise the restore fails and
                // LastError gets the server message.
                script.Append("move 'jizdy_Data' to '" + mdf + "', ");
                script.Append("move 'jizdy_Log' to '" + ldf + "'");
                script.Append("\n");

                script.Append("go\n");
                script.Append("\n");

                // Returns the database to multi-user so other clients can connect again.
                script.Append("Alter Database " + dbname + "\n");
                script.Append("SET MULTI_USER With ROLLBACK IMMEDIATE\n");
                script.Append("go\n");  
              
                server.ConnectionContext.ExecuteNonQuery(script.ToString());

                sqlcon.Close();
                sqlcon = null;

                return true;
            }
            catch (Exception ex)
            {
                LastError = "Chyba při obnově databáze.\nInformace o chybě:\n" + ex.Message;
                if (sqlcon != null)
                { 
                    sqlcon.Close(); 
                }
                return false;
            }
        }

        /// <summary>
        /// Turns on xp_cmdshell, which GetServerFiles relies on. It is an advanced option, so show
        /// advanced options must be switched on and applied with RECONFIGURE before xp_cmdshell can
        /// be set. A login without rights to change server configuration gets an error in
        /// LastError.
        /// </summary>
        public bool EnableCmdShell()
        {
            SqlConnection sqlcon = null;
            
            try
            {
                sqlcon = Execution.Sql.Connection();

                Server server = new Server(new ServerConnection(sqlcon));

                

                StringBuilder script = new StringBuilder();

                script.Append("use master\n");
                script.Append("go\n");
                script.Append("EXEC sp_configure 'show advanced options', 1\n");
                script.Append("go\n");
                script.Append("RECONFIGURE\n");
                script.Append("go\n");
                script.Append("EXEC sp_configure 'xp_cmdshell', 1\n");
                script.Append("go\n");
                script.Append("RECONFIGURE\n");
                script.Append("go\n");

                server.ConnectionContext.ExecuteNonQuery(script.ToString());

                sqlcon.Close();
                sqlcon = null;

                return true;
            }
            catch (Exception ex)
            {
                LastError = "Informace o chybě:\n" + ex.Message;
                if (sqlcon != null)
                {
                    sqlcon.Close();
                }
                return false;
            }
        }

        /// <summary>
        /// Writes a full backup of the current database to the path in sourcefile on the server's
        /// disk. Initialize overwrites any backup sets already in that file, so the file holds only
        /// this backup.
        /// </summary>
        public bool BackupDatabase(string sourcefile)
        {
            SqlConnection sqlcon = null;

            try
            {                
                sqlcon = Execution.Sql.Connection();

                Server server = new Server(new ServerConnection(sqlcon));

                Microsoft.SqlServer.Management.Smo.Database db = server.Databases[sqlcon.Database];               

                Microsoft.SqlServer.Management.Smo.Backup backup = new Microsoft.SqlServer.Management.Smo.Backup();
              
                backup.Devices.AddDevice(sourcefile, Microsoft.SqlServer.Management.Smo.DeviceType.File);

                backup.Database = sqlcon.Database;

                backup.Action = Microsoft.SqlServer.Management.Smo.BackupActionType.Database;

                backup.Initialize = true;

                backup.SqlBackup(server);

                sqlcon.Close();
                sqlcon = null;

                return true;
            }
            catch (Exception ex)
            {
                LastError = "Chyba při zálohování databáze.\nInformace o chybě:\n" + ex.Message;
                if (sqlcon != null)
                {
                    sqlcon.Close();
                }
                return false;
            }
        }

    }
}
