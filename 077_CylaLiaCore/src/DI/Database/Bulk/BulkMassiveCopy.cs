using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Sap.Data.Hana;

namespace CylaLia.Core.DI.Database.Bulk
{
    /// <summary>
    /// Common front for bulk table loading, hiding whether SqlBulkCopy or a HANA inserter does the
    /// work.
    /// </summary>
    public abstract class BulkMassiveCopy : IDisposable
    {
        protected BulkMassiveCopy()
        {
        }

        /// <summary>
        /// Any connection that is not a SqlConnection goes to the HANA engine, so passing another
        /// provider's connection yields a HANA copier.
        /// </summary>
        public static BulkMassiveCopy CreateBulkMassiveCopy(DbConnection dbConnection, BulkMassiveCopyOptions copyOptions, DbTransaction transaction)
        {
            // A null connection is rejected here only; the other overload does no such check.
            if (dbConnection == null)
                throw new Exception("Connection Not Established before Copying data to DB server");
            if (dbConnection is SqlConnection connection)
            {
                return new SqlBulkMassiveCopy(dbConnection, copyOptions, transaction);
            }
            var hanaBulkMassiveCopy = new HanaBulkMassiveCopy(dbConnection, copyOptions, transaction);
            return hanaBulkMassiveCopy;
        }
        /// <summary>
        /// Uses default options and no transaction.
        /// </summary>
        public static BulkMassiveCopy CreateBulkMassiveCopy(DbConnection dbConnection)
        {
            if (dbConnection is SqlConnection connection)
            {
                return new SqlBulkMassiveCopy(dbConnection);
            }

            var hanaBulkMassiveCopy = new HanaBulkMassiveCopy(dbConnection);

            return hanaBulkMassiveCopy;
        }
        /// <summary>
        ///     The name of the destination table on the server.
        /// </summary>
        public string DestinationTableName { get; set; }

        /// <summary>
        /// Number of rows in each batch.
        /// </summary>
        public int BatchSize { get; set; }

        /// <summary>
        /// Seconds allowed for one copy operation before it times out.
        /// </summary>
        public int BulkCopyTimeout { get; set; }


        /// <summary>
        ///     Adds a new ColumnMapping to this SqlBulkCopyColumnMappingCollection.
        /// </summary>
        /// <param name="key">the source column name or index of SqlBulkCopy object </param>
        /// <param name="value">the destination column name or index of SqlBulkCopy object</param>
        public abstract void AddColumnsMapping(string key, string value);

        /// <summary>
        /// Loads every row of the table into DestinationTableName using the current column
        /// mappings.
        /// </summary>
        public abstract void WriteToServer(DataTable dataTable);
        
        /// <summary>
        ///     Clears all column mapping entries.
        /// </summary>
        public abstract void ClearColumnMappings();

        public abstract void Dispose();

        /// <summary>
        /// Closes db rows inserter.
        /// </summary>
        public abstract void Close();
    }


}
