/*
 * Bundles a temporary table name, a salt, a running stopwatch and an open database connection, and
 * separately pairs a salt with the time it was created. Constructing Temp starts the timer and
 * then opens the connection, so DbData must be set before GetConnection runs.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;

using CylaLia.License.Data.Models.DatabaseCredentials;


namespace CylaLia.LicenseServer.API.Controllers
{
    public class Temp
    {
        public string TemporaryTableName { get; set; }
        public string Salt { get; private set; }
        public Stopwatch Timer { get; private set; }
        public IDbConnection IConnection { get; set; }
        public DatabaseData DbData { get; set; }

        public Temp(string tableName, string salt, DatabaseData dd)
        {
            TemporaryTableName = tableName;
            Salt = salt;
            DbData = dd;
            Timer = new Stopwatch();
            // The timer starts before the connection opens, so elapsed time includes connection
            // setup.
            Timer.Start();
            IConnection = GetConnection();
        }
        public IDbConnection GetConnection()
        {
            // A BoDbType of 9 selects ODBC, and any other value selects SqlConnection.
            if (DbData.BoDbType == 9)
                IConnection = new OdbcConnection(DbData.GetConnectionString);
            else
                IConnection = new SqlConnection(DbData.GetConnectionString);
            IConnection.Open();
            return IConnection;
        }

        /// <summary>
        /// This leaves IConnection null, so a second call before GetConnection throws.
        /// </summary>
        public void CloseConnection()
        {
            IConnection.Close();
            IConnection = null;
        }
    }

    public class SaltCloudData
    {
        public string Salt { get; set; }
        public TimeSpan createTimeSpan { get; private set; }

        public SaltCloudData(string salt)
        {
            this.Salt = salt;
            // Only the time of day is stored, without the date.
            this.createTimeSpan = DateTime.Now.TimeOfDay;
        }
    }
}
