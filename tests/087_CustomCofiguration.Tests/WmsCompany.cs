using System;
using System.Collections.Generic;
using CylaLia.Connection;
using CylaLia.ConfigurationWMS;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WMS.API.BusinessObjects;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomCofiguration.Tests
{
    /// <summary>
    /// A company database of the tests' own on the local PostgreSQL (the SAP stand-in's company server), signed in
    /// to as the tool's start signs in (076's WMSConnection), with the WMS tables of 085's definitions installed
    /// through Core2's setup as 085's installer installs them (InstallUDOService); dropped at the end.
    /// </summary>
    public sealed class WmsCompany : IDisposable
    {
        /// <summary>
        /// Each setting comes from the environment when it is set and not empty, else from the
        /// default here.
        /// </summary>
        internal static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        internal static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        internal static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");

        /// <summary>
        /// A fresh eight-hex-digit suffix per fixture, e.g. "WMSCFG_1A2B3C4D", keeps runs from
        /// colliding with a database a failed run left behind.
        /// </summary>
        public readonly string Name = "WMSCFG_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public readonly WMSConnection Connection;

        public WmsCompany()
        {
            // Quoted, so PostgreSQL keeps the upper-case name exactly as the later connections
            // spell it.
            Admin("CREATE DATABASE \"" + Name + "\"");
            // The stand-in's company server answers as HANA: the WMS configuration of this process says so (9).
            WMSConfiguration.Manager.DbServerType = 9;
            Connection = new WMSConnection(WMSBaseInfo.Manager, UserName, Password, Server, Name);
            // A failed sign-in stops the fixture here with the connection's own message instead of
            // failing each test later.
            if (!Connection.Connected) throw new InvalidOperationException(Connection.InitErrorMessage);
            const string ns = "CylaLia.WMS.Database.Definitions";
            var setup = new Setup(Connection.Token, new List<ICustomField>(), false, typeof(CylaLia.WMS.Database.InstallDbService).Assembly, ns, ns, ns, ns, ns);
            setup.BaseLibInformation = Connection.CoreInfo;
            setup.IsUpdateRequiredNew(false);
            var result = setup.Update();
            // A failed table install aborts the fixture with the setup's result text.
            if (!result.Success) throw new InvalidOperationException(result.ToString());
        }

        public object Scalar(string sql, params object[] args)
        {
            using (var c = new NpgsqlConnection(ConnectionString(Name)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                // Arguments bind by position as p0, p1, …, so the SQL must write them as @p0, @p1,
                // ….
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        public void Execute(string sql, params object[] args)
        {
            using (var c = new NpgsqlConnection(ConnectionString(Name)))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Pooled Npgsql connections still open on the database are released before the drop.
            NpgsqlConnection.ClearAllPools();
            // A failed drop is swallowed so teardown never hides a test's own failure; the
            // database is then left behind.
            try { Admin("DROP DATABASE IF EXISTS \"" + Name + "\" WITH (FORCE)"); } catch { }
        }

        private static void Admin(string sql)
        {
            // CREATE and DROP DATABASE run from the "postgres" database, as a database cannot be
            // dropped while connected to it.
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
            // Without pooling each helper call closes its connection for real. The search path
            // puts the schema named like the database first, but not for "postgres".
            return new NpgsqlConnectionStringBuilder
            {
                Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432, Database = database,
                Username = UserName, Password = Password, Pooling = false,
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
