using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.CustomConfig;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;
using CylaLia.WMS.API.Tools;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.SUAction
{
    /// <summary>
    /// Processes, queries, cancels and rolls back storage-unit actions.
    /// </summary>
    public interface IStorageUnitActionTypeService
    {
        /// <summary>
        /// Results come wrapped in ActionResult rather than as bare values.
        /// </summary>
        ActionResult<StorageUnitAction> ProcessNewActionType(StorageUnitAction action, WMSConnection conn, ProcessOptions par);

        /// <summary>
        /// Bulk processing is meant only for storage units that already exist.
        /// </summary>
        ActionResult<IEnumerable<StorageUnitAction>> ProcessNewActionTypeBulkForExistingSU(IEnumerable<StorageUnitAction> suActionList, WMSConnection connection, ProcessOptions processOptions);

        IEnumerable<StorageUnitAction> GetAll(Guid transactionId);

        IEnumerable<StorageUnitAction> GetByTransactionAll(int pickAndPackDocEntry, WMSConnection conn);

        IEnumerable<StorageUnitAction> GetByTransactionAll(string SUCode, int pickAndPackDocEntry, WMSConnection conn);

        IEnumerable<StorageUnitAction> GetByTransactionGroupped(int pickAndPackDocEntry, WMSConnection conn);

        IEnumerable<StorageUnitAction> GetByTransactionGroupped(string SUCode, int pickAndPackDocEntry, WMSConnection conn);

        /// <summary>
        /// Notice that a document with this id and base type was added.
        /// </summary>
        void DocumentAdded(int documentId, int BaseDocType);

        void Cancel(StorageUnitAction action, WMSConnection conn);

        void CancelMany(IEnumerable<StorageUnitAction> actions, WMSConnection conn);

        /// <summary>
        /// Cancel and Rollback accept either a single action or a whole transaction id.
        /// </summary>
        void Cancel(Guid transactionId);

        void Rollback(StorageUnitAction action);

        void Rollback(Guid transactionId);
    }
}
