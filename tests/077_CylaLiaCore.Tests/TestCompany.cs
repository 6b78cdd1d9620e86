using System;
using CylaLia.Core.Connection;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.Core.Tests
{
    /// <summary>
    /// A company database of the tests' own on the local PostgreSQL (the SAPbobsCOM stand-in's company
    /// database server), connected the way a DI program of the suite connects: ConnectionHolder in DI mode,
    /// its DIConnectionFactory and a DIConnection. The database is dropped at the end.
    /// </summary>
    public sealed class TestCompany : IDisposable
    {
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        public readonly string Name = "CORETEST_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public readonly IDIConnection Connection;
        public string Token => Connection.Token;

        public TestCompany()
        {
            Admin("CREATE DATABASE \"" + Name + "\"");
            // As the suite's DI programs start (076 WMSConnection): 077's transaction invoker under 014's manager.
            CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SetTransactionIvoker(new TransactionInvoker());
            // The add-on hands the framework its message texts; the tests have none.
            CoreConfiguration.Translations.TranslationPathInvoker = type => new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("<messageTranslations/>"));
            ConnectionHolder.ConType = ConnectionType.DI;
            ConnectionHolder.ConnectionInfo = Credentials(Name, Password);
            Connection = ConnectionHolder.DIConnection.CreateConnection(ConnectionHolder.ConnectionInfo);
            // The stand-in's company database answers as HANA.
            ConnectionHolder.DbType = DatabaseType.Hana;
        }

        internal static Credentials Credentials(string database, string password)
        {
            var credentials = new Credentials();
            credentials.SetServer(Server);
            credentials.SetCompany(database);
            credentials.SetSapUserName(UserName);
            credentials.SetSapPassword(password);
            credentials.SetDatabaseServerType(SAPbobsCOM.BoDataServerTypes.dst_HANADB);
            return credentials;
        }

        /// <summary>The client's connection string for the stand-in client on this company.</summary>
        public string ClientConnectionString => "Server=" + Server + ";CompanyDB=" + Name + ";UserName=" + UserName + ";Password=" + Password;

        /// <summary>Runs SQL in this company database, outside the stand-in.</summary>
        public void Sql(string sql)
        {
            using (var c = new NpgsqlConnection(ConnectionString(Name)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Reads one value from this company database, outside the stand-in.</summary>
        public object Scalar(string sql)
        {
            using (var c = new NpgsqlConnection(ConnectionString(Name)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            try { ConnectionHolder.DIConnection.Disconnect(Token); } catch { }
            NpgsqlConnection.ClearAllPools();
            try { Admin("DROP DATABASE IF EXISTS \"" + Name + "\" WITH (FORCE)"); } catch { }
        }

        private static void Admin(string sql)
        {
            using (var c = new NpgsqlConnection(ConnectionString("postgres")))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static string ConnectionString(string database)
        {
            var parts = Server.Split(':');
            return new NpgsqlConnectionStringBuilder
            {
                Host = parts[0],
                Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432,
                Database = database,
                Username = UserName,
                Password = Password,
                Pooling = false,
                SearchPath = database == "postgres" ? null : "\"" + database + "\",public"
            }.ToString();
        }

        private static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
