// Stand-in for SAP Business One's DI API (SAPbobsCOM): the company's database session. One
// PostgreSQL connection per connected Company (the company database, reached as HANA through
// Sap.Data.Hana's HanaOnPostgres), the open transaction, the last error, and the helpers the
// stand-in objects use to read and write their SAP tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Npgsql;
using Sap.Data.Hana;

// the client stand-in reads and writes a form's record as the client does
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SAPbouiCOM")]

namespace SAPbobsCOM
{
    internal sealed class CompanyDatabase : IDisposable
    {
        internal readonly NpgsqlConnection Connection;
        internal readonly string Schema;
        internal NpgsqlTransaction Transaction;
        internal readonly object Sync = new object();
        private readonly Dictionary<string, Dictionary<string, string>> columns =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.Ordinal);

        internal CompanyDatabase(NpgsqlConnection connection, string schema)
        {
            Connection = connection;
            Schema = schema;
        }

        public void Dispose()
        {
            Transaction?.Dispose();
            Connection.Dispose();
        }

        internal static string Q(string identifier) => HanaOnPostgres.QuoteIdentifier(identifier);

        internal NpgsqlCommand Command(string sql, params object[] args)
        {
            var cmd = new NpgsqlCommand(sql, Connection, Transaction);
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.Add(new NpgsqlParameter("p" + i, args[i] ?? DBNull.Value));
            }
            return cmd;
        }

        /// <summary>Runs a statement; parameters are written @p0, @p1 … in the SQL.</summary>
        internal int Execute(string sql, params object[] args)
        {
            lock (Sync)
                using (var cmd = Command(sql, args)) return cmd.ExecuteNonQuery();
        }

        internal object Scalar(string sql, params object[] args)
        {
            lock (Sync)
                using (var cmd = Command(sql, args))
                {
                    var v = cmd.ExecuteScalar();
                    return v is DBNull ? null : v;
                }
        }

        internal DataTable Query(string sql, params object[] args)
        {
            lock (Sync)
                using (var cmd = Command(sql, args))
                using (var reader = cmd.ExecuteReader())
                {
                    var table = new DataTable();
                    table.Load(reader);
                    return table;
                }
        }

        /// <summary>Runs several statements as one unit: inside the caller's transaction, or in one of its own.</summary>
        internal void Atomic(Action work)
        {
            lock (Sync)
            {
                if (Transaction != null)
                {
                    using (var sp = new NpgsqlCommand("SAVEPOINT stand_in", Connection, Transaction)) sp.ExecuteNonQuery();
                    try
                    {
                        work();
                        using (var rel = new NpgsqlCommand("RELEASE SAVEPOINT stand_in", Connection, Transaction)) rel.ExecuteNonQuery();
                    }
                    catch
                    {
                        using (var rb = new NpgsqlCommand("ROLLBACK TO SAVEPOINT stand_in", Connection, Transaction)) rb.ExecuteNonQuery();
                        ForgetAll();
                        throw;
                    }
                    return;
                }
                Transaction = Connection.BeginTransaction();
                try
                {
                    work();
                    Transaction.Commit();
                }
                catch
                {
                    Transaction.Rollback();
                    ForgetAll();
                    throw;
                }
                finally
                {
                    Transaction.Dispose();
                    Transaction = null;
                }
            }
        }

        // -------- tables and columns --------

        /// <summary>Columns of a table of the company schema (name → PostgreSQL type), or null when there is no such table.</summary>
        internal Dictionary<string, string> Columns(string table)
        {
            lock (Sync)
            {
                if (columns.TryGetValue(table, out var known)) return known;
                var t = Query("SELECT column_name, data_type FROM information_schema.columns WHERE table_schema = @p0 AND table_name = @p1 ORDER BY ordinal_position",
                              Schema, table);
                if (t.Rows.Count == 0) return null;
                var map = new Dictionary<string, string>(StringComparer.Ordinal);
                foreach (DataRow r in t.Rows) map[(string)r[0]] = (string)r[1];
                columns[table] = map;
                return map;
            }
        }

        internal bool TableExists(string table) => Columns(table) != null;

        internal void Forget(string table)
        {
            lock (Sync) columns.Remove(table);
        }

        internal void ForgetAll()
        {
            lock (Sync) columns.Clear();
        }

        /// <summary>Finds a column by name, exactly or else ignoring case (DI property names are case-insensitive).</summary>
        internal string Column(string table, string name)
        {
            var cols = Columns(table);
            if (cols == null) return null;
            if (cols.ContainsKey(name)) return name;
            return cols.Keys.FirstOrDefault(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
        }

        internal void CreateTable(string table, string columnsSql)
        {
            Execute($"CREATE TABLE IF NOT EXISTS {Q(table)} ({columnsSql})");
            Forget(table);
        }

        internal void AddColumn(string table, string column, string type)
        {
            Execute($"ALTER TABLE {Q(table)} ADD COLUMN IF NOT EXISTS {Q(column)} {type}");
            Forget(table);
        }

        /// <summary>Converts a value to what the column holds, as SAP converts what a caller sets.</summary>
        internal static object ToColumn(object value, string pgType)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is Enum) value = SapCodes.ToDb(value);
            switch (pgType)
            {
                case "integer":
                case "smallint":
                case "bigint":
                    // A time field (HHMM) takes its time as "HH:mm[:ss]" too, as SAP reads a time given as text.
                    if (value is string t1 && t1.Contains(":") && TimeSpan.TryParse(t1, CultureInfo.InvariantCulture, out var time)) return (long)(time.Hours * 100 + time.Minutes);
                    if (value is string s1) return s1.Trim().Length == 0 ? (object)DBNull.Value : long.Parse(s1, CultureInfo.InvariantCulture);
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case "numeric":
                case "double precision":
                case "real":
                    if (value is string s2) return s2.Trim().Length == 0 ? (object)DBNull.Value : decimal.Parse(s2, CultureInfo.InvariantCulture);
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case "timestamp without time zone":
                case "timestamp with time zone":
                case "date":
                    if (value is string s3) return s3.Trim().Length == 0 ? (object)DBNull.Value : DateTime.Parse(s3, CultureInfo.InvariantCulture);
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                default:
                    if (value is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    if (value is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
                    return value.ToString();
            }
        }

        /// <summary>
        /// A value read from the database as the DI API gives it: decimals as double, 64-bit counts as
        /// int where they fit, NULL as the type's empty value.
        /// </summary>
        internal static object FromDb(object value, Type columnType)
        {
            if (value == null || value is DBNull)
            {
                if (columnType == typeof(string) || columnType == typeof(char)) return "";
                if (columnType == typeof(DateTime)) return new DateTime(1899, 12, 30);
                if (columnType == typeof(decimal) || columnType == typeof(double) || columnType == typeof(float)) return 0.0;
                if (columnType == typeof(int) || columnType == typeof(long) || columnType == typeof(short)) return 0;
                return "";
            }
            switch (value)
            {
                case decimal m: return (double)m;
                case float f: return (double)f;
                case long l when l >= int.MinValue && l <= int.MaxValue: return (int)l;
                case short s: return (int)s;
                case char c: return c.ToString();
                default: return value;
            }
        }

        internal static bool IsNumber(Type type) =>
            type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(decimal) || type == typeof(double) || type == typeof(float);

        internal static COMException Error(string message, int code = -1)
        {
            return new COMException(message, code);
        }
    }
}
