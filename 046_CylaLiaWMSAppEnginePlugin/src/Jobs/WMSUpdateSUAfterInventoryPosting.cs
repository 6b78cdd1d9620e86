/*
 * Handles event bus messages for content type 10000071 with any action, reading the JSON body as
 * an inventory posting that carries a DocEntry. It looks up the inventory counting service linked
 * to that posting, writes the SU data to SAP, and then sets the counting header to Closed. Unlike
 * the stock counting sync jobs, it takes no semaphore.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.EventBus;
using Message = CylaLia.AppEngine.EventBus.Message;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using NLog;
using StructureMap;
using Newtonsoft.Json;
using CylaLia.WMS.API.Services.InventoryCounting;
using CylaLia.BaseLayer.DI;
using CylaLia.WMS.API.Services.InventoryCounting.Actions;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;

namespace CylaLia.WMS.AppEngine.Plugin.Jobs
{

    [EventBusJob(
       JobId = "WMSUpdateSUAfterInventoryPosting",
       Description = "Update SU data after Inventory Posting",
       ContentType = "10000071",
       ActionType = "*"
       )]
    public class WMSUpdateSUAfterInventoryPosting : EventBusSecureJob
    {
        Logger _logger;
        public WMSUpdateSUAfterInventoryPosting(Session session, IContainer container, Message message) : base(session, container, message)
        {
            _logger = container.GetInstance<Logger>();
        }

        public override void Call()
        {
            try
            {
                // Null-conditional access lets this start trace run before the null check below; a
                // null message is logged as an empty value.
                _logger.Trace("Job :WMSUpdateSUAfterInventoryPosting Started for :" + this.Message?.Body);
                if (this.Message == null || string.IsNullOrEmpty(this.Message.Body))
                {
                    _logger.Trace("Job :WMSUpdateSUAfterInventoryPosting Empty body. Exited.");
                    return;
                }

                dynamic messageObject = JsonConvert.DeserializeObject(this.Message.Body);

                // This is an implicit conversion from the dynamic JSON value; a missing or
                // non-numeric DocEntry throws here, and the catch logs and rethrows it.
                int inventoryPostingDocEntry = messageObject.DocEntry;

                BoDataServerTypes dbServerType = Session.Company.DbServerType;
                bool isHa = dbServerType == BoDataServerTypes.dst_HANADB;

                var inventoryCountingSerivice = InventoryCountingServiceManager.GetInventoryCountingSerivice(this.Session.Token, isHa, inventoryPostingDocEntry);

                // Null means no counting is linked to this posting, which is treated as a normal
                // exit rather than an error.
                if (inventoryCountingSerivice == null)
                {
                    _logger.Trace($"Job :WMSUpdateSUAfterInventoryPosting Inventory counting not found for InventoryPosting: {inventoryPostingDocEntry} ");
                    return;
                }

                inventoryCountingSerivice.SaveSUDataToSAP(this.Session.Token, inventoryPostingDocEntry, isHa);
                _logger.Trace($"Job :WMSUpdateSUAfterInventoryPosting Posting Completed.");

                // The header is closed only after SaveSUDataToSAP returns, so a failed save leaves
                // the counting open and the exception propagates.
                var editHeaderActionAction = new EditHeaderAction(inventoryCountingSerivice.GetHeaderName(), StatusType.Closed);
                inventoryCountingSerivice.Execute(editHeaderActionAction, this.Session.Token);
                
                _logger.Trace("Job :WMSUpdateSUAfterInventoryPosting Job Completed.");

            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Job :WMSUpdateSUAfterInventoryPosting fail:" + ex.Message);
                throw;
            }

        }
    }
}
