/*
 * Holds one company database connection and opens it either to SAP HANA or to SQL Server. Each
 * path reads the timeout settings, keeps the extra timeout as CommandTimeout, and builds a
 * provider connection string from server, schema or catalog, and credentials. It then stores that
 * string in ConnectionString, opens the connection once to prove it works, keeps it in Connection
 * and closes it. Token feeds the HANA version lookup, so it must be set before Connect.
 */
using Sap.Data.Hana;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace CylaLia.Core2.DI.Database
{
    public partial class DataLayer
    {
        private partial class DataLayerInfo : IDisposable
        {
            private string ConnectionName;
            private bool IsConnected;
            private DbConnection Connection2;
            private int CommandTimeout2;
            /// <summary>
            /// Token is the value passed to HANADbVersion.GetBasedOnCmpany in Connect.
            /// </summary>
            public string Token { get => ConnectionName; set => ConnectionName = value; }
            public bool IsInitialized { get => IsConnected; set => IsConnected = value; }
            public DbConnection Connection { get => Connection2; private set => Connection2 = value; }
            public int CommandTimeout { get => CommandTimeout2; private set => CommandTimeout2 = value; }

            private void Connect(string server, string companyDb, [NotLogged] string password, string userName)
            {
                // HANA ma skrajnie męcząca domyślną wersość :/
                // https://userapps.support.sap.com/sap/support/knowledge/en/2713237
                // https://userapps.support.sap.com/sap/support/knowledge/en/2640752

                int dbcTimeout = 0, additionalTimeout = 0;
                GetTimeoutSettings(out dbcTimeout, out additionalTimeout);
                // The command timeout is stored before any connect attempt, so it is kept even if
                // Open later throws.
                this.CommandTimeout = additionalTimeout;

                HanaConnectionStringBuilder connectionStringBuilder = new HanaConnectionStringBuilder();
                connectionStringBuilder.Password = password;
                connectionStringBuilder.UserName = userName;

                // A server of the form "NDB@hana01:30013" yields Database "NDB" and Server
                // "hana01:30013"; without "@" the whole value is the server.
                if (server.Contains("@"))
                {
                    string database = server.Substring(0, server.IndexOf("@"));
                    var hostName = server.Replace(string.Format("{0}@", database), "");
                    connectionStringBuilder.Server = hostName;
                    connectionStringBuilder.Database = database;
                }
                else
                {
                    connectionStringBuilder.Server = server;
                }

                connectionStringBuilder.Pooling = true;
                connectionStringBuilder.MinPoolSize = 3;
                connectionStringBuilder.MaxPoolSize = 600;
                // A stored timeout of 0 falls back to 30.
                connectionStringBuilder.ConnectionTimeout = dbcTimeout == 0 ? 30 : dbcTimeout; // ConnectionTimeout - czas na połączenie
                // The version found from Token decides below whether the schema name is quoted.
                int mostPropablyHANAVersion = HANADbVersion.GetBasedOnCmpany(this.Token);

                // Check if iCompany DB is 2012 then must add "", if is 2016 then just DBNAME
                if (mostPropablyHANAVersion < 930220)
                {
                    // Below 930220, "SBODEMO" is passed as "\"SBODEMO\"", quotes included.
                    connectionStringBuilder.CurrentSchema = string.Format("\"{0}\"", companyDb);
                }
                else
                {
                    connectionStringBuilder.CurrentSchema = string.Format("{0}", companyDb);
                }

                ConnectionString = connectionStringBuilder.ToString();
                HanaConnection connection = new HanaConnection(ConnectionString);
                // If Open throws, the exception propagates and Connection keeps its old value.
                connection.Open();
                this.Connection = connection;
                // With pooling on, Close returns the physical link to the pool rather than ending
                // it, and the object stays in Connection.
                this.Connection.Close();
            }

            private bool CreateSqlConnection(string server, string companyDb, [NotLogged] string password, string userName)
            {
                int dbcTimeout = 0, additionalTimeout = 0;
                GetTimeoutSettings(out dbcTimeout, out additionalTimeout);
                this.CommandTimeout = additionalTimeout;

                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
                connectionStringBuilder.DataSource = server;
                // SQL login with the given user and password is used instead of Windows
                // authentication.
                connectionStringBuilder.IntegratedSecurity = false;
                connectionStringBuilder.Password = password;
                connectionStringBuilder.UserID = userName;
                connectionStringBuilder.InitialCatalog = companyDb;
                connectionStringBuilder.ConnectTimeout = dbcTimeout == 0 ? 30 : dbcTimeout;

                // MARS lets several readers stay open on this one connection at the same time.
                connectionStringBuilder.MultipleActiveResultSets = true;

                ConnectionString = connectionStringBuilder.ToString();
                SqlConnection connection = new SqlConnection(ConnectionString);
                connection.Open();
                this.Connection = connection;
                this.Connection.Close();
                // The result is always true once Open succeeds; a failure surfaces only as an
                // exception.
                return true;
            }
        }
    }
}
