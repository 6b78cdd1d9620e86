/*
 * Runs one counting action through the inventory counting service and checks that the cached line
 * keeps each value of the action. MemoryMapper stands in for storage: it fills the cache with an
 * empty header and line list and saves nothing, so the service's Cache is the only state. The
 * Autofac container is built with no registrations.
 */
using System.Collections.Generic;
using Autofac;
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.Services.InventoryCounting;
using Xunit;

namespace CylaLia.WMS.AppEngine.Plugin.Tests
{
    /// <summary>
    /// The inventory counting service running a counting action on its cached count (the count kept in memory by a
    /// mapper that stores nothing).
    /// </summary>
    public class InventoryCountingActionTests
    {
        [Fact]
        public void CountingActionLineKeepsItsWarehouseBinAndStorageUnit()
        {
            using (var container = new ContainerBuilder().Build())
            {
                var service = new InventoryCountingSerivice(new MemoryMapper(), container, "token", false);
                service.Execute(new InventoryCountingAction { Item = "CNT-ITEM", Qauntity = 3, Whs = "01", BinAbs = "5", SUCode = "SU1", MasterSUCode = "SU0" }, "token");

                // Assert.Single needs exactly one line, so the one action added one line to a list
                // that started empty.
                var line = Assert.Single(service.Cache.DocumentLines);
                Assert.Equal("CNT-ITEM", line.ItemCode);
                Assert.Equal(3m, line.Quantity);
                Assert.Equal("01", line.Whs);
                Assert.Equal("5", line.BinAbs);
                Assert.Equal("SU1", line.SUCode);
                Assert.Equal("SU0", line.MasterSUCode);
            }
        }

        private class MemoryMapper : IBaseCacheMapper<InventoryCountingCacheObject>
        {
            /// <summary>
            /// Starts each cache empty instead of reading stored data, so lines come only from
            /// executed actions.
            /// </summary>
            public void Load(string token, InventoryCountingCacheObject cache)
            {
                cache.HeaderInformation = new StockCountingHeader();
                cache.DocumentLines = new List<StockCountingLine>();
            }

            /// <summary>
            /// Reports success without storing anything.
            /// </summary>
            public bool Save(string token, InventoryCountingCacheObject cache)
            {
                return true;
            }

            public void UpdateOriginalData(InventoryCountingCacheObject inCache, InventoryCountingCacheObject outCache)
            {
            }
        }
    }
}
