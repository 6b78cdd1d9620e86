/*
 * Adapts the SAP HANA bulk copy client to the BulkMassiveCopy abstraction. A constructor builds
 * one HanaBulkCopy, either with translated options and a transaction or with the connection alone.
 * Column mappings go straight onto that client, while batch size, timeout and destination table
 * are copied from the base class only when WriteToServer runs. The connection and transaction must
 * be HANA objects, because they are cast.
 */
using System;
using System.Data.Common;
using Sap.Data.Hana;

namespace CylaLia.Core.DI.Database.Bulk
{
    public class HanaBulkMassiveCopy : BulkMassiveCopy
    {
        private HanaBulkCopy BulkCopy { get; set; }

        public HanaBulkMassiveCopy(DbConnection dbConnection, BulkMassiveCopyOptions copyOptions, DbTransaction transaction)
        {
            BulkCopy = new HanaBulkCopy((HanaConnection)dbConnection, GetCopyOptions(copyOptions), (HanaTransaction)transaction);
        }

        /// <summary>
        /// No options or transaction are passed, so the HANA client's own defaults apply.
        /// </summary>
        public HanaBulkMassiveCopy(DbConnection dbConnection)
        {
            BulkCopy = new HanaBulkCopy((HanaConnection)dbConnection);
        }

        public override void ClearColumnMappings()
        {
            BulkCopy.ColumnMappings.Clear();
        }

        /// <summary>
        /// Each single named value maps one to one; anything else is rebuilt from its bits.
        /// </summary>
        private HanaBulkCopyOptions GetCopyOptions(BulkMassiveCopyOptions massiveCopyOptions)
        {
            switch (massiveCopyOptions)
            {
                case BulkMassiveCopyOptions.Default:
                    return HanaBulkCopyOptions.Default;

                case BulkMassiveCopyOptions.KeepIdentity:
                    return HanaBulkCopyOptions.KeepIdentity;

                case BulkMassiveCopyOptions.TableLock:
                    return HanaBulkCopyOptions.TableLock;

                case BulkMassiveCopyOptions.UseInternalTransaction:
                    return HanaBulkCopyOptions.UseInternalTransaction;

                // Combined values are mapped flag by flag; bits without a HANA counterpart are
                // ignored.
                default:
                    // For example, KeepIdentity | TableLock matches no case, so both flags are
                    // ORed onto Default.
                    var options = HanaBulkCopyOptions.Default;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.KeepIdentity) == BulkMassiveCopyOptions.KeepIdentity)
                        options |= HanaBulkCopyOptions.KeepIdentity;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.TableLock) == BulkMassiveCopyOptions.TableLock)
                        options |= HanaBulkCopyOptions.TableLock;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.UseInternalTransaction) == BulkMassiveCopyOptions.UseInternalTransaction)
                        options |= HanaBulkCopyOptions.UseInternalTransaction;
                    return options;
            }
        }

        public override void AddColumnsMapping(string key, string value)
        {
            BulkCopy.ColumnMappings.Add(key, value);
        }

        public override void WriteToServer(System.Data.DataTable dataTable)
        {
            // These settings are copied on every call, so base-class changes made between writes
            // apply to the next write.
            BulkCopy.BatchSize = BatchSize;
            BulkCopy.BulkCopyTimeout = BulkCopyTimeout;
            BulkCopy.DestinationTableName = DestinationTableName;
            BulkCopy.WriteToServer(dataTable);
        }

        /// <summary>
        /// Close runs first, then the client is released through its IDisposable implementation;
        /// Close alone skips that release.
        /// </summary>
        public override void Dispose()
        {
            BulkCopy.Close();
            ((IDisposable)BulkCopy).Dispose();
        }

        public override void Close()
        {
            BulkCopy.Close();
        }
    }
}
