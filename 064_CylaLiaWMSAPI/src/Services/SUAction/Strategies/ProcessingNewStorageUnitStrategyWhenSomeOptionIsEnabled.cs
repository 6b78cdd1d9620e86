/*
 * Sets up the same chain as ProcessingNewStorageUnitStrategy in its constructor: two identical
 * conditions, Insert type with a state other than InDB, paired with _whenTakingOutItem and then
 * _orher, and _whenTakingOutItem again as the Else step.
 */
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.Connection;
using CylaLia.WMS.API.Services.SUAction.Options;

namespace CylaLia.WMS.API.Services.SUAction.Strategies
{
    public class ProcessingNewStorageUnitStrategyWhenSomeOptionIsEnabled : ProcessRequest<StorageUnitAction>
    {
        public ProcessingNewStorageUnitStrategyWhenSomeOptionIsEnabled(ProcessBaseAction<StorageUnitAction> _whenTakingOutItem, ProcessBaseAction<StorageUnitAction> _orher)
        {

            this.When((p, x, y) => p.ActionState != StorageUnitActionState.InDB && p.ActionType == SuActionType.Insert)
                .Then(_whenTakingOutItem)
                .When((p, x, y) => p.ActionState != StorageUnitActionState.InDB && p.ActionType == SuActionType.Insert)
                .Then(_orher)
                .Else(_whenTakingOutItem);

        }
    }
}
