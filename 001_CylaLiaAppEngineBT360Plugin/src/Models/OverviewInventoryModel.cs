/*
 * Shapes the inventory section. Unlike the other overview models, its rows are typed Table1
 * entries, with no JSON-object list.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewInventoryModel
    {
        public List<ExError> DatabaseErrors { get; set; }
        public List<Table1> UpdatedTable1 { get; set; }

        public class Table1
        {
            public int RowNo { get; set; }
            public string ItemCode { get; set; }
            public string ItemName { get; set; }
            public decimal Quantity { get; set; }
            public string UoM { get; set; }
            public string DistNumber { get; set; }
            public string WhsCode { get; set; }
            public string Location { get; set; }
            /// <summary>
            /// Price and Value are separate decimals set by whoever fills the row; nothing here
            /// computes Value from them.
            /// </summary>
            public decimal Price { get; set; }
            public decimal Value { get; set; }
        }
    }
}
