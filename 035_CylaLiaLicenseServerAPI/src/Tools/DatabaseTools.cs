/*
 * Database helpers for a licence server that works against either SQL Server (SqlClient) or HANA
 * (ODBC, DBType or boType 9). SaveSecretInDb ensures a table exists, inserts a value under a fresh
 * GUID key and deletes rows older than three minutes. Each SQL step picks its syntax by checking
 * whether the connection is a SqlConnection. CreateConnection builds and opens connections from
 * credential entries, and GetListOfCompanyDatabases lists company database names from the common
 * schema.
 */
using CylaLia.License.Data.Models.DatabaseCredentials;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using NLog;

namespace CylaLia.LicenseServer.API.Tools
{
    public class DatabaseTools
    {
        private string Salt;
        /// <summary>
        /// Table name used in every statement this class builds.
        /// </summary>
        private const string _TableName = "LSTERCES";
        private Logger _log;

        public DatabaseTools(string salt, Logger log)
        {
            this.Salt = salt;
            this._log = log;
        }

        #region db operations
        /// <summary>
        /// A null value becomes DBNull.Value, so it is sent as SQL NULL. For ODBC '?' markers,
        /// binding follows the order parameters are added, not their names.
        /// </summary>
        private static void AddParameter(IDbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = (object)value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// On SQL Server, OBJECT_ID checks the connection's current database and databaseName is
        /// not used. On HANA, SYS.TABLES is queried with the schema bound to the '?' parameter.
        /// </summary>
        private bool SecretTableExists(IDbConnection connection, string databaseName)
        {
            string SQLSERVERQUERY =@"IF OBJECT_ID(N'LSTERCES', N'U') IS NOT NULL
            SELECT 1 AS res ELSE SELECT 0 AS res;";
            string HANAQUERY = @"select 1 from ""SYS"".""TABLES"" where ""SCHEMA_NAME""=? and ""TABLE_NAME""='LSTERCES'";
            if (connection is SqlConnection)
            {
                using (var reader = connection.CreateCommand().ExecuteQuery(SQLSERVERQUERY))
                {
                    if (reader != null)
                    {
                        // SELECT 1 or 0 arrives as an int, so the cast reads the flag directly.
                        if (reader.Read())
                            return (int)reader[0] == 1;
                    }
                }
                return false;
            }
            else
            {
                var command = connection.CreateCommand();
                AddParameter(command, "SCHEMA_NAME", databaseName);
                using (var reader = command.ExecuteQuery(HANAQUERY))
                {
                    if (reader != null)
                        return reader.Read();
                }
                return false;
            }

        }

        private bool CreateSecretTable(IDbConnection connection, string databaseName)
        {
            if (_log.IsTraceEnabled)
            {
                _log.Trace("Create Table {0}  exeuted on database:{1}", _TableName, databaseName);
            }
            // The WHEN column type is chosen per backend: datetime on SQL Server, timestamp on
            // HANA.
            string timestampstring = (connection is SqlConnection) ? "datetime" : "timestamp";
            string query = @"Create Table "+ _TableName + @" ( ""KEY"" nvarchar(50)  ,""ENTRY"" nvarchar(100) , ""WHEN"" "+ timestampstring + ")";
           var result = connection.CreateCommand().ExecuteNonQuery(query);
            return result > 0;
        }
        /// <summary>
        /// Each call stores the entry under a new GUID key and stamps WHEN with current_timestamp.
        /// The returned key identifies the row.
        /// </summary>
        private string InserSecret(IDbConnection connection, string secret, string databasename)
        {
            var key = System.Guid.NewGuid().ToString();
            if (_log.IsTraceEnabled)
                _log.Trace("inserting secret for key {0}  on database:{1}", key, databasename);
            // SqlClient binds named markers, while ODBC binds '?' by position. The key must be
            // added before the entry so both backends get the same column order.
            string valueMarks = (connection is SqlConnection) ? "@key,@entry" : "?,?";
            string query = @"insert into " + _TableName + @" values (" + valueMarks +
                  @",current_timestamp)";
            var command = connection.CreateCommand();
            AddParameter(command, "@key", key);
            AddParameter(command, "@entry", secret);
            command.ExecuteNonQuery(query);
            return key;
        }

        private string RemoveOldEntries(IDbConnection connection)
        {
            var key = System.Guid.NewGuid().ToString();
            if (_log.IsTraceEnabled)
                _log.Trace("Removing old entries");
            // Keeps only rows from the last 3*60 = 180 seconds. WHEN is quoted as [WHEN] on SQL
            // Server and "WHEN" on HANA.
            string query = (connection is SqlConnection) ?
                "delete from "+_TableName+@" where [WHEN] < DATEADD(SECOND, -3*60, current_timestamp)"
                : @"delete from " + _TableName + @" where ""WHEN"" < ADD_SECONDS(current_timestamp,-3*60)";
            connection.CreateCommand().ExecuteNonQuery(query);
            return key;
        }
        #endregion
        #region connection handling
        /// <summary>
        /// "TENANT@host:30015" gives ["host:30015", "TENANT"]. A string with no '@', or with '@'
        /// only at position 0, comes back as a single element holding the whole string.
        /// </summary>
        internal string[] GetServerAndName(string databaseUserNameString)
        {
            int splitPos = databaseUserNameString.IndexOf("@");
            if (splitPos > 0)
                return new string[2] { databaseUserNameString.Substring(splitPos+1),
            databaseUserNameString.Substring(0,splitPos)};
            else
                return new string[1] {databaseUserNameString};
        }
        /// <summary>
        /// Returns an open connection that the caller owns and must dispose. DBType 9 builds a HANA
        /// ODBC string; every other value builds a SQL Server string.
        /// </summary>
        internal IDbConnection CreateConnection(
    DatabaseCredentials.ServerCredEntry findentry,
    DatabaseCredentials.DatabaseCredEntry findCompany)
        {
            IDbConnection _conn = null;
            string _connectionString = String.Empty;
            if (findentry.DBType == 9)
            {
                var multitenatSplit = GetServerAndName(findentry.DatabaseServerAddress);

                // The driver name follows process bitness. DATABASENAME is appended only when the
                // address carried a tenant before '@'.
                _connectionString =
                           String.Format(
                               "DRIVER={3};UID={0};PWD={1};SERVERNODE={2};MultipleActiveResultSets=True",
                               findCompany.DatabaseUserNameString, findCompany.DatabasePasswordString,
                               multitenatSplit[0],
                               (Environment.Is64BitProcess) ? "{HDBODBC}" : "{HDBODBC32}") +(
                              multitenatSplit.Length == 2? String.Format(";DATABASENAME={0}",  multitenatSplit[1]):"");
                _conn = new OdbcConnection(_connectionString);
                _conn.Open();
                // Every following unqualified statement runs in the company schema. Embedded
                // double quotes are doubled, so a"b becomes "a""b". A null name gives an empty
                // schema name.
                _conn.CreateCommand().ExecuteNonQuery( "set schema \"" + (findCompany.DatabaseName ?? "").Replace("\"", "\"\"") + "\" ");
            }
            else
            {
                _connectionString =
                            String.Format(
                                "Server={0};Database={3};User Id={1};password={2};MultipleActiveResultSets=True;",
                                findentry.DatabaseServerAddress,
                                findCompany.DatabaseUserNameString, findCompany.DatabasePasswordString,
                                findCompany.DatabaseName
                                     );

                _conn = new SqlConnection(_connectionString);
                _conn.Open();
            }
            return _conn;
        }

        /// <summary>
        /// The order matters: the table must exist before the insert, and pruning runs after it.
        /// The salt argument is the value stored, and the return value is the new row's GUID key.
        /// </summary>
        public string SaveSecretInDb(string salt, IDbConnection conn, string databaseName)
        {
            if (!SecretTableExists(conn, databaseName))
                CreateSecretTable(conn, databaseName);
            var key = InserSecret(conn, salt, databaseName);
            RemoveOldEntries(conn);
            return key;
        }

        public static List<string> GetListOfCompanyDatabases(string server, string user, string password, int boType)
        {

            List<string> retlist = new List<string>();
            // With '@', "TENANT@host" splits into DATABASENAME TENANT and SERVERNODE host. The
            // server part is found by removing "TENANT@" from the string.
            if (boType == 9)//Hana
            {

                string strConn;
                if (server.Contains("@"))
                {
                    var m_Multitenat = server.Substring(0, server.IndexOf("@"));
                    var m_RealServer = server.Replace( m_Multitenat + "@", "");
                    strConn = String.Format("DRIVER={4};UID={0};PWD={1};SERVERNODE={2};MultipleActiveResultSets=True;DATABASENAME={3}", user, password, m_RealServer, m_Multitenat, "{HDBODBC}");
                }
                else
                {
                    strConn = String.Format("DRIVER={3};UID={0};PWD={1};SERVERNODE={2};MultipleActiveResultSets=True", user, password, server, "{HDBODBC}");
                }

                string comString = String.Format("SELECT \"dbName\" FROM SBOCOMMON.SRGC");

                using (IDbConnection conn = new OdbcConnection(strConn))
                {
                    conn.Open();
                    using (var comm = conn.CreateCommand() as OdbcCommand)
                    {
                        comm.CommandText = comString;
                        comm.CommandType = CommandType.Text;
                        using (var dr = comm.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Takes the first column of each row as text.
                                retlist.Add(dr.GetValue(0).ToString());//lista stringów z nazwami baz    
                            }
                        }
                    }
                }

            }
            else
            {
                // Connects to master and reads database names from the SBO-COMMON database's SRGC
                // table.
                string strConn = String.Format("Server={0};Database=master;User Id={1};password={2};MultipleActiveResultSets=True;", server, user, password);

                string comString = String.Format("SELECT dbName FROM [SBO-COMMON].dbo.SRGC");

                using (SqlConnection conn = new SqlConnection(strConn))
                {
                    conn.Open();
                    using (var comm = conn.CreateCommand())
                    {
                        comm.CommandText = comString;
                        comm.CommandType = CommandType.Text;
                        using (var dr = comm.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                retlist.Add(dr.GetValue(0).ToString());//lista stringów z nazwami baz    
                            }
                        }
                    }
                }

            }
            return retlist;
        }
    }
    #endregion
}
