using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.DbConnection;
using Npgsql;

namespace CylaLia.SAP.Tests
{
    /// <summary>
    /// A company database of the tests' own on the local PostgreSQL (the SAPbobsCOM stand-in's company
    /// database server), reached the way the suite reaches SAP: 014's loader with 081's SAPDIAPILoader.
    /// The database is created here and dropped again at the end.
    /// </summary>
    public sealed class TestCompany : IDisposable
    {
        // The stand-in's settings: Server "host:port" of the PostgreSQL, and the company user that logs in.
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        public readonly string Name = "SAPTEST_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public readonly IDIConnection Connection;
        public readonly Company Company;
        public readonly int ConnectResult;

        public TestCompany()
        {
            Admin("CREATE DATABASE \"" + Name + "\"");
            try
            {
                CylaLiaBaseLayer.Loader = new SAPDIAPILoader();
                Connection = Connect(Name, Password, out ConnectResult);
                Company = Connection.GetCompany();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Connects as the suite does (CylaLia.Core2's CoreCompany): a factory from the loader, its company,
        /// then the company's Connect(ICredentials).
        /// </summary>
        internal static IDIConnection Connect(string database, string password, out int result)
        {
            var factory = CylaLiaBaseLayer.Loader.GetConnectionFactory();
            factory.InitializeCompany();
            var credentials = new Credentials
            {
                Server = Server,
                CompanyDB = database,
                UserName = UserName,
                Password = password,
                ServerType = BoDataServerTypes.dst_HANADB
            };
            factory.SetCredentials(credentials);
            var company = factory.GetCompany();
            TestTransactionInvoker.Register(factory.Token, company);
            try
            {
                result = (int)company.GetType().GetMethod("Connect", new[] { typeof(ICredentials) })
                    .Invoke(company, new object[] { credentials });
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
            return factory;
        }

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
                // As the stand-in opens it: the company's schema first, then public.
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
