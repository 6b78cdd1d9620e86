/*
 * Schedules a cost roll-up at 03:00:00 daily. Call forwards the container, session, logger and
 * this job's id to RollUpTools.RunRollUp, which does all the work.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.ProcessForce.AppEngine.Plugin.Utils;
using NLog;
using StructureMap;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Costing.RollUp
{
    [RecurringJob(
    JobId = "CostRollUpScheduledRecurringJob_03",
    CronExpression = "0 0 3 * * *",
    Description = "Scheduled Based Job. Default setup as each day at 3 am. Job runs Cost Roll-Up according to CostRollUpScheduledRecurringJob_03 configuration parameters.",
    Editable = true)]
    public class CostRollUpScheduledRecurringJob_03 : SecureJob
    {
        private readonly Logger log;
       
        public CostRollUpScheduledRecurringJob_03(Session session, IContainer container) : base(session, container) { log = this.Container.GetInstance<Logger>(); }

        public override void Call()
        {
            // The argument repeats the JobId. This job differs from _01 and _02 only in this
            // string, the cron hour and the description.
            RollUpTools.RunRollUp(Container, Session, "CostRollUpScheduledRecurringJob_03", log);
        }
    }
}
