/*
 * Adapts SqlBulkCopy to the BulkMassiveCopy base type for SQL Server bulk inserts. A constructor
 * wraps the given connection, with option flags and a transaction where supplied. Column mappings
 * then build up on the wrapped copier until they are cleared. WriteToServer pushes the base class
 * batch size, timeout and destination table onto the copier before sending the DataTable, and
 * Close and Dispose forward to the copier. Each member's catch block rethrows the original
 * exception unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using CylaLia.Core.DI.Database;

namespace CylaLia.Core.DI.Database.Bulk
{
    public class SqlBulkMassiveCopy : BulkMassiveCopy
    {

        private SqlBulkCopy BulkCopy { get; set; }

        /// <summary>
        /// The casts throw InvalidCastException unless the connection and transaction are SqlClient
        /// types; a null transaction casts to null without error.
        /// </summary>
        public SqlBulkMassiveCopy(DbConnection dbConnection, BulkMassiveCopyOptions copyOptions, DbTransaction transaction)
        {
            BulkCopy = new SqlBulkCopy((SqlConnection)dbConnection, GetCopyOptions(copyOptions), (SqlTransaction)transaction);
        }

        /// <summary>
        /// Uses SqlBulkCopy's default options and no external transaction.
        /// </summary>
        public SqlBulkMassiveCopy(DbConnection dbConnection)
        {
            BulkCopy = new SqlBulkCopy((SqlConnection)dbConnection);
        }

        public override void ClearColumnMappings()
        {
            try
            {
                BulkCopy.ColumnMappings.Clear();

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Maps single options directly; combined flags are mapped flag by flag in the default
        /// branch, and unknown bits are ignored.
        /// </summary>
        private SqlBulkCopyOptions GetCopyOptions(BulkMassiveCopyOptions massiveCopyOptions)
        {
            switch (massiveCopyOptions)
            {
                case BulkMassiveCopyOptions.Default: return SqlBulkCopyOptions.Default;
                case BulkMassiveCopyOptions.KeepIdentity: return SqlBulkCopyOptions.KeepIdentity;
                case BulkMassiveCopyOptions.TableLock: return SqlBulkCopyOptions.TableLock;
                case BulkMassiveCopyOptions.UseInternalTransaction: return SqlBulkCopyOptions.UseInternalTransaction;
                case BulkMassiveCopyOptions.KeepNulls: return SqlBulkCopyOptions.KeepNulls;
                // No single case matched, so each known flag is tested separately; for example,
                // KeepIdentity | KeepNulls yields SqlBulkCopyOptions.KeepIdentity |
                // SqlBulkCopyOptions.KeepNulls, while a value made only of unknown bits yields
                // Default.
                default:
                    var options = SqlBulkCopyOptions.Default;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.KeepIdentity) == BulkMassiveCopyOptions.KeepIdentity)
                        options |= SqlBulkCopyOptions.KeepIdentity;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.TableLock) == BulkMassiveCopyOptions.TableLock)
                        options |= SqlBulkCopyOptions.TableLock;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.UseInternalTransaction) == BulkMassiveCopyOptions.UseInternalTransaction)
                        options |= SqlBulkCopyOptions.UseInternalTransaction;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.KeepNulls) == BulkMassiveCopyOptions.KeepNulls)
                        options |= SqlBulkCopyOptions.KeepNulls;
                    return options;
            }

        }

        /// <summary>
        /// Key is the source column name and value the destination column name; mappings persist
        /// across WriteToServer calls until ClearColumnMappings.
        /// </summary>
        public override void AddColumnsMapping(string key, string value)
        {

            try
            {
                BulkCopy.ColumnMappings.Add(key, value);

            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void WriteToServer(DataTable dataTable)
        {
            try
            {
                // Settings are copied on every call, so base property changes made between writes
                // apply to the next write.
                BulkCopy.BatchSize = BatchSize;
                BulkCopy.BulkCopyTimeout = BulkCopyTimeout;
                BulkCopy.DestinationTableName = DestinationTableName;

                // With no mappings added, SqlBulkCopy matches columns by ordinal position.
                BulkCopy.WriteToServer(dataTable);

            }
            catch (Exception)
            {
                throw;
            }
        }
        public override void Dispose()
        {

            try
            {
                BulkCopy.Close();
                ((IDisposable)BulkCopy).Dispose();
            }
            catch (Exception)
            {
                throw;
            }


        }

        public override void Close()
        {
            try
            {
                BulkCopy.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

}
