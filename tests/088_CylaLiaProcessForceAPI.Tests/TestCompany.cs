using System;
using CylaLia.Core;
using CylaLia.Core.Connection;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// A company database of the tests' own on the local PostgreSQL (the SAPbobsCOM stand-in's company
    /// database server). The suite's DI programs connect to it (ConnectionHolder in DI mode, its
    /// DIConnectionFactory); the ProcessForce company then connects by that connection's token, as the WMS
    /// connection does. The ProcessForce objects the jobs use are installed (PfObjects). Dropped at the end.
    /// </summary>
    public sealed class TestCompany : IDisposable
    {
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        public readonly string Name = "PFTEST_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public readonly IDIConnection Connection;
        public readonly IProcessForceCompany Company;
        public string Token => Connection.Token;

        public TestCompany()
        {
            Admin("CREATE DATABASE \"" + Name + "\"");
            try
            {
                // As the suite's DI programs start (076 WMSConnection): 077's transaction invoker under 014's manager.
                CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SetTransactionIvoker(new TransactionInvoker());
                // The program hands the framework its message texts; the tests have none.
                CoreConfiguration.Translations.TranslationPathInvoker = type => new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes("<messageTranslations/>"));
                ConnectionHolder.ConType = ConnectionType.DI;
                ConnectionHolder.ConnectionInfo = Credentials(Name);
                Connection = ConnectionHolder.DIConnection.CreateConnection(ConnectionHolder.ConnectionInfo);
                // The stand-in's company database answers as HANA.
                ConnectionHolder.DbType = DatabaseType.Hana;
                PfObjects.Install(Token);
                PfDatabase.SapColumns(Scalar);
                PfDatabase.Procedures(Scalar);
                Company = ProcessForceCompanyInitializator.CreateCompany();
                Company.Connect(Token);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private static Credentials Credentials(string database)
        {
            var credentials = new Credentials();
            credentials.SetServer(Server);
            credentials.SetCompany(database);
            credentials.SetSapUserName(UserName);
            credentials.SetSapPassword(Password);
            credentials.SetDatabaseServerType(SAPbobsCOM.BoDataServerTypes.dst_HANADB);
            return credentials;
        }

        /// <summary>The item's row in the warehouse, as SAP adds it with the item.</summary>
        public void ItemInWarehouse(string itemCode, string whsCode)
        {
            Scalar("INSERT INTO \"OITW\" (\"ItemCode\", \"WhsCode\") VALUES (@p0, @p1)", itemCode, whsCode);
        }

        /// <summary>Reads one value from this company database, outside the stand-in.</summary>
        public object Scalar(string sql, params object[] args)
        {
            using (var c = new NpgsqlConnection(ConnectionString(Name)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            try { Company?.Disconnect(); } catch { }
            try { if (Connection != null) ConnectionHolder.DIConnection.Disconnect(Token); } catch { }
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

    [CollectionDefinition("company")]
    public class CompanyCollection : ICollectionFixture<TestCompany> { }
}
