/*
 * Service contract for storage-unit actions that takes a WMSConnection rather than a token:
 * process new actions singly or in bulk with ProcessOptions and get ActionResult wrappers back,
 * query actions by pick-and-pack document entry, and cancel one or many.
 */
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
    public interface IStorageUnitActionTypeService
    {
        ActionResult<StorageUnitAction> ProcessNewActionType(StorageUnitAction action, WMSConnection conn, ProcessOptions par);

        /// <summary>
        /// Bulk form whose name limits it to actions on storage units that already exist, unlike
        /// the single ProcessNewActionType.
        /// </summary>
        ActionResult<IEnumerable<StorageUnitAction>> ProcessNewActionTypeBulkForExistingSU(IEnumerable<StorageUnitAction> suActionList, WMSConnection connection, ProcessOptions processOptions);


        /// <summary>
        /// Offers the same four lookup shapes as the repository, with a connection in place of the
        /// token.
        /// </summary>
        IEnumerable<StorageUnitAction> GetByTransactionAll(int pickAndPackDocEntry, WMSConnection conn);

        IEnumerable<StorageUnitAction> GetByTransactionAll(string SUCode, int pickAndPackDocEntry, WMSConnection conn);

        IEnumerable<StorageUnitAction> GetByTransactionGroupped(int pickAndPackDocEntry, WMSConnection conn);

        IEnumerable<StorageUnitAction> GetByTransactionGroupped(string SUCode, int pickAndPackDocEntry, WMSConnection conn);


        void Cancel(StorageUnitAction action, WMSConnection conn);

        void CancelMany(IEnumerable<StorageUnitAction> actions, WMSConnection conn);

    }
}
