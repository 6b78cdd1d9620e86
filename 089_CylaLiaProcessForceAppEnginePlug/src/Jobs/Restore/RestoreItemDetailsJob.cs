/*
 * Event-bus job triggered by messages with content type "4" and any action type ("*"). It reads
 * Value.ItemCode from the JSON body and asks ItemDetailsService to restore the details for that
 * item. The outcome is reported only through the log: each error on failure, or one info line on
 * success.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.EventBus;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Generators;
using Newtonsoft.Json;
using NLog;
using StructureMap;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Restore
{
    [EventBusJob(JobId = "RestoreItemDetailsJob"
        , Description = "Restore Item Details"
        , Editable = true
        , ContentType = "4"
        , ActionType = "*"
        )]
    public class RestoreItemDetailsJob : CylaLia.AppEngine.Base.Infrastructure.Jobs.EventBusSecureJob
    {
        public RestoreItemDetailsJob(Session session, IContainer container, Message message) : base(session, container, message)
        {
        }

        public override void Call()
        {
            Logger logger = Container.GetInstance<Logger>();
            Session.GetCompany<IProcessForceCompany>();

            dynamic body = JsonConvert.DeserializeObject(Message.Body);

            // Converted from the dynamic JSON value and passed on unchecked; no empty or missing
            // code is caught here.
            string itemCode = body.Value.ItemCode;

            var result = ItemDetailsService.RestoreItemDetails(Session.Token, itemCode);

            // A failed restore is logged error by error, and no exception leaves Call.
            if (!result.Success)
            {
                foreach (var item in result.Errors)
                {
                    logger.Error(item.Message);
                }
            }
            else
            {
                logger.Info("RestoreItemDetailsJob Finished Sucessfuly");
            }
        }
    }
}
