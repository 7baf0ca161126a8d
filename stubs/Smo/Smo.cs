// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Common and .Smo): the
// members DatabaseManager calls, done with plain SqlClient commands on the connection it hands in.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        private SqlConnection _connection;

        public ServerConnection(SqlConnection connection)
        {
            _connection = connection;
        }

        public SqlConnection SqlConnectionObject
        {
            get { return _connection; }
        }

        /// <summary>
        /// Runs a script whose batches are separated by lines holding only GO, each batch as one
        /// command. Returns the rows the batches affected.
        /// </summary>
        public int ExecuteNonQuery(string sqlCommand)
        {
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
            int rows = 0;
            StringBuilder batch = new StringBuilder();
            foreach (string line in (sqlCommand + "\nGO").Split('\n'))
            {
                if (!line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                {
                    batch.Append(line).Append('\n');
                    continue;
                }
                if (batch.ToString().Trim().Length > 0)
                {
                    SqlCommand cmd = new SqlCommand(batch.ToString(), _connection);
                    cmd.CommandTimeout = 0;
                    rows += Math.Max(0, cmd.ExecuteNonQuery());
                }
                batch.Length = 0;
            }
            return rows;
        }

        internal List<object[]> Rows(string query)
        {
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
            List<object[]> rows = new List<object[]>();
            using (SqlDataReader rdr = new SqlCommand(query, _connection).ExecuteReader())
            {
                while (rdr.Read())
                {
                    object[] row = new object[rdr.FieldCount];
                    rdr.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    public enum DeviceType { File }

    public enum BackupActionType { Database }

    public class Server
    {
        private ServerConnection _context;

        public Server(ServerConnection connection)
        {
            _context = connection;
        }

        public ServerConnection ConnectionContext
        {
            get { return _context; }
        }

        public DatabaseCollection Databases
        {
            get { return new DatabaseCollection(this); }
        }
    }

    public class DatabaseCollection
    {
        private Server _server;

        internal DatabaseCollection(Server server)
        {
            _server = server;
        }

        /// <summary>The database with its files, read from the server's sysfiles (groupid 0 is the log).</summary>
        public Database this[string name]
        {
            get
            {
                // Every name gives a Database, and its files come from the sysfiles of whichever
                // database the connection is on, not the named one. SMO's indexer reads the named
                // database's own files and gives null for a name it does not know.
                Database db = new Database(name);
                FileGroup group = new FileGroup();
                db.FileGroups.Add(group);
                foreach (object[] row in _server.ConnectionContext.Rows("select name, filename, groupid from sysfiles"))
                {
                    DataFile file = new DataFile(Convert.ToString(row[0]), Convert.ToString(row[1]).Trim());
                    if (Convert.ToInt32(row[2]) == 0)
                    {
                        db.LogFiles.Add(file);
                    }
                    else
                    {
                        group.Files.Add(file);
                    }
                }
                return db;
            }
        }
    }

    public class Database
    {
        private string _name;
        private List<FileGroup> _fileGroups = new List<FileGroup>();
        private List<DataFile> _logFiles = new List<DataFile>();

        public Database(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public List<FileGroup> FileGroups
        {
            get { return _fileGroups; }
        }

        public List<DataFile> LogFiles
        {
            get { return _logFiles; }
        }
    }

    public class FileGroup
    {
        private List<DataFile> _files = new List<DataFile>();

        public List<DataFile> Files
        {
            get { return _files; }
        }
    }

    public class DataFile
    {
        private string _name;
        private string _fileName;

        public DataFile(string name, string fileName)
        {
            _name = name;
            _fileName = fileName;
        }

        public string Name
        {
            get { return _name; }
        }

        public string FileName
        {
            get { return _fileName; }
        }
    }

    public class BackupDeviceList : List<string>
    {
        public void AddDevice(string name, DeviceType deviceType)
        {
            Add(name);
        }
    }

    public class Backup
    {
        private BackupDeviceList _devices = new BackupDeviceList();

        public BackupDeviceList Devices
        {
            get { return _devices; }
        }

        public string Database;
        public BackupActionType Action;
        public bool Initialize;

        /// <summary>Writes a full backup of Database to each file device.</summary>
        public void SqlBackup(Server server)
        {
            SqlConnection conn = server.ConnectionContext.SqlConnectionObject;
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            // Action is ignored, and each device gets a full backup of its own. In SMO, a backup
            // with several devices is one backup striped across all of them.
            foreach (string device in _devices)
            {
                SqlCommand cmd = new SqlCommand("BACKUP DATABASE @database TO DISK = @device" + (Initialize ? " WITH INIT" : ""), conn);
                cmd.Parameters.AddWithValue("@database", Database);
                cmd.Parameters.AddWithValue("@device", device);
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
