/*
 * Handles an event-bus message raised when an additional batch record is updated. It reads the
 * record's Code from the JSON body and hands it, with the session token, to the generator that
 * synchronizes batch details. The attribute binds the job to that content type, the update action
 * "U" and the publisher filters.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API;
using NLog;
using StructureMap;
using Newtonsoft.Json;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs
{
    [EventBusJob(JobId = "AdditionalBatchDetailsSynchronizerEB", Description = "Batch Details update when attributes are changed on Additional Batch ", ContentType = "CT_PF_AdditonalBatch", ActionType = "U", Publisher = "AppEngine", PublisherApp = "SAPB1", EventType = "SAPB1Object")]
    public class AdditionalBatchDetailsEventBasedJob : EventBusSecureJob
    {
        public AdditionalBatchDetailsEventBasedJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }
         public override void Call()
        {
            var _log = Container.GetInstance<Logger>();
            // The body is parsed as a dynamic JSON object, so a missing or misspelled property is
            // not caught at compile time and only fails at runtime.
            dynamic jsonObject = JsonConvert.DeserializeObject(Message.Body);


            var pfCompany = Session.GetCompany<IProcessForceCompany>();

            // `.Value` unwraps the JSON token into a plain string before it is passed as the batch
            // key.
            string abCode = jsonObject.Code.Value;
            AdditionalBatchDetailsGenerator.SynchronizeAddToSap(Session.Token, abCode);

        }
    }
}
