/*
 * Synchronizes a manufacturing order with its production order whenever an event-bus message for
 * that order type arrives. The body's DocEntry is read as a string, parsed to an integer and
 * handed to the company's synchronization call. The result decides between an info line and an
 * error line that joins every error message with semicolons. Failures inside the try are logged
 * and swallowed.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StructureMap;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Restore
{
    [EventBusJob(JobId = "SynchronizeManufacturingOrderJob", Description = "Job synchronizes Manufacturing Order with Production Order.", Editable = true, ContentType = "CT_PF_ManufacOrd", ActionType = "*")]
    public class SynchronizeManufacturingOrderJob : EventBusSecureJob
    {
        public SynchronizeManufacturingOrderJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }

        public override void Call()
        {
            var log = Container.GetInstance<NLog.Logger>();
            // Deserializing the body and reading DocEntry happen before the try, so a malformed
            // body throws out of Call instead of being logged here.
            dynamic message = JsonConvert.DeserializeObject(Message.Body);
            string value = message.DocEntry.Value;
            // The attribute accepts any action type, but only "A" and "U" pass this check; other
            // actions return quietly.
            if (Message.ActionType != "A" && Message.ActionType != "U") return;
            NLog.Logger logger = Container.GetInstance<NLog.Logger>();
            try
            {
                logger.Info("SynchronizeManufacturingOrderJob job started");
                // int.Parse throws a FormatException on a non-numeric value, which the catch below
                // logs.
                int docEntry = int.Parse(value);
                var res = Session.GetCompany<IProcessForceCompany>().SynchronizeManufacturingOrder(docEntry);
                if (res.Success)
                    logger.Info($"{nameof(SynchronizeManufacturingOrderJob)} job finished for DocEntry: {docEntry}");
                else
                    logger.Error($"Job finished with errors for DocEntry: {docEntry}. {string.Join(";", res.Errors.Select(p => p.Message))}");
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, $"SynchronizeManufacturingOrderJob job failed {ex.Message}");
            }
        }
    }
}
