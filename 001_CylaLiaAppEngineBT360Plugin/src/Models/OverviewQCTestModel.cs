/*
 * Shapes the QC tests section: JSON-object rows, database errors, and typed test rows that carry
 * document, pool, protocol, item, status, inspector and transaction fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewQCTestModel
    {
        public List<JObject> UpdatedTable1 { get; set; }
        public List<ExError> DatabaseErrors { get; set; }
        public List<Table2> UpdatedTable2 { get; set; }

        public class Table2
        {
            public int RowNo { get; set; }
            public int DocNum { get; set; }
            public int DocEntry { get; set; }
            public int QcPoolNo { get; set; }
            public string ProtocolNumber { get; set; }
            public string Description { get; set; }
            public string ItemCode { get; set; }
            public string ItemName { get; set; }
            public string Revision { get; set; }
            public string Status { get; set; }
            public string TestStatus { get; set; }
            public string QCPoolTestStatus { get; set; }
            /// <summary>
            /// These three timestamps are nullable, unlike the dates in the other overview models,
            /// so a missing value stays null instead of becoming DateTime.MinValue.
            /// </summary>
            public DateTime? Created { get; set; }
            public DateTime? Start { get; set; }
            public DateTime? OnHold { get; set; }
            public string InsCode { get; set; }
            public string InsFirstName { get; set; }
            public string InsLastName { get; set; }
            public string TransactionType { get; set; }
            public string MnfOrder { get; set; }
            public string MnfOprCode { get; set; }
            public string BpCode { get; set; }
            public string Code { get; set; }
        }
    }
}
