/*
 * Cache state for one counting document: its header, its lines and the last action applied. Clone
 * deep-copies the whole graph through DeepCloner, LastAction included.
 */
using CylaLia.WMS.API.Base;
using Force.DeepCloner;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class InventoryCountingCacheObject : IBaseCacheObject, ICloneable
    {
        public StockCountingHeader HeaderInformation { get; set; }
        public List<StockCountingLine> DocumentLines { get; set; }
        public BaseCacheAction LastAction { get; set; }

        public object Clone()
        {
            return this.DeepClone();
        }
    }
}
