/*
 * Defines a scheduled cost roll-up job that adds no logic of its own. Call hands the container,
 * session, logger and this job's id to RollUpTools.RunRollUp, which does all the work.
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
    /// <summary>
    /// Fires daily at 01:00:00 (seconds field first). The JobId text is repeated as the RunRollUp
    /// argument in Call.
    /// </summary>
    [RecurringJob(
    JobId = "CostRollUpScheduledRecurringJob_01",
    CronExpression = "0 0 1 * * *",
    Description = "Scheduled Based Job. Default setup as each day at 1 am. Job runs Cost Roll-Up according to CostRollUpScheduledRecurringJob_01 configuration parameters.",
    Editable = true)]
    public class CostRollUpScheduledRecurringJob_01 : SecureJob
    {
        private readonly Logger log;
       
        public CostRollUpScheduledRecurringJob_01(Session session, IContainer container) : base(session, container) { log = this.Container.GetInstance<Logger>(); }

        public override void Call()
        {
            RollUpTools.RunRollUp(Container, Session, "CostRollUpScheduledRecurringJob_01", log);
        }
    }
}
