/*
 * Pushes every open WMS stock counting to SAP when the job is triggered on demand. Call takes a
 * machine-wide named semaphore keyed to the session's company, reads the list of open countings,
 * and saves each one to OINC through its own service, logging and skipping any that fail. The
 * recurring sync job uses a semaphore with the same name, so for one company only one sync of
 * either kind runs at a time. The finally block releases the semaphore, including on the early
 * return for an empty list.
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

    [BackgroundJob(
            JobId = "SyncStockCountingWithSAPOnDemand",
            Description = "Sync Stock Counting WMS data with SAP"
        )]
    public class SyncStockCountingWithSAPOnDemand : SecureJob
    {
        Logger _logger;
        public SyncStockCountingWithSAPOnDemand(Session session, IContainer container) : base(session, container)
        {
            _logger = container.GetInstance<Logger>();
        }

        public override void Call()
        {
            Semaphore semaphore = null;
            try
            {
                _logger.Trace("Job :SyncStockCountingWithSAPOnDemand Started");

                string name = SemaphoreName.GetSemaphoreName(Session.Company);
                // An initial and maximum count of 1 makes the named semaphore act as a
                // cross-process lock, and WaitOne has no timeout, so it blocks until a running
                // sync for the same company releases it.
                semaphore = new Semaphore(1, 1, name);
                semaphore.WaitOne();

                BoDataServerTypes dbServerType = Session.Company.DbServerType;
                // True only for a HANA database; the flag is passed on to the query and to every
                // service call below.
                bool isHa = dbServerType == BoDataServerTypes.dst_HANADB;
                InventoryCountingQueries stockCountingQuery = new InventoryCountingQueries(isHa);
                List<string> openStockCounting = stockCountingQuery.GetOpenWMSStockCountings(this.Session.Token);
                if (openStockCounting == null || openStockCounting.Count == 0)
                    return;

                foreach (var r in openStockCounting)
                {
                    // The try around each counting keeps one failed save from stopping the rest;
                    // only errors outside the loop reach the outer catch, which logs and rethrows
                    // them.
                    try
                    {
                        var inventoryCountingSerivice = InventoryCountingServiceManager.GetInventoryCountingSeriviceForAE(this.Session.Token, isHa, r);
                        inventoryCountingSerivice.SaveToOINC(this.Session.Token, isHa);
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Job :SyncStockCountingWithSAPOnDemand fail on StockCounting:" + r+ " Error:"+e.Message);
                    }

                }
                _logger.Trace("Job :SyncStockCountingWithSAPOnDemand Completed.");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Job :SyncStockCountingWithSAPOnDemand fail:" + ex.Message);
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
