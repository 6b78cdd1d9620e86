/*
 * Event-bus job triggered by messages with content type "CT_PF_OBOMCode" and any action type
 * ("*"). It takes the bill of materials code from Value.Code in the JSON body and has the
 * ProcessForce company synchronize that bill of materials. Each error is logged on failure; on
 * success the code is included in one info line.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.ProcessForce.API;
using Newtonsoft.Json;
using NLog;
using StructureMap;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Restore
{

    [EventBusJob(JobId = "SynchronizeBillOfMaterialsJob"
        , Description = "Synchronize Bill Of Materials"
        , Editable = true
        , ContentType = "CT_PF_OBOMCode"
        , ActionType = "*"
        )]
    public class SynchronizeBillOfMaterialsJob : CylaLia.AppEngine.Base.Infrastructure.Jobs.EventBusSecureJob
    {
        public SynchronizeBillOfMaterialsJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }

        public override void Call()
        {
            Logger logger = Container.GetInstance<Logger>();

            dynamic body = JsonConvert.DeserializeObject(Message.Body);

            // Converted from the dynamic JSON value and passed on as is, with no check for a
            // missing or empty code.
            string bomCode = body.Value.Code;

            // The company object is fetched from the session here and used only for this single
            // call.
            var result = Session.GetCompany<IProcessForceCompany>().SynchronizeBillOfMaterials(bomCode, false);

            if (!result.Success)
            {
                // Failures are logged error by error, so the job itself never throws for a failed
                // synchronization.
                foreach (var item in result.Errors)
                {
                    logger.Error(item.Message);
                }
            }
            else
            {
                logger.Info($"SynchronizeBillOfMaterialsJob Finished Sucessfuly. BOM Code '{bomCode}'");
            }
        }
    }
}
