/*
 * Carries one table of batch rows and any database errors back to a caller. Each row pairs lock,
 * selection and status flags with the batch's item, warehouse, quantity and QC fields, and keeps
 * its dates as strings rather than DateTime.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class ActionPlaceBatchesModel
    {
        /// <summary>
        /// One row per batch. NotLocked and Selected are independent flags, and nothing here ties
        /// them together.
        /// </summary>
        public class Table1
        {
            public int RowNo { get; set; }
            public bool NotLocked { get; set; }
            public bool Selected { get; set; }
            public string U_Status { get; set; }
            public string DistNumber { get; set; }
            public string ItemCode { get; set; }
            public string ItemName { get; set; }
            public int SysNum { get; set; }
            public string WhsCode { get; set; }
            public decimal Quantity { get; set; }
            public string UoM { get; set; }
            public string AdmissionDate { get; set; }
            public string ManufacturingDate { get; set; }
            public int MORDocEntry { get; set; }
            public string U_QCStatus { get; set; }
            public string U_QCAction { get; set; }
            public string Code { get; set; }
        }

        public List<ExError> DatabaseErrors { get; set; }
        public List<Table1> UpdatedTable1 { get; set; }
    }
}
