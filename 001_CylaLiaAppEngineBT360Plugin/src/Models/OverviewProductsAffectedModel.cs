/*
 * Shapes the products affected section: only database errors and typed item rows.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewProductsAffectedModel
    {
        public List<ExError> DatabaseErrors { get; set; }
        public List<Table2> UpdatedTable2 { get; set; }

        public class Table2
        {
            public int RowNo { get; set; }
            public string ItemCode { get; set; }
            public string ItemName { get; set; }
            public decimal Quantity { get; set; }
            public string UoM { get; set; }
            public string DistNumber { get; set; }
        }
    }
}
