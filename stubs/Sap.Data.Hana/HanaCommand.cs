// Stand-in for the SAP HANA ADO.NET client (Sap.Data.Hana): commands, parameters, readers and the
// data adapter. The command text is HANA SQL; it is rewritten for PostgreSQL (HanaOnPostgres.Rewrite)
// and run there, with "?" and ":name" parameters handed on as Npgsql parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace Sap.Data.Hana
{
    public enum HanaDbType
    {
        AlphaNum = 1,
        BigInt,
        Blob,
        Boolean,
        Clob,
        Date,
        Decimal,
        Double,
        Integer,
        NClob,
        NVarChar,
        Real,
        SecondDate,
        ShortText,
        SmallDecimal,
        SmallInt,
        Text,
        Time,
        TimeStamp,
        TinyInt,
        VarBinary,
        VarChar,
    }

    public sealed class HanaParameter : DbParameter
    {
        public HanaDbType HanaDbType { get; set; }
        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class HanaParameterCollection : DbParameterCollection
    {
        private readonly List<HanaParameter> items = new List<HanaParameter>();

        public override int Count => items.Count;
        public override object SyncRoot => items;

        public HanaParameter Add(HanaParameter parameter) { items.Add(parameter); return parameter; }
        public override int Add(object value) { items.Add((HanaParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains((HanaParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf((HanaParameter)value);
        public override int IndexOf(string parameterName) => items.FindIndex(p => Name(p.ParameterName) == Name(parameterName));
        public override void Insert(int index, object value) => items.Insert(index, (HanaParameter)value);
        public override void Remove(object value) => items.Remove((HanaParameter)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (HanaParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (HanaParameter)value;

        internal static string Name(string parameterName) => (parameterName ?? "").TrimStart(':', '@', '?');
    }

    public sealed class HanaCommand : DbCommand
    {
        private HanaConnection connection;
        private HanaTransaction transaction;
        private readonly HanaParameterCollection parameters = new HanaParameterCollection();

        public HanaCommand() { }

        public HanaCommand(string commandText) { CommandText = commandText; }

        public HanaCommand(string commandText, HanaConnection connection) : this(commandText) { this.connection = connection; }

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get => connection; set => connection = (HanaConnection)value; }
        protected override DbTransaction DbTransaction { get => transaction; set => transaction = (HanaTransaction)value; }
        public new HanaParameterCollection Parameters => parameters;
        protected override DbParameterCollection DbParameterCollection => parameters;

        /// <summary>
        /// Cancel does nothing in this stub, while the HANA client asks the server to stop the
        /// running command.
        /// </summary>
        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing here, while the HANA client prepares the statement on the server
        /// before it runs.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new HanaParameter();

        /// <summary>The PostgreSQL command for this HANA command.</summary>
        internal NpgsqlCommand Build()
        {
            if (connection?.Inner == null) throw new InvalidOperationException("The connection is not open.");
            var text = CommandText ?? "";
            if (CommandType == CommandType.StoredProcedure) text = "CALL " + text + "(" + Placeholders() + ")";
            var sql = new StringBuilder();
            int positional = 0;
            // "?" placeholders become @p1, @p2 … in order (outside quotes)
            char quote = '\0';
            foreach (var c in text)
            {
                if (quote != '\0') { if (c == quote) quote = '\0'; sql.Append(c); continue; }
                if (c == '\'' || c == '"') { quote = c; sql.Append(c); continue; }
                if (c == '?') { positional++; sql.Append(":p").Append(positional); continue; }
                sql.Append(c);
            }
            var rewritten = HanaOnPostgres.Rewrite(sql.ToString());
            // CALL p(…, ?, ?) with no value bound to the "?": HANA hands each of the procedure's table outputs back as a
            // result set. Here the procedure takes a cursor (INOUT refcursor) for each, named by the call; the batch then
            // reads the cursors in their order (the CALL's own row of cursor names is skipped by the reader).
            TableOutputs = 0;
            if (positional > parameters.Count && text.TrimStart().StartsWith("CALL ", StringComparison.OrdinalIgnoreCase))
            {
                TableOutputs = positional - parameters.Count;
                var fetch = new StringBuilder();
                for (int i = parameters.Count + 1; i <= positional; i++)
                {
                    rewritten = new System.Text.RegularExpressions.Regex(":p" + i + @"\b").Replace(rewritten, "'out" + i + "'", 1);
                    fetch.Append(";FETCH ALL FROM \"out").Append(i).Append('"');
                }
                rewritten = rewritten.TrimEnd().TrimEnd(';') + fetch;
            }
            var cmd = new NpgsqlCommand(rewritten, connection.Inner, transaction?.Inner)
            {
                CommandTimeout = CommandTimeout
            };
            int index = 0;
            foreach (HanaParameter p in parameters)
            {
                index++;
                var name = HanaParameterCollection.Name(p.ParameterName);
                if (positional > 0 || name.Length == 0) name = "p" + index;
                var np = new NpgsqlParameter(name, ToDb(p.Value)) { Direction = p.Direction };
                // text goes untyped, so the database converts it to the column's type as HANA would
                if (p.Value is string) np.NpgsqlDbType = NpgsqlDbType.Unknown;
                cmd.Parameters.Add(np);
            }
            return cmd;
        }

        /// <summary>The number of the last CALL's table outputs (result sets read from its cursors).</summary>
        internal int TableOutputs;

        private string Placeholders()
        {
            var s = new StringBuilder();
            for (int i = 0; i < parameters.Count; i++) s.Append(i == 0 ? "?" : ", ?");
            return s.ToString();
        }

        internal static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is HanaDecimal d) return d.ToDecimal();
            return value;
        }

        private T Run<T>(Func<NpgsqlCommand, T> run)
        {
            try
            {
                return run(Build());
            }
            catch (PostgresException e)
            {
                throw new HanaException(e.MessageText, e);
            }
        }

        public override int ExecuteNonQuery() => Run(c => c.ExecuteNonQuery());

        public override object ExecuteScalar() => Run(c => HanaDataReader.FromDb(c.ExecuteScalar()));

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(c =>
        {
            var reader = c.ExecuteReader(behavior);
            if (TableOutputs > 0) reader.NextResult();
            return new HanaDataReader(reader);
        });
    }

    /// <summary>
    /// Reads rows as the HANA client gives them: a DECIMAL column reports System.Decimal as its field type,
    /// while GetValue gives its values as HanaDecimal.
    /// </summary>
    public sealed class HanaDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader inner;

        internal HanaDataReader(NpgsqlDataReader inner) { this.inner = inner; }

        internal static object FromDb(object value) => value is decimal d ? new HanaDecimal(d) : value;

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => inner.Depth;
        public override int FieldCount => inner.FieldCount;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override bool GetBoolean(int ordinal) => inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => Convert.ToDouble(inner.GetValue(ordinal));
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override Type GetFieldType(int ordinal) => inner.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(inner.GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(inner.GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(inner.GetValue(ordinal));
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override string GetString(int ordinal) => inner.GetString(ordinal);
        public override object GetValue(int ordinal) => FromDb(inner.GetValue(ordinal));
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);
        public override bool NextResult() => inner.NextResult();
        public override bool Read() => inner.Read();
        public override DataTable GetSchemaTable() => inner.GetSchemaTable();
        public override void Close() => inner.Close();
        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The client's provider factory, as DbProviderFactories.GetFactory(connection) finds it.</summary>
    public sealed class HanaFactory : DbProviderFactory
    {
        public static readonly HanaFactory Instance = new HanaFactory();

        public override DbCommand CreateCommand() => new HanaCommand();
        public override DbConnection CreateConnection() => new HanaConnection(null);
        public override DbParameter CreateParameter() => new HanaParameter();
        public override DbDataAdapter CreateDataAdapter() => new HanaDataAdapter(null);
    }

    public sealed class HanaDataAdapter : DbDataAdapter
    {
        public HanaDataAdapter(HanaCommand selectCommand) { SelectCommand = selectCommand; }

        public HanaDataAdapter(string selectCommandText, HanaConnection selectConnection)
        {
            SelectCommand = new HanaCommand(selectCommandText, selectConnection);
        }
    }
}
