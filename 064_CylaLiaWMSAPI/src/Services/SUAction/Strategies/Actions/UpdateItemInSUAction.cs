using CylaLia.Connection;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;

namespace CylaLia.WMS.API.Services.SUAction.Strategies.Actions
{
    /// <summary>
    /// The strategy's last step: an action that no earlier rule took (one already InDB) is already
    /// in its storage unit, so it is handed back as done.
    /// </summary>
    public class UpdateItemInSUAction : ProcessBaseAction<StorageUnitAction>
    {
        public UpdateItemInSUAction()
        {

        }

        public override ActionResult<StorageUnitAction> Execute(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            return ActionResult<StorageUnitAction>.Ok(action);
        }
    }

}
