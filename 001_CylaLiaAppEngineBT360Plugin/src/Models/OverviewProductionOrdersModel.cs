/*
 * Shapes the production orders section: database errors, measure codes, JSON-object rows, typed
 * order rows, and a further JSON-object list in issuedItems.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewProductionOrdersModel
    {
        public List<ExError> DatabaseErrors { get; set; }
        public List<string> MeasureCodes { get; set; }
        public List<JObject> UpdatedTable1 { get; set; }
        public List<Table2> UpdatedTable2 { get; set; }
        /// <summary>
        /// An extra list of loosely typed rows, kept apart from the two tables.
        /// </summary>
        public List<JObject> issuedItems { get; set; }

        public class Table2
        {
            public int RowNo { get; set; }
            public int MORDocEntry { get; set; }
            public int MORDocNum { get; set; }
            public string ItemCode { get; set; }
            public string ItemName { get; set; }
            /// <summary>
            /// Each row carries its parent item next to its own item, with separate ParentQuantity
            /// and Quantity values.
            /// </summary>
            public string ParentItemCode { get; set; }
            public string ParentItemName { get; set; }
            public string U_Revision { get; set; }
            public decimal Quantity { get; set; }
            public decimal ParentQuantity { get; set; }
            public string UoM { get; set; }
            public string U_Status { get; set; }
            public DateTime U_RequiredDate { get; set; }
            public int Series { get; set; }
        }
    }
}
