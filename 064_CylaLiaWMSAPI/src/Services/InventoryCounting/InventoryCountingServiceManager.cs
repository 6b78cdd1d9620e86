/*
 * Builds inventory counting services, each given its own Autofac container that maps the cache
 * validator to IValidator of the cache object. Only the connection-based overload reuses
 * instances: it keeps them in the OpenNETCF root work item under a key made from server, database
 * and counting id. The posting-based and AE overloads build a new service on every call. The AE
 * variant takes the counting id directly instead of querying it from an inventory posting.
 */
using Autofac;
using CylaLia.Connection;
using CylaLia.WMS.API.Queries.InventoryCounting;
using CylaLia.WMS.API.Services.InventoryCounting.Validators;
using FluentValidation;
using OpenNETCF.IoC;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public static class InventoryCountingServiceManager
    {
        public static InventoryCountingSerivice GetInventoryCountingSerivice(string wmsInventoryCountingId, WMSConnection conn)
        {
            var serviceId = GetServiceId(wmsInventoryCountingId, conn);
            var service = RootWorkItem.Items.Get<InventoryCountingSerivice>(serviceId);
            // On a null result a new service is built here and stored under this key for later
            // calls.
            if(service == null)
            {
                var builder = new ContainerBuilder();
                builder.RegisterType<InventoryCountingCacheValidator>().As<IValidator<InventoryCountingCacheObject>>();
                var container = builder.Build();
                service = new InventoryCountingSerivice(new InventoryCountingMapper(wmsInventoryCountingId), container, conn.Token, conn.IsHana);
                // IsPFInstalled is set only at creation, so a cached service keeps the value it
                // was created with.
                service.IsPFInstalled = conn.IsPFInstalled;
                RootWorkItem.Items.Add(service, serviceId);
            }
            // The token is refreshed on every call, cache hits included, so a reused service works
            // with the caller's current token.
            service.SetToken(conn.Token);
            return service;
        }
        public static InventoryCountingSerivice GetInventoryCountingSerivice(string token, bool isHana, int inventoryPostingDocEntry)
        {
            var queries = new InventoryCountingQueries(isHana);
            var wmsInventoryCountingCode = queries.GetInventoryCountingWMSCodeFromInventoryPosting(token, inventoryPostingDocEntry);
            // When no counting code is linked to the posting, the caller gets null instead of a
            // service built with an empty id.
            if(string.IsNullOrEmpty(wmsInventoryCountingCode))
            {
                return null;
            }
            var builder = new ContainerBuilder();
            builder.RegisterType<InventoryCountingCacheValidator>().As<IValidator<InventoryCountingCacheObject>>();
            var container = builder.Build();
            var service = new InventoryCountingSerivice(new InventoryCountingMapper(wmsInventoryCountingCode), container, token, isHana);
            service.SetToken(token);
            return service;
        }
        public static InventoryCountingSerivice GetInventoryCountingSeriviceForAE(string token, bool isHana, string wmsInventoryCountingId)
        {
            if (string.IsNullOrEmpty(wmsInventoryCountingId))
            {
                return null;
            }
            var builder = new ContainerBuilder();
            builder.RegisterType<InventoryCountingCacheValidator>().As<IValidator<InventoryCountingCacheObject>>();
            var container = builder.Build();
            var service = new InventoryCountingSerivice(new InventoryCountingMapper(wmsInventoryCountingId), container, token, isHana);
            service.SetToken(token);
            return service;
        }
        private static string GetServiceId(string wmsInventoryCountingId, WMSConnection conn)
        {
            // Example: server SRV, database DB and id 12 give InventoryCountingSerivice_SRV_DB_12,
            // so the same counting id on another database gets its own service.
            return $"InventoryCountingSerivice_{conn.ServerName}_{conn.DatabaseName}_{wmsInventoryCountingId}";
        }

        public static StockCountingHeaderService GetStockCountingHeaderService()
        {
            // Returns a new header service on each call; nothing is cached.
            return new StockCountingHeaderService();
        }
    }
}
