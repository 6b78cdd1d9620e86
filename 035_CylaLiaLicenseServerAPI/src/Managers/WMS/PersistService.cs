/*
 * Stores plugin registration rows in the SQLite file Plugindata.sqlite2 inside the licence
 * server's data folder. A unique index on host, port and pulk keeps those rows distinct. The
 * constructor opens one connection that every method reuses, and it first creates the file, table
 * and index when the file is missing. Insert, update, lock and delete calls write rows, and count
 * queries report existence and active state by pulk and port. GetAllPluginInfo reads rows back
 * into MessageInfo objects, optionally limited to recent creation days. CloseWhenNotOpen closes
 * the shared connection, and nothing in the class reopens it.
 */
using CylaLia.LicenseServer.API.Managers.Plugin;
using CylaLia.License.Data.Tools;
using NLog;
using System;
using System.Collections.Generic;
using SQLiteConnection = Mono.Data.Sqlite.SqliteConnection;
using SQLiteCommand = Mono.Data.Sqlite.SqliteCommand;
using SQLiteDataReader = Mono.Data.Sqlite.SqliteDataReader;
using System.IO;
using CylaLia.License.Client.Models;
namespace CylaLia.LicenseServer.API.Managers.WMS
{
    class PersistService
    {
        public static Logger log = LogManager.GetLogger("PluginLogger");
        public string LicenseServerDataFolderPath
        {
            get
            {
                // The licence server's ServerData folder (FileManager names and creates it).
                return CylaLia.License.Data.Tools.FileManager.ServerDataFolder;
            }
        }

        public string PluginServerData
        {
            get
            {
                return Path.Combine(LicenseServerDataFolderPath, "Plugindata.sqlite2");
            }
        }
        
        /// <summary>
        /// Opened once in the constructor and used by every command below.
        /// </summary>
        private SQLiteConnection m_dbConnection;

        public bool InsertPluginInfo(MessageInfo messageInfo)
        {
            // OR IGNORE skips a row whose host, port and pulk match an existing row, and the
            // method returns true either way. New rows start unlocked, and created_date holds Unix
            // seconds.
            string sqlCommand = "INSERT OR IGNORE into plugininfo (host, port, protocol, pulk, remark, active, locked, created_date) values (@host,@port,@protocol,@pulk, @remark,@active,0,strftime('%s','now'))";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            // Host is lowercased so the unique index compares hosts without case. A null Host
            // throws NullReferenceException here.
            command.Parameters.AddWithValue("@host", messageInfo.Host.ToLowerInvariant());
            command.Parameters.AddWithValue("@port", messageInfo.Port);
            command.Parameters.AddWithValue("@protocol", messageInfo.Protocol);
            command.Parameters.AddWithValue("@pulk", messageInfo.Pulk);
            // A null remark is stored as an empty string, which the string cast in
            // GetAllPluginInfo can read, whereas a database NULL would throw.
            command.Parameters.AddWithValue("@remark", messageInfo.Remark ?? "");
            command.Parameters.AddWithValue("@active", messageInfo.Active ? 1 : 0);
            command.ExecuteNonQuery();
            return true;
        }
        public bool LockPulk(string pulk, int port)
        {
            // Matches on pulk and port only, so every row for that pair is deactivated and locked,
            // whatever its host.
            string sqlCommand = "update plugininfo set active=0, locked=1 where pulk=@pulk and port=@port";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.Parameters.AddWithValue("@pulk", pulk);
            command.Parameters.AddWithValue("@port", port);
            command.ExecuteNonQuery();
            return true;
        }
        public bool UpdateDateWhenNull()
        {
            // Back-fills the creation time so the day filter in GetAllPluginInfo can include these
            // rows.
            string sqlCommand = "update plugininfo set created_date=strftime('%s','now') where created_date is null";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.ExecuteNonQuery();
            return true;
        }
        public bool IsNotActive(string pulk, int port) {
            // count(*) always yields exactly one row, so a single Read is enough.
            string sqlCommand = "select count(*) as count from plugininfo where pulk=@pulk and port=@port and active=0";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.Parameters.AddWithValue("@pulk", pulk);
            command.Parameters.AddWithValue("@port", port);
            SQLiteDataReader r = command.ExecuteReader();
            r.Read();
            // SQLite returns count(*) as a 64-bit integer, hence the Int64 cast.
            var result = (System.Int64)r["count"];
            r.Dispose();
            command.Dispose();
            log.Trace(string.Format($"IsNotActive {sqlCommand}: result {result} "));
            return result > 0;
        }
        public bool IsActive(string pulk, int port)
        {
            string sqlCommand = "select count(*) as count from plugininfo where pulk=@pulk and port=@port and active=1";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.Parameters.AddWithValue("@pulk", pulk);
            command.Parameters.AddWithValue("@port", port);
            SQLiteDataReader r = command.ExecuteReader();
            r.Read();
            var result = (System.Int64)r["count"];
            r.Dispose();
            command.Dispose();
            log.Trace(string.Format($"IsActive {sqlCommand}: result {result} "));
            return result > 0;
        }

        public bool Exists(string pulk, int port)
        {
            string sqlCommand = "select count(*) as count from plugininfo where pulk=@pulk and port=@port";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.Parameters.AddWithValue("@pulk", pulk);
            command.Parameters.AddWithValue("@port", port);
            SQLiteDataReader r = command.ExecuteReader();
            r.Read();
            var result = (System.Int64)r["count"];
            r.Dispose();
            command.Dispose();
            return result > 0;
        }
        
        public bool UpdateByPulk(MessageInfo messageInfo) {
            string sqlParameter = string.Empty;
            // Activating also clears locked, while deactivating leaves locked as it was. Active
            // true produces "set active=1,locked=0,remark=@remark", and false produces "set
            // active=0,remark=@remark".
            if (messageInfo.Active)
                sqlParameter = ",locked=0";
            // Only the fixed 0 or 1 and the literal suffix go into the format string. Remark, pulk
            // and port are bound as parameters.
            string sqlCommand = string.Format("update plugininfo set active={0}{1},remark=@remark where pulk=@pulk and port=@port", messageInfo.Active ? 1 : 0, sqlParameter);
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.Parameters.AddWithValue("@remark", messageInfo.Remark ?? "");
            command.Parameters.AddWithValue("@pulk", messageInfo.Pulk);
            command.Parameters.AddWithValue("@port", messageInfo.Port);
            command.ExecuteNonQuery();
            return true;
        }

        public bool DeleteByPulk(MessageInfo messageInfo)
        {
            string sqlCommand = "delete from plugininfo where pulk=@pulk and port=@port";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.Parameters.AddWithValue("@pulk", messageInfo.Pulk);
            command.Parameters.AddWithValue("@port", messageInfo.Port);
            command.ExecuteNonQuery();
            return true;
        }
    

        public List<MessageInfo> GetAllPluginInfo(int daysBefore = 0)
        {
            List <MessageInfo> pluginInfos = new List<MessageInfo>();
            string sqlCommand = "select host, port, protocol, pulk, active,remark, locked from plugininfo";
            // A value of 0 means no filter. For example, 7 keeps rows created on or after the
            // start of the day seven days before today, in UTC as SQLite's 'now' and 'unixepoch'
            // use. Rows with a null created_date drop out while filtering.
            if (daysBefore != 0)
            {
                sqlCommand += $" where date(created_date,'unixepoch') >= date('now', 'start of day', '-{daysBefore} days')";
            }
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            SQLiteDataReader r = command.ExecuteReader();
            while (r.Read())
            {
                // A database NULL in any column makes its cast throw InvalidCastException.
                pluginInfos.Add(new MessageInfo() { Active = (int)r["active"] == 1, Locked = (int)r["locked"] == 1, Host = (string)r["host"], Port = (int)r["port"], Protocol = (string)r["protocol"], Pulk = (string)r["pulk"], Remark = (string)r["remark"] });
            }
            r.Dispose();
            command.Dispose();
            return pluginInfos;
        }


        private void CreateTables()
        {
            log.Info("Initialize tables");
            // The table has no primary key, so uniqueness comes only from the index created next.
            // created_date holds Unix seconds.
            string sqlCommand = "create table plugininfo (host varchar(100), port int,protocol varchar(5), pulk varchar(200), remark varchar(240), active int, locked int, created_date int) ";
            SQLiteCommand command = new SQLiteCommand(sqlCommand, m_dbConnection);
            command.ExecuteNonQuery();
            log.Info("Table created");
            sqlCommand = "CREATE UNIQUE INDEX index_unique ON plugininfo(host,port,pulk) ";
            SQLiteCommand command2 = new SQLiteCommand(sqlCommand, m_dbConnection);
            command2.ExecuteNonQuery();
            log.Info("Index created");
        }

        public bool CloseWhenNotOpen()
        {
            // Closes whenever the state is anything other than Closed and returns true. It returns
            // false when the connection is already closed.
            if (m_dbConnection.State != System.Data.ConnectionState.Closed)
            {
                m_dbConnection.Close();
                return true;
            }
            return false;
        }

        public PersistService() {
            log.Info("Initialize Plugin persist");
            Console.WriteLine("Initialize Plugin persist");
            // On first run the file is created, opened and given its schema. Later runs only open
            // it, so an existing file without the table stays as it is.
            if (!File.Exists(PluginServerData))
            {
                SQLiteConnection.CreateFile(PluginServerData);
                m_dbConnection =
                    new SQLiteConnection(string.Format("Data Source={0};Version=3;", PluginServerData));
                m_dbConnection.Open();
                CreateTables();
            }
            else
            {
                m_dbConnection =
                    new SQLiteConnection(string.Format("Data Source={0};Version=3;", PluginServerData));
                m_dbConnection.Open();
            }
            log.Info("Initialized Plugin persist");
        }
    }
}
