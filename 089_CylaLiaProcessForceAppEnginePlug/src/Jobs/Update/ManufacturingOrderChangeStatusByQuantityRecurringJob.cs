/*
 * Periodically collects, through the status update service and the session token, every entry
 * whose status should become finished. It then asks the service to finish each one, using the
 * company object and this job's logger. An empty collection ends the run with an info line before
 * the company is fetched. The loop sits inside a single try, so an exception from one entry is
 * logged and the remaining entries are skipped in this run.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using StructureMap;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Update
{
    [RecurringJob(JobId = nameof(ManufacturingOrderChangeStatusByQuantityRecurringJob), CronExpression = "0 0 */12 * * *", Description = "Job updates status of Manufacturing Orders by actual quantity. Job is triggered every 12 hours")]
    public class ManufacturingOrderChangeStatusByQuantityRecurringJob : SecureJob
    {
        private readonly NLog.Logger _log;
        public ManufacturingOrderChangeStatusByQuantityRecurringJob(Session session, IContainer container) : base(session, container)
        {
            _log = Container.GetInstance<NLog.Logger>();
        }

        public override void Call()
        {
            try
            {
                _log.Info($"{nameof(ManufacturingOrderChangeStatusByQuantityRecurringJob)} job started");

                var document2Update = GetService<IManufacturingOrderStatusUpdateService>();
                var morDocEntrys = document2Update.GetMorDocEntrys(Session.Token);
                if (!morDocEntrys.Any())
                {
                    _log.Info($"{nameof(ManufacturingOrderChangeStatusByQuantityEventBusJob)} update is not necessary");
                    return;
                }

                var company = Session.GetCompany<API.IProcessForceCompany>();
                foreach (var morDocEntry in morDocEntrys)
                {

                    // Each entry goes through the same service call the event-bus job uses for a
                    // single order, so both jobs apply one update rule.
                    document2Update.UpdateMorStatus2Finished(company, morDocEntry, _log);
                }

            }
            catch (Exception ex)
            {
                _log.Error(ex, $"{nameof(ManufacturingOrderChangeStatusByQuantityRecurringJob)} failed {ex.Message}");
            }
        }
    }
}
