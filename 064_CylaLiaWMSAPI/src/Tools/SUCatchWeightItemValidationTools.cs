/*
 * Lists the storage-unit transaction kinds treated as catch-weight validation, as a set for quick
 * membership checks.
 */
using CylaLia.Tools.Documents;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Tools
{
    public class SUCatchWeightItemValidationTools
    {
        /// <summary>
        /// Builds a new set on each call, so a caller that changes the result does not affect other
        /// callers.
        /// </summary>
        public static HashSet<TransactionWMS> WMSTransactionCatchWeightSU()
        {
            return new HashSet<TransactionWMS>()
            {
                TransactionWMS.StorageUnitRootCWValidation,
                TransactionWMS.StorageUnitCreateRootCWValidation,
                TransactionWMS.StorageUnitValidateRootCW,
                TransactionWMS.StorageUnitRootCreateCWValidation,
                TransactionWMS.StorageUnitPutawayRootCWValidation,
                TransactionWMS.StorageUnitPickRootCreateCWValidation,
                TransactionWMS.StorageUnitHuToHuMoveCW,
            };
        }
    }
}
