/*
 * Shapes the deliveries section: database errors, measure codes, JSON-object rows, and typed
 * delivery rows.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewDeliveriesModel
    {
        public List<ExError> DatabaseErrors { get; set; }
        public List<string> MeasureCodes { get; set; }
        public List<JObject> UpdatedTable1 { get; set; }
        public List<Table2> UpdatedTable2 { get; set; }

        public class Table2
        {
            public int RowNo { get; set; }
            public int DocNum { get; set; }
            public int DocEntry { get; set; }
            public string CardCode { get; set; }
            public string CardName { get; set; }
            public string ItemCode { get; set; }
            public decimal Quantity { get; set; }
            public DateTime Day { get; set; }
            public string DistNumber { get; set; }
            /// <summary>
            /// A second non-nullable date beside Day; like Day, it serializes as DateTime.MinValue
            /// when unset.
            /// </summary>
            public DateTime DeliveryDate { get; set; }
        }
    }
}
