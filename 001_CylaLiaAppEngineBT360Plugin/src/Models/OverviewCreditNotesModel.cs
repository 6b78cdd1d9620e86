/*
 * Shapes the credit notes section: database errors, measure codes, JSON-object rows in
 * UpdatedTable1, and typed rows in UpdatedTable2.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewCreditNotesModel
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
            /// <summary>
            /// Quantity is a decimal, so fractional amounts keep their precision.
            /// </summary>
            public decimal Quantity { get; set; }
            public DateTime Day { get; set; }
            public string DistNumber { get; set; }
        }
    }
}
