/*
 * Sets the status of one stored storage unit from the code and status in ChangeSUStatusOptions,
 * and returns an ActionResult carrying the unchanged action.
 */
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;
using System;

namespace CylaLia.WMS.API.Services.SUAction.Actions
{
    public class ChangeSUStatusAction : ProcessBaseAction<StorageUnitAction>
    {
        public ChangeSUStatusAction()
        {

        }

        public override ActionResult<StorageUnitAction> Execute(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {


            ChangeSUStatusOptions changeSUStatusOptions = par as ChangeSUStatusOptions;

            // A null or differently typed options object is rejected before storage is touched.
            if (changeSUStatusOptions == null)
            {
                return ActionResult<StorageUnitAction>.Error(action, "Incorect options type");
            }

            IStorageUnit su = null;
            try
            {
                // Loading, setting and updating share one try, so any exception there becomes an
                // error result with its message.
                su = CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
                su.GetByKey(changeSUStatusOptions.Code);
                su.U_Status = changeSUStatusOptions.Status;
                su.Update();
            }
            catch (Exception ex)
            {
                return ActionResult<StorageUnitAction>.Error(action, ex.Message);
            }
            finally
            {
                // Runs on success and failure; su stays null if GetUDO threw.
                if (su != null)
                {
                    su.Dispose();
                }
            }

            return ActionResult<StorageUnitAction>.Ok(action);
        }
    }
}
