/*
 * Reacts to an update message for a manufacturing order by asking a status update service whether
 * a related entry needs its status set to finished. The body's DocEntry goes with the session
 * token to GetMorDocEntry. A positive result is passed to UpdateMorStatus2Finished along with the
 * company and this job's logger, so the service writes its own log lines. Exceptions are logged
 * and not rethrown.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StructureMap;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Update
{
    [EventBusJob(JobId = "ManufacturingOrderChangeStatusByQuantityEventBusJob", Description = "Job updates status of Manufacturing Order by actual quantity. Job is triggered when Manufacturing Order is updated", ContentType = "CT_PF_ManufacOrd", ActionType = "U")]
    public class ManufacturingOrderChangeStatusByQuantityEventBusJob : EventBusSecureJob
    {
        /// <summary>
        /// The logger is resolved once in the constructor so that Call and the service write
        /// through the same instance.
        /// </summary>
        private readonly NLog.Logger _log;

        public ManufacturingOrderChangeStatusByQuantityEventBusJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
            _log = Container.GetInstance<NLog.Logger>();
        }

        public override void Call()
        {
            try
            {

                dynamic document = JsonConvert.DeserializeObject(Message.Body);
                // Because the target is a non-nullable int, a missing or null DocEntry throws
                // here, and the catch logs it.
                int docEntry = document.DocEntry;
                _log.Info($"{nameof(ManufacturingOrderChangeStatusByQuantityEventBusJob)} job started for the document: {docEntry}");

                var document2Update = GetService<IManufacturingOrderStatusUpdateService>();
                var morDocEntry = document2Update.GetMorDocEntry(Session.Token, docEntry);
                // Zero or a negative result means no update is needed, so the job logs that and
                // stops before fetching the company.
                if (morDocEntry <= 0)
                {
                    _log.Info($"{nameof(ManufacturingOrderChangeStatusByQuantityEventBusJob)} update is not necessary for the document: {docEntry}");
                    return;
                }

                var company = Session.GetCompany<API.IProcessForceCompany>();

                document2Update.UpdateMorStatus2Finished(company, morDocEntry, _log);


            }
            catch (Exception ex)
            {
                _log.Error(ex, $"{nameof(ManufacturingOrderChangeStatusByQuantityEventBusJob)} failed {ex.Message}");
            }
        }
    }
}
