/*
 * Shapes the complaints section of the overview: database errors, reason codes, loosely typed rows
 * as JSON objects in UpdatedTable1, and typed complaint rows in UpdatedTable2.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewComplaintsModel
    {
        public List<ExError> DatabaseErrors { get; set; }
        public List<string> ReasonCodes { get; set; }
        public List<JObject> UpdatedTable1 { get; set; }
        public List<Table2> UpdatedTable2 { get; set; }

        public class Table2
        {
            public int RowNo { get; set; }
            public int U_ComplaintNo { get; set; }
            public int DocEntry { get; set; }
            public int DocNum { get; set; }
            public string CardCode { get; set; }
            public string CardName { get; set; }
            public string U_ItemCode { get; set; }
            public string DistNumber { get; set; }
            /// <summary>
            /// Day is a non-nullable DateTime, so an unset value serializes as DateTime.MinValue
            /// rather than null.
            /// </summary>
            public DateTime Day { get; set; }
        }
    }
}
