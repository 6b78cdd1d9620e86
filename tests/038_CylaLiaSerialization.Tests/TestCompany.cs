using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Connection;
using CylaLia.SAP;
using Npgsql;

namespace CylaLia.Serialization.Tests
{
    /// <summary>
    /// A company database of the tests' own on the local PostgreSQL (the SAPbobsCOM stand-in's company
    /// server), connected as the serialization installer connects (Install.Setup): 081's SAPDIAPILoader
    /// and Core2's CoreCompany, the server type HANA. Created here and dropped at the end.
    /// </summary>
    public sealed class TestCompany : IDisposable
    {
        /// <summary>
        /// Environment variables override these defaults. An empty variable counts as unset.
        /// </summary>
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        /// <summary>
        /// A random 8-character suffix gives every fixture its own database, so runs do not share
        /// data.
        /// </summary>
        public readonly string Name = "SERIALTEST_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public readonly CoreCompany Core;

        public TestCompany()
        {
            // The database must exist before Connect, which opens it as the company.
            Admin("CREATE DATABASE \"" + Name + "\"");
            TransactionManager.SetTransactionIvoker(new TransactionInvoker());
            // The loader is set once per process and kept if already present.
            if (CylaLiaBaseLayer.Loader == null)
                CylaLiaBaseLayer.Loader = new SAPDIAPILoader();
            Core = new CoreCompany
            {
                Server = Server,
                CompanyDB = Name,
                UserName = UserName,
                Password = Password,
                ServerType = BoDataServerTypes.dst_HANADB,
            };
            // The database type is set before Connect.
            ConnectionHolder.DbType = DatabaseType.Hana;
            var result = Core.Connect();
            if (!result.Success)
            {
                // When the constructor throws, xUnit never calls Dispose, so the new database is
                // dropped here.
                Dispose();
                throw new InvalidOperationException(result.ToString());
            }
        }

        public string Token => Core.Token;

        /// <summary>Reads one value from this company database (its schema), outside the stand-in.</summary>
        public object Scalar(string sql, params object[] args)
        {
            // Each call opens its own connection (pooling is off) to the company database.
            using (var c = new NpgsqlConnection(ConnectionString(Name)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                // Arguments bind in order to @p0, @p1 and so on.
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            // Disconnect may throw when Connect never succeeded. Cleanup carries on regardless.
            try { Core.Disconnect(); } catch { }
            // Open connections would block the drop. FORCE also ends any other sessions still on
            // the database.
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
            // Server has the form "host" or "host:port", with the port defaulting to 5432.
            var parts = Server.Split(':');
            // The company's schema is searched first, then public. The admin "postgres" database
            // gets no search path.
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
