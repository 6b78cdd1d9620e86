/*
 * Runs new storage unit actions through a fixed sequence: save the action through the repository,
 * which gives it a Code, hand it to the PickAndPacknewSUStrategy, and on success mark it Completed
 * and InDB in storage. Cancellation and the query methods pass straight to the repository with the
 * connection's token. One strategy and one repository are held for the service's lifetime.
 */
using System;
using System.Collections.Generic;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.Connection;
using CylaLia.WMS.API.Services.SUAction.Options;
using CylaLia.WMS.API.Services.SUAction.Strategies;

namespace CylaLia.WMS.API.Services.SUAction
{
    public class StorageUnitActionTypeService :  IStorageUnitActionTypeService
    {
        private readonly PickAndPacknewSUStrategy _processActionType;
        private IStorageUnitActionTypeRepository _repository;
        public StorageUnitActionTypeService(PickAndPacknewSUStrategy processActionType,  IStorageUnitActionTypeRepository repository)
        {
            _processActionType = processActionType;
            _repository = repository;
        }

        /// <summary>
        /// Changes status and state on the passed object itself, then writes the whole record back
        /// through Update, which finds it by Code.
        /// </summary>
        public void Cancel(StorageUnitAction action, WMSConnection conn)
        {
            action.ActionStatus = StorageUnitActionStatus.Cancelled;
            action.ActionState = StorageUnitActionState.InDB;
            _repository.Update(action, conn.Token);
        }

        /// <summary>
        /// Writes Cancelled and InDB with one bulk statement; unlike Cancel, the objects in actions
        /// keep their old status and state in memory.
        /// </summary>
        public void CancelMany(IEnumerable<StorageUnitAction> actions, WMSConnection conn)
        {
            _repository.UpdateStatusForMany(conn.Token, actions, StorageUnitActionStatus.Cancelled, StorageUnitActionState.InDB);
        }

        public IEnumerable<StorageUnitAction> GetByTransactionAll(int pickAndPackDocEntry, WMSConnection conn)
        {
            return _repository.GetByTransactionAll(pickAndPackDocEntry,conn.Token);
        }
        public IEnumerable<StorageUnitAction> GetByTransactionGroupped(int pickAndPackDocEntry, WMSConnection conn)
        {
            return _repository.GetByTransactionGroupped(pickAndPackDocEntry, conn.Token);
        }
        public IEnumerable<StorageUnitAction> GetByTransactionAll(string SUCode, int pickAndPackDocEntry, WMSConnection conn)
        {
            return _repository.GetByTransactionAll(SUCode,pickAndPackDocEntry, conn.Token);
        }
        public IEnumerable<StorageUnitAction> GetByTransactionGroupped(string SUCode, int pickAndPackDocEntry, WMSConnection conn)
        {
            return _repository.GetByTransactionGroupped(SUCode, pickAndPackDocEntry, conn.Token);
        }

        /// <summary>
        /// If saving the new action throws, an error result carrying the action and the message is
        /// returned and the strategy never runs. After processing, only a successful result
        /// rewrites the record as Completed and InDB; a failed result leaves the record as first
        /// added and is returned unchanged.
        /// </summary>
        public ActionResult<StorageUnitAction> ProcessNewActionType(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            try
            {
                action = _repository.Add(action, conn.Token);


            }
            catch (Exception ex)
            {
                return ActionResult<StorageUnitAction>.Error(action, ex.Message);
            }

            var result = ProcessActionType(action, conn, par);

            if(result.Success)
            {
                action.ActionStatus = StorageUnitActionStatus.Completed;
                action.ActionState = StorageUnitActionState.InDB;
                _repository.Update(action, conn.Token);
            }

            return result;
        }

        /// <summary>
        /// Bulk form of ProcessNewActionType: every action is added first, the bulk chain runs over
        /// the whole list, and success marks all added Codes Completed and InDB in one UPDATE.
        /// </summary>
        public ActionResult<IEnumerable<StorageUnitAction>> ProcessNewActionTypeBulkForExistingSU(IEnumerable<StorageUnitAction> actionList, WMSConnection conn, ProcessOptions par)
        {
            try
            {
                actionList = _repository.AddMany(actionList, conn.Token);
            }
            catch (Exception ex)
            {
                return ActionResult<IEnumerable<StorageUnitAction>>.Error(actionList, ex.Message);
            }

            var result = ProcessActionTypeBulkForExistingSU(actionList, conn, par);

            if (result.Success)
            {
                _repository.UpdateStatusForMany(conn.Token, actionList, StorageUnitActionStatus.Completed, StorageUnitActionState.InDB);
            }

            return result;
        }

        private ActionResult<IEnumerable<StorageUnitAction>> ProcessActionTypeBulkForExistingSU(IEnumerable<StorageUnitAction> actionList, WMSConnection conn, ProcessOptions par)
        {
            return _processActionType?.RunBulk(actionList, conn, par);
        }


        private ActionResult<StorageUnitAction> ProcessActionType(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            return _processActionType?.Run(action, conn, par);
        }

    }
}
