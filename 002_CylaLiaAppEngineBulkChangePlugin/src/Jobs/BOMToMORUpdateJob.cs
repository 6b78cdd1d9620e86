/*
 * Runs on event bus messages for updated records of content type CT_PF_OBOMCode and carries the
 * BOM's changes into its manufacturing orders. Call reads the plugin configuration from the
 * container and parses it into a BTMConfiguration. It then takes the code from the JSON message
 * body and hands it to BTMUpdater.PropagateBOMChanges. Every failure is logged with the job name
 * and rethrown.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.BulkChangePlugin.Models.BTM;
using CylaLia.AppEngine.BulkChangePlugin.Tools;
using CylaLia.AppEngine.EventBus;
using NLog;
using StructureMap;
using Newtonsoft.Json;
using CylaLia.AppEngine.BulkChangePlugin.Resources;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
namespace CylaLia.AppEngine.BulkChangePlugin.Jobs
{
    [EventBusJob(JobId = "BOMToMORUpdateJob", Description = "Updates MORs base on BOM", ContentType = "CT_PF_OBOMCode", ActionType = "U")]
    public class BOMToMORUpdateJob : EventBusSecureJob
    {
        private static NLog.Logger _loger = LogManager.GetCurrentClassLogger();

        public BOMToMORUpdateJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }

        public override void Call()
        {
            try
            {
                _loger.Trace($"Job :{nameof(BOMToMORUpdateJob)} Started for :{Message.Body}");
                var btmConfig = Container.GetInstance<IPluginConfiguration>();
                // Building BTMConfiguration parses the configuration at once, so an invalid
                // setting fails the job before the message body is read.
                var updater = new BTMUpdater(Session, new BTMConfiguration(btmConfig));
                dynamic bomdesc = JsonConvert.DeserializeObject(Message.Body);
                // The body must be a JSON object with a Code property; .Value takes the raw value
                // of that JSON token, and a missing Code fails at runtime and ends up in the
                // catch.
                string bomCode = bomdesc.Code.Value;
                updater.PropagateBOMChanges(bomCode);
                _loger.Trace($"Job :{nameof(BOMToMORUpdateJob)} finished sucessfully.");
            }
            catch (Exception ex)
            {
                _loger.Error(ex, $"Job :{nameof(BOMToMORUpdateJob)} fail:{ex.Message}");
                // throw; keeps the original stack trace and passes the failure on to the caller of
                // Call.
                throw;
            }
        }
    }
}
