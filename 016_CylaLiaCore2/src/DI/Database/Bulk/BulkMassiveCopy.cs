/*
 * Defines an abstract bulk loader that pushes rows from a DataTable into a destination table,
 * holding batch size, timeout and table name as plain settings. The static factory picks the
 * concrete loader from the connection's runtime type and passes along the options and transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using PostSharp.Patterns.Diagnostics;
using System.Diagnostics;

namespace CylaLia.Core2.DI.Database.Bulk
{
    public abstract class BulkMassiveCopy : IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int batchSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int bulkCopyTimeout;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string destinationTableName;

        public int BatchSize { get => batchSize; set => batchSize = value; }
        public int BulkCopyTimeout { get => bulkCopyTimeout; set => bulkCopyTimeout = value; }
        public string DestinationTableName { get => destinationTableName; set => destinationTableName = value; }

        /// <summary>
        /// Only a SqlConnection yields the SQL Server loader; every other connection, including
        /// null (since null is never a SqlConnection), falls through to the Hana loader.
        /// </summary>
        public static BulkMassiveCopy CreateBulkMassiveCopy(DbConnection dbConnection, BulkMassiveCopyOptions copyOptions,DbTransaction transaction)
        {
            BulkMassiveCopy result;
            if (dbConnection is SqlConnection)
            {
                result =  new SqlBulkMassiveCopy(dbConnection, copyOptions,transaction);
            }
            else
            {
                result = new HanaBulkMassiveCopy(dbConnection, copyOptions,transaction);
            }

            return result;
        }
        public abstract void AddColumnsMapping(string key, string value);

        public abstract void WriteToServer(DataTable dataTable);
        /// <summary>
        /// Both Dispose and Close are abstract, so this base class does no cleanup of its own.
        /// </summary>
        public abstract void Dispose();
        public abstract void Close();
    }
}
