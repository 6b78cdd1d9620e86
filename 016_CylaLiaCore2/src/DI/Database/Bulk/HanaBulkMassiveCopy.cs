/*
 * Adapts the generic bulk-copy abstraction to the SAP HANA bulk copy client by wrapping one
 * HanaBulkCopy. The constructor casts the generic connection and transaction to their HANA types
 * and translates the option flags once. Column mappings build up on the wrapped copier, and
 * WriteToServer pushes the base class's batch size, timeout and destination table just before each
 * write. Dispose closes and then disposes the copier, while Close only closes it.
 */
using System;
using System.Data;
using System.Data.Common;

namespace CylaLia.Core2.DI.Database.Bulk
{
    public class HanaBulkMassiveCopy : BulkMassiveCopy
    {
        private Sap.Data.Hana.HanaBulkCopy BulkCopy { get; set; }

        public HanaBulkMassiveCopy(DbConnection dbConnection, BulkMassiveCopyOptions copyOptions, DbTransaction transaction)
        {
            // The casts throw InvalidCastException for non-HANA objects, and a null transaction
            // passes through the cast as null.
            BulkCopy = new Sap.Data.Hana.HanaBulkCopy((Sap.Data.Hana.HanaConnection)dbConnection, GetCopyOptions(copyOptions), (Sap.Data.Hana.HanaTransaction)transaction);
        }

        private Sap.Data.Hana.HanaBulkCopyOptions GetCopyOptions(BulkMassiveCopyOptions massiveCopyOptions)
        {
            // Each generic option maps to exactly one HANA flag; combined values are mapped flag by
            // flag, and bits with no HANA counterpart are ignored instead of throwing.
            switch (massiveCopyOptions)
            {
                case BulkMassiveCopyOptions.Default:
                    return Sap.Data.Hana.HanaBulkCopyOptions.Default;
                case BulkMassiveCopyOptions.KeepIdentity:
                    return Sap.Data.Hana.HanaBulkCopyOptions.KeepIdentity;

                case BulkMassiveCopyOptions.TableLock:
                    return Sap.Data.Hana.HanaBulkCopyOptions.TableLock;

                case BulkMassiveCopyOptions.UseInternalTransaction:
                    return Sap.Data.Hana.HanaBulkCopyOptions.UseInternalTransaction;

                // Example: KeepIdentity | TableLock matches no single case, so it starts from
                // Default and gains both the KeepIdentity and TableLock HANA flags.
                default:
                    var options = Sap.Data.Hana.HanaBulkCopyOptions.Default;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.KeepIdentity) == BulkMassiveCopyOptions.KeepIdentity)
                        options |= Sap.Data.Hana.HanaBulkCopyOptions.KeepIdentity;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.TableLock) == BulkMassiveCopyOptions.TableLock)
                        options |= Sap.Data.Hana.HanaBulkCopyOptions.TableLock;
                    if ((massiveCopyOptions & BulkMassiveCopyOptions.UseInternalTransaction) == BulkMassiveCopyOptions.UseInternalTransaction)
                        options |= Sap.Data.Hana.HanaBulkCopyOptions.UseInternalTransaction;
                    return options;
            }
        }

        /// <summary>
        /// Mappings stay on the wrapped copier and apply to every later write.
        /// </summary>
        public override void AddColumnsMapping(string key, string value)
            => BulkCopy.ColumnMappings.Add(key, value);

        public override void WriteToServer(DataTable dataTable)
        {
            // These settings are copied on each call, so the latest base-class values at write
            // time take effect.
            BulkCopy.BatchSize = BatchSize;
            BulkCopy.BulkCopyTimeout = BulkCopyTimeout;
            BulkCopy.DestinationTableName = DestinationTableName;
            BulkCopy.WriteToServer(dataTable);
        }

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
