/*
 * Runs item costing restoration on a schedule through the session's ProcessForce company and logs
 * the result. If the session has no such company, nothing is done or logged.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.ProcessForce.API;
using NLog;
using StructureMap;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Costing
{
    /// <summary>
    /// The six-field cron starts with seconds, so "0 0 1 * * *" fires at 01:00:00 every day.
    /// </summary>
    [RecurringJob(JobId = "RestoreItemCostingRecurringJob", CronExpression = "0 0 1 * * *",
    Description = "Scheduled Based Job. Default setup as each day at 1 am. Job runs all items restoration process.", Editable = true)]
    public class RestoreItemCostingRecurringJob : SecureJob
    {
        private readonly Logger log;
        public RestoreItemCostingRecurringJob(Session session, IContainer container) : base(session, container) { log = this.Container.GetInstance<Logger>(); }

        public override void Call()
        {
            IProcessForceCompany c = this.Session.GetCompany<IProcessForceCompany>();
            if (c != null)
            {
                var result = c.RestoreItemCosting(Session.Token);
                String errorsDescription = "";
                // Builds one line per error, labelled "Message" for warnings and "Error"
                // otherwise, and appends it after the OK/Error result.
                foreach (CylaLia.Core.Exceptions.Error error in result.Errors)
                {
                    string errorType = error.IsWarning ? "Message" : "Error";
                    errorsDescription += Environment.NewLine + " " + errorType + ": " + error.Message;
                }

                string resultString = result.Success ? "OK" : "Error";

                string description = "RestoreItemCostingRecurringJob -> Synchronize the data for all cost categories, " +
                                     $"Result: {resultString} " + errorsDescription;

                // Success alone decides the level, so warnings on a successful run are logged as
                // Info.
                if (result.Success)
                    log.Info(description);
                else
                    log.Error(description);
            }
        }

    }
}
