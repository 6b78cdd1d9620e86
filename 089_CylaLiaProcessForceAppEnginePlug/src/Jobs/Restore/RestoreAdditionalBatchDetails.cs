using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API;
using NLog;
using StructureMap;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Restore
{
    [RecurringJob(JobId = "RestoreAditionalBatchDetails", Description = "Restore Batch Details", Editable = true, CronExpression = "0 */2 * * *")]
    public class RestoreAdditionalBatchDetails : CylaLia.AppEngine.Base.Infrastructure.Jobs.SecureJob
    {
        public RestoreAdditionalBatchDetails(Session session, IContainer container) : base(session, container)
        {
        }

        public override void Call()
        {
            Logger logger = Container.GetInstance<Logger>();
            Session.GetCompany<IProcessForceCompany>();

            // The work is done entirely by SynchronizeBatches using the session token; this job
            // only reports the result.
            var result = AdditionalBatchDetailsGenerator.SynchronizeBatches(Session.Token);

            if (!result.Success)
            {
                // Errors are only logged, so the job ends normally even when synchronization
                // fails.
                foreach (var item in result.Errors)
                {
                    logger.Error(item.Message);
                }
            }
            else
            {
                logger.Info("RestoreAditionalBatchDetails Finished Sucessfuly");
            }
        }
    }
}
