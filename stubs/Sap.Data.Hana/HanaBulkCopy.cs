// Stand-in for the SAP HANA ADO.NET client (Sap.Data.Hana): HanaBulkCopy, which writes a DataTable's
// rows into a table of the company database (as batched INSERTs on PostgreSQL).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace Sap.Data.Hana
{
    [Flags]
    public enum HanaBulkCopyOptions
    {
        Default = 0,
        KeepIdentity = 1,
        TableLock = 2,
        UseInternalTransaction = 4,
    }

    public sealed class HanaBulkCopyColumnMapping
    {
        public HanaBulkCopyColumnMapping(string sourceColumn, string destinationColumn)
        {
            SourceColumn = sourceColumn;
            DestinationColumn = destinationColumn;
        }

        public string SourceColumn { get; set; }
        public string DestinationColumn { get; set; }
    }

    public sealed class HanaBulkCopyColumnMappingCollection : CollectionBase
    {
        public HanaBulkCopyColumnMapping Add(HanaBulkCopyColumnMapping mapping) { List.Add(mapping); return mapping; }

        public HanaBulkCopyColumnMapping Add(string sourceColumn, string destinationColumn) => Add(new HanaBulkCopyColumnMapping(sourceColumn, destinationColumn));
    }

    public sealed class HanaBulkCopy : IDisposable
    {
        private readonly HanaConnection connection;
        private readonly HanaBulkCopyOptions options;
        private readonly HanaTransaction transaction;

        public HanaBulkCopy(HanaConnection connection) : this(connection, HanaBulkCopyOptions.Default, null) { }

        public HanaBulkCopy(HanaConnection connection, HanaBulkCopyOptions options, HanaTransaction transaction)
        {
            this.connection = connection;
            this.options = options;
            this.transaction = transaction;
        }

        public HanaBulkCopyColumnMappingCollection ColumnMappings { get; } = new HanaBulkCopyColumnMappingCollection();
        public string DestinationTableName { get; set; }
        public int BatchSize { get; set; }
        public int BulkCopyTimeout { get; set; } = 30;

        public void WriteToServer(DataTable table)
        {
            if (connection.State != ConnectionState.Open) connection.Open();
            var pairs = new List<KeyValuePair<DataColumn, string>>();
            if (ColumnMappings.Count > 0)
                foreach (HanaBulkCopyColumnMapping m in ColumnMappings)
                    pairs.Add(new KeyValuePair<DataColumn, string>(table.Columns[m.SourceColumn], m.DestinationColumn));
            else
                foreach (DataColumn c in table.Columns) pairs.Add(new KeyValuePair<DataColumn, string>(c, c.ColumnName));

            var columns = string.Join(", ", pairs.Select(p => HanaOnPostgres.QuoteIdentifier(p.Value)));
            var destination = HanaOnPostgres.Rewrite(DestinationTableName);
            var ownTransaction = transaction == null && (options & HanaBulkCopyOptions.UseInternalTransaction) != 0
                ? connection.Inner.BeginTransaction() : null;
            try
            {
                if ((options & HanaBulkCopyOptions.TableLock) != 0 && (transaction != null || ownTransaction != null))
                    Execute("LOCK TABLE " + destination + " IN EXCLUSIVE MODE", ownTransaction);
                int batch = BatchSize > 0 ? BatchSize : 500;
                for (int start = 0; start < table.Rows.Count; start += batch)
                {
                    var rows = table.Rows.Cast<DataRow>().Skip(start).Take(batch).Where(r => r.RowState != DataRowState.Deleted).ToList();
                    if (rows.Count == 0) continue;
                    var sql = new StringBuilder("INSERT INTO ").Append(destination).Append(" (").Append(columns).Append(") VALUES ");
                    using (var cmd = new NpgsqlCommand { Connection = connection.Inner, Transaction = transaction?.Inner ?? ownTransaction, CommandTimeout = BulkCopyTimeout })
                    {
                        for (int r = 0; r < rows.Count; r++)
                        {
                            sql.Append(r == 0 ? "(" : ", (");
                            for (int c = 0; c < pairs.Count; c++)
                            {
                                var name = "b" + r + "_" + c;
                                sql.Append(c == 0 ? "@" : ", @").Append(name);
                                var value = HanaCommand.ToDb(rows[r][pairs[c].Key]);
                                var p = new NpgsqlParameter(name, value);
                                if (value is string) p.NpgsqlDbType = NpgsqlDbType.Unknown;
                                cmd.Parameters.Add(p);
                            }
                            sql.Append(')');
                        }
                        cmd.CommandText = sql.ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
                ownTransaction?.Commit();
            }
            catch (PostgresException e)
            {
                ownTransaction?.Rollback();
                throw new HanaException(e.MessageText, e);
            }
        }

        private void Execute(string sql, NpgsqlTransaction own)
        {
            using (var cmd = new NpgsqlCommand(sql, connection.Inner, transaction?.Inner ?? own)) cmd.ExecuteNonQuery();
        }

        public void Close() { }

        public void Dispose() => Close();
    }
}
