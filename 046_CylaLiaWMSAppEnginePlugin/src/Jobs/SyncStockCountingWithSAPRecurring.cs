/*
 * Runs the same stock counting sync as the on-demand job, but on a schedule: it reads the open WMS
 * countings and saves each to OINC, logging and skipping any counting that fails. It uses the same
 * company-keyed semaphore name, so a scheduled run waits while an on-demand or earlier scheduled
 * run for that company is still working.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Jobs;
using CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.WMS.API.Queries.InventoryCounting;
using CylaLia.WMS.API.Services.InventoryCounting;
using NLog;
using StructureMap;
using System.Threading;
using CylaLia.BaseLayer.DI;
using CylaLia.WMS.AppEngine.Plugin.Utils;

namespace CylaLia.WMS.AppEngine.Plugin.Jobs
{

    /// <summary>
    /// In standard cron fields this fires at minutes 0 and 30 of every hour.
    /// </summary>
    [RecurringJob(
       JobId = "SyncStockCountingWithSAPRecurring",
       CronExpression = "*/30 * * * *", //should be set to every 30 minutes
       Description = "Sync Stock Counting WMS data with SAP recurring"
   )]
    public class SyncStockCountingWithSAPRecurring : SecureJob
    {
        Logger _logger;
        public SyncStockCountingWithSAPRecurring(Session session, IContainer container) : base(session, container)
        {
            _logger = container.GetInstance<Logger>();
        }

        public override void Call()
        {
            Semaphore semaphore = null;
            try
            {
                _logger.Trace("Job :SyncStockCountingWithSAPRecurring Started");
                string name = SemaphoreName.GetSemaphoreName(Session.Company);
                // Here the semaphore is created before the database flag and query object are set
                // up, and it is waited on only just before the open-counting read; the finally
                // still releases it on the empty-list return.
                semaphore = new Semaphore(1, 1, name);

                BoDataServerTypes dbServerType = Session.Company.DbServerType;
                bool isHa = dbServerType == BoDataServerTypes.dst_HANADB;
                InventoryCountingQueries stockCountingQuery = new InventoryCountingQueries(isHa);
                semaphore.WaitOne();
                List<string> openStockCounting = stockCountingQuery.GetOpenWMSStockCountings(this.Session.Token);
                if (openStockCounting == null || openStockCounting.Count == 0)
                    return;

                // A failing counting is logged with its identifier and the loop moves on to the
                // next one; errors raised before the loop go to the outer catch, which rethrows so
                // the scheduler sees the failure.
                foreach (var r in openStockCounting)
                {
                    try
                    {
                        var inventoryCountingSerivice = InventoryCountingServiceManager.GetInventoryCountingSeriviceForAE(this.Session.Token, isHa, r);
                        inventoryCountingSerivice.SaveToOINC(this.Session.Token, isHa);
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Job :SyncStockCountingWithSAPRecurring fail on StockCounting:" + r + " Error:" + e.Message);
                    }

                }
                _logger.Trace("Job :SyncStockCountingWithSAPRecurring Completed.");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Job :SyncStockCountingWithSAPRecurring fail:" + ex.Message);
                throw;
            }
            finally
            {
                if (semaphore != null)
                    semaphore.Release();
            }

        }

    }
}
