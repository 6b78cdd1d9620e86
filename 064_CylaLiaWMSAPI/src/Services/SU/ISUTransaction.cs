/*
 * Contract for a storage-unit transaction, with a settable ID, WMS transaction kind, parent
 * business item, license plate list and delete flag, plus a Validate check.
 */
using CylaLia.Connection;
using System;
using System.Collections.Generic;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Tools.Documents;

namespace CylaLia.WMS.API.Services.SU
{
    public interface ISUTransaction
    {
        Guid ID { get; set; }
        TransactionWMS TransactionWMS { get; set; }
        BusinessItem ParentTransactionBI { get; set; }
        List<LicensePlate> LicensePlates { get; set; }
        bool IsDelete { get; set; }

        /// <summary>
        /// Validate returns a bool and passes a message back through the out parameter.
        /// </summary>
        bool Validate(out string validateMsg);
    }
}
