/*
 * Adapts the abstract bulk-copy base to ADO.NET's SqlBulkCopy for SQL Server. The constructor
 * builds one SqlBulkCopy from the connection, the transaction and the translated option flags.
 * WriteToServer then copies the base's batch size, timeout and destination table onto it just
 * before each write, so property changes take effect on the next write.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Data;

namespace CylaLia.Core2.DI.Database.Bulk
{
    [Log]
    public class SqlBulkMassiveCopy : BulkMassiveCopy
    {
        private System.Data.SqlClient.SqlBulkCopy BulkCopy { get; set; }

        /// <summary>
        /// The connection and transaction are cast to their SqlClient types, so a connection or
        /// transaction from another provider throws InvalidCastException here.
        /// </summary>
        public SqlBulkMassiveCopy(System.Data.Common.DbConnection dbConnection, BulkMassiveCopyOptions copyOptions, System.Data.Common.DbTransaction transaction)
        {
            BulkCopy = new System.Data.SqlClient.SqlBulkCopy((System.Data.SqlClient.SqlConnection)dbConnection, GetCopyOptions(copyOptions), (System.Data.SqlClient.SqlTransaction)transaction);
        }

        /// <summary>
        /// Maps single option values directly; combined flags are mapped flag by flag in the
        /// default branch.
        /// </summary>
        private System.Data.SqlClient.SqlBulkCopyOptions GetCopyOptions(BulkMassiveCopyOptions massiveCopyOptions)
        {
            System.Data.SqlClient.SqlBulkCopyOptions returnBulkCopyOptions;
            switch (massiveCopyOptions)
            {
                case BulkMassiveCopyOptions.Default:
                    returnBulkCopyOptions = System.Data.SqlClient.SqlBulkCopyOptions.Default;
                    break;

                case BulkMassiveCopyOptions.KeepIdentity:
                    returnBulkCopyOptions = System.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity;
                    break;

                case BulkMassiveCopyOptions.TableLock:
                    returnBulkCopyOptions = System.Data.SqlClient.SqlBulkCopyOptions.TableLock;
                    break;

                case BulkMassiveCopyOptions.UseInternalTransaction:
                    returnBulkCopyOptions = System.Data.SqlClient.SqlBulkCopyOptions.UseInternalTransaction;
                    break;

                // Combined values match no single case; for example KeepIdentity | TableLock
                // starts from Default and ORs in both matching SqlClient flags. Flags other than
                // these three are dropped.
                default:
                    returnBulkCopyOptions = System.Data.SqlClient.SqlBulkCopyOptions.Default;
                    if (massiveCopyOptions.HasFlag(BulkMassiveCopyOptions.KeepIdentity))
                        returnBulkCopyOptions |= System.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity;
                    if (massiveCopyOptions.HasFlag(BulkMassiveCopyOptions.TableLock))
                        returnBulkCopyOptions |= System.Data.SqlClient.SqlBulkCopyOptions.TableLock;
                    if (massiveCopyOptions.HasFlag(BulkMassiveCopyOptions.UseInternalTransaction))
                        returnBulkCopyOptions |= System.Data.SqlClient.SqlBulkCopyOptions.UseInternalTransaction;
                    break;
            }

            return returnBulkCopyOptions;
        }

        public override void AddColumnsMapping(string key, string value)
        {
            // Mappings accumulate on the SqlBulkCopy and apply to every later write, so call this
            // before WriteToServer.
            BulkCopy.ColumnMappings.Add(key, value);
        }

        public override void WriteToServer(DataTable dataTable)
        {
            // Settings are pushed on every write rather than in the constructor, so values set on
            // the base after construction are still honoured.
            BulkCopy.BatchSize = this.BatchSize;
            BulkCopy.BulkCopyTimeout = this.BulkCopyTimeout;
            BulkCopy.DestinationTableName = this.DestinationTableName;

            BulkCopy.WriteToServer(dataTable);
        }

        public override void Dispose()
        {
            // SqlBulkCopy implements Dispose explicitly, hence the cast to IDisposable.
            BulkCopy.Close();
            ((IDisposable)BulkCopy).Dispose();
        }

        public override void Close()
        {
            BulkCopy.Close();
        }
    }
}
