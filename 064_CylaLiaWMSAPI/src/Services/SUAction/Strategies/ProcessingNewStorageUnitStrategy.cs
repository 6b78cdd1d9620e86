/*
 * Configures itself as a ProcessRequest chain in its constructor: both When conditions match
 * actions not yet InDB whose type is Insert, paired with _whenTakingOutItem and then _orher, and
 * _whenTakingOutItem is also given to Else; the connection and options arguments are ignored.
 */
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.Connection;
using CylaLia.WMS.API.Services.SUAction.Options;

namespace CylaLia.WMS.API.Services.SUAction.Strategies
{
    public class ProcessingNewStorageUnitStrategy : ProcessRequest<StorageUnitAction>
    {
        public ProcessingNewStorageUnitStrategy(ProcessBaseAction<StorageUnitAction> _whenTakingOutItem, ProcessBaseAction<StorageUnitAction> _orher)
        {
             
            this.When((p, x, y) => p.ActionState != StorageUnitActionState.InDB && p.ActionType == SuActionType.Insert)
             .Then(_whenTakingOutItem)
             .When((p, x, y) => p.ActionState != StorageUnitActionState.InDB && p.ActionType == SuActionType.Insert)
             .Then(_orher)
             .Else(_whenTakingOutItem);

        }

    }
}
