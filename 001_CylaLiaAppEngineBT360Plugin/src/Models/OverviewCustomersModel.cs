/*
 * Shapes the customers section: database errors, measure codes, JSON-object rows, and typed
 * customer rows.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewCustomersModel
    {
        public List<ExError> DatabaseErrors { get; set; }
        public List<string> MeasureCodes { get; set; }
        public List<JObject> UpdatedTable1 { get; set; }
        public List<Table2> UpdatedTable2 { get; set; }

        public class Table2
        {
            public int RowNo { get; set; }
            /// <summary>
            /// Every customer and address field is a string, so any of them can be null when
            /// serialized.
            /// </summary>
            public string CardCode { get; set; }
            public string CardName { get; set; }
            public string Phone1 { get; set; }
            public string City { get; set; }
            public string County { get; set; }
            public string Country { get; set; }
            public string State { get; set; }
            public string Street { get; set; }
            public string ZipCode { get; set; }
        }
    }
}
