/*
 * Lists the warehouses for one item code; the list starts empty, not null.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class StockInfoForNoBatchItem
    {
        public string ItemCode { get; set; }

        public List<WarehousesForNoBatch> Wareahouses { get; set; } = new List<WarehousesForNoBatch>();
    }
}
