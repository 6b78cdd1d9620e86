/*
 * Runs on a schedule with no triggering message and asks the company, in one call, to synchronize
 * every manufacturing order it finds out of sync. The result's success flag picks an info or an
 * error log line, and the error line joins all error messages with semicolons. Exceptions are
 * logged together with the exception object and are not rethrown.
 */
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API;
using StructureMap;
using System.Linq;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Jobs.Restore
{

    [RecurringJob(JobId = nameof(SynchronizeManufacturingOrdersRecursiveJob), CronExpression = "0 */12 * * *", Editable = true, Description = "This job finds all Manufacturing Orders that are unsynchronized and synchronize them back.")]
    public class SynchronizeManufacturingOrdersRecursiveJob : SecureJob
    {
        public SynchronizeManufacturingOrdersRecursiveJob(Session session, IContainer container) : base(session, container)
        {
        }

        public override void Call()
        {
            var log = Container.GetInstance<NLog.Logger>();
            try
            {
                log.Info(nameof(SynchronizeManufacturingOrdersRecursiveJob) + " job started");
                // The company call does both the search and the synchronization; this job only
                // reports its combined result.
                var res = Session.GetCompany<IProcessForceCompany>().SynchronizemanufacturingOrders();
                if (res.Success)
                    log.Info(nameof(SynchronizeManufacturingOrdersRecursiveJob) + " job Finished");
                else
                    log.Error("Job finished with errors " + string.Join(";", res.Errors.Select(p => p.Message)));
            }
            catch (System.Exception ex)
            {
                log.Error(ex, $"{nameof(SynchronizeManufacturingOrdersRecursiveJob)} Failed {ex.Message}");
            }
        }
    }
}
