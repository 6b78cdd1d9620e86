/*
 * A recurring job, scheduled by the cron expression to run every third minute, asks the session's
 * ProcessForce company to synchronize manufacturing orders and logs the outcome. Errors reported
 * in the returned Result are logged as one line, and exceptions raised during synchronization are
 * caught and logged rather than propagated.
 */
using System;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.ProcessForce.API;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using StructureMap;
using NLog;
using CylaLia.Core.Exceptions;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs
{
    [RecurringJob(JobId = "SynchMors", CronExpression = "*/3 * * * *", Description = "Synchronize Job")]
    public class SynchronizeMorRecursive : SecureJob
    {
        public SynchronizeMorRecursive(Session session, IContainer container) : base(session, container)
        {
        }

        public override void Call()
        {
            var logger = Container.GetInstance< Logger>();
            try
            {
                logger.Info("SynchronizeMorRecursive job started");
                Result result = this.Session.GetCompany<IProcessForceCompany>().SynchronizemanufacturingOrders();
                if (result.Success) {
                    logger.Info("SynchronizeMorRecursive job Finished");
                }
                else
                {
                    // Error messages are joined with semicolons, so errors "A" and "B" log as "Job
                    // finished with errors A;B".
                    logger.Error("Job finished with errors " + string.Join(";",result.Errors.Select(p=>p.Message)));
                }

            }
            catch (Exception ex){
                logger.Error("SynchronizeMorRecursive Failed " + ex.Message, ex);
            }
        }
    }
}
