/*
 * Builds two condition-to-action chains from ProcessRequest once, in the constructor, and reuses
 * them for every call. Run sends a single action through the chain keyed on action type, and
 * RunBulk sends a list through a chain whose only condition accepts everything. The action objects
 * passed in are the steps those chains call.
 */
using CylaLia.WMS.API.Services.PickAndPack;
using System.Collections.Generic;
using CylaLia.Connection;
using CylaLia.WMS.API.Services.SUAction.Options;

namespace CylaLia.WMS.API.Services.SUAction.Strategies
{
    public class PickAndPacknewSUStrategy 
    {
        ProcessRequest<StorageUnitAction> process;
        ProcessRequest<IEnumerable<StorageUnitAction>> processBulk;
        public PickAndPacknewSUStrategy(
            ProcessBaseAction<StorageUnitAction> createSU,
            ProcessBaseAction<StorageUnitAction> addItemToSU,
            ProcessBaseAction<StorageUnitAction> changeStatusSU,
            ProcessBaseAction<StorageUnitAction> updateItemInSU,
            ProcessBaseAction<IEnumerable<StorageUnitAction>> pickFromExistingSU
            )
        {
             // Branches are registered in the order Create, Insert, ChangeStatus, each tied to its
             // action, with updateItemInSU given to Else.
             process =
                ProcessRequest<StorageUnitAction>.Create<StorageUnitAction>(WhenAddingNewSU)
                .Then(createSU);

            process
                .When(WhenAddingItemToNewSU)
                .Then(addItemToSU)
                .When(WhenChangingStatusSU)
                .Then(changeStatusSU)
                .Else(updateItemInSU);

            processBulk =
                ProcessRequest<IEnumerable<StorageUnitAction>>.Create<IEnumerable<StorageUnitAction>>(WhenPickingFromExistingSU)
                .Then(pickFromExistingSU);
 
        }

        /// <summary>
        /// The three single-action conditions all require a state other than InDB and differ only
        /// in the type they compare, so no action matches more than one of them.
        /// </summary>
        private bool WhenAddingNewSU(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            return action.ActionState != StorageUnitActionState.InDB && action.ActionType == SuActionType.Create;
        }

         private bool WhenAddingItemToNewSU(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            return action.ActionState != StorageUnitActionState.InDB && action.ActionType == SuActionType.Insert;
        }
        private bool WhenChangingStatusSU(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            return action.ActionState != StorageUnitActionState.InDB && action.ActionType == SuActionType.ChangeStatus;
        }
        /// <summary>
        /// Always true and ignores its arguments, so the bulk chain applies no filter.
        /// </summary>
        private bool WhenPickingFromExistingSU(IEnumerable<StorageUnitAction> action, WMSConnection conn, ProcessOptions par)
        {
            return true;
        }

        public ActionResult<StorageUnitAction> Run(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            return process.Execute(action,conn,par);
        }

        public ActionResult<IEnumerable<StorageUnitAction>> RunBulk(IEnumerable<StorageUnitAction> action, WMSConnection conn, ProcessOptions par)
        {
            return processBulk.Execute(action, conn, par);
        }
    }

}
