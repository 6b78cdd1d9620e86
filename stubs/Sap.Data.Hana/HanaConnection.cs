// Stand-in for the SAP HANA ADO.NET client (Sap.Data.Hana): HanaConnection and its connection string.
// The HANA connection string (Server=host:port;UserName=…;Password=…;CurrentSchema=…) is turned into
// a PostgreSQL one: the current schema (or, without one, the database name) names the company
// database, which the SAPbobsCOM stand-in uses too.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Sap.Data.Hana
{
    public sealed class HanaConnectionStringBuilder : DbConnectionStringBuilder
    {
        public HanaConnectionStringBuilder() { }

        public HanaConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }

        private string Read(params string[] keys)
        {
            foreach (var k in keys)
                if (TryGetValue(k, out var v) && v != null) return Convert.ToString(v);
            return null;
        }

        private void Write(string key, object value, params string[] aliases)
        {
            foreach (var a in aliases) Remove(a);
            this[key] = value;
        }

        public string Server { get => Read("Server", "ServerNode") ?? ""; set => Write("Server", value, "ServerNode"); }
        public string UserName { get => Read("UserName", "UserID", "UID") ?? ""; set => Write("UserName", value, "UserID", "UID"); }
        public string Password { get => Read("Password", "PWD") ?? ""; set => Write("Password", value, "PWD"); }
        public string CurrentSchema { get => Read("CurrentSchema", "CS") ?? ""; set => Write("CurrentSchema", value, "CS"); }
        public string Database { get => Read("DatabaseName", "Database") ?? ""; set => Write("DatabaseName", value, "Database"); }
        public bool Pooling { get => Flag(Read("Pooling"), true); set => this["Pooling"] = value; }
        public int MinPoolSize { get => Number(Read("Min Pool Size"), 0); set => this["Min Pool Size"] = value; }
        public int MaxPoolSize { get => Number(Read("Max Pool Size"), 100); set => this["Max Pool Size"] = value; }
        public int ConnectionTimeout { get => Number(Read("Connect Timeout", "ConnectionTimeout"), 15); set => Write("Connect Timeout", value, "ConnectionTimeout"); }

        private static bool Flag(string s, bool dflt) => s == null ? dflt : s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1";
        private static int Number(string s, int dflt) => int.TryParse(s, out var n) ? n : dflt;

        /// <summary>The equivalent PostgreSQL connection string and the company schema it opens.</summary>
        internal string ToPostgres(out string schema)
        {
            HanaOnPostgres.ParseServer(Server, out var host, out var port);
            schema = CurrentSchema.Trim('"');
            if (schema.Length == 0) schema = Database;
            var database = schema.Length > 0 ? schema : Database;
            var b = new NpgsqlConnectionStringBuilder(HanaOnPostgres.ConnectionString(host, port, database, UserName, Password,
                                                                                     Pooling, Math.Max(1, ConnectionTimeout)));
            if (Pooling)
            {
                b.MinPoolSize = Math.Min(MinPoolSize, MaxPoolSize);
                b.MaxPoolSize = Math.Max(1, MaxPoolSize);
            }
            return b.ToString();
        }
    }

    public sealed class HanaConnection : DbConnection
    {
        private string connectionString = "";
        private string schema = "";
        internal NpgsqlConnection Inner;

        public HanaConnection(string connectionString) { this.connectionString = connectionString ?? ""; }

        public override string ConnectionString
        {
            get => connectionString;
            set => connectionString = value ?? "";
        }

        public override string Database => schema;

        public override string DataSource => new HanaConnectionStringBuilder(connectionString).Server;

        public override string ServerVersion => Inner?.ServerVersion ?? "";

        public override ConnectionState State => Inner == null ? ConnectionState.Closed : Inner.State;

        public override int ConnectionTimeout => new HanaConnectionStringBuilder(connectionString).ConnectionTimeout;

        public override void Open()
        {
            if (Inner != null && Inner.State == ConnectionState.Open) return;
            var pg = new HanaConnectionStringBuilder(connectionString).ToPostgres(out schema);
            try
            {
                Inner = HanaOnPostgres.Open(pg, schema);
            }
            catch (PostgresException e)
            {
                throw new HanaException(e.MessageText, e);
            }
            catch (NpgsqlException e)
            {
                throw new HanaException(e.Message, e);
            }
        }

        public override void Close()
        {
            Inner?.Dispose();
            Inner = null;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("The Sap.Data.Hana stand-in keeps one company database per connection.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new HanaTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel));
        }

        protected override DbCommand CreateDbCommand() => new HanaCommand { Connection = this };

        protected override DbProviderFactory DbProviderFactory => HanaFactory.Instance;

        /// <summary>Empties the pool the connection's physical connections come from.</summary>
        public static void ClearPool(HanaConnection connection)
        {
            if (connection?.Inner != null) NpgsqlConnection.ClearPool(connection.Inner);
            else if (connection != null)
                NpgsqlConnection.ClearPool(new NpgsqlConnection(new HanaConnectionStringBuilder(connection.ConnectionString).ToPostgres(out _)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class HanaTransaction : DbTransaction
    {
        private readonly HanaConnection connection;
        internal readonly NpgsqlTransaction Inner;

        internal HanaTransaction(HanaConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => connection;

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit() => Inner.Commit();

        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>An error the database reported.</summary>
    public sealed class HanaException : DbException
    {
        public HanaException(string message, Exception inner) : base(message, inner) { }
    }
}
