/*
 * Carries the result of a recall lookup: rows that tie a batch's quantity and cost to a sales
 * order, its delivery and the customer's ship-to contact, a key and text option list with the
 * chosen key, and any database errors.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class ActionRecallBatchesModel
    {
        public class Table1
        {
            public int RowNo { get; set; }
            public int SODocEntry { get; set; }
            public int SODocNum { get; set; }
            public string ItemCode { get; set; }
            public string ItemName { get; set; }
            public string DistNumber { get; set; }
            public decimal Quantity { get; set; }
            public string UoM { get; set; }
            public decimal TotalCost { get; set; }
            public int DLVDocEntry { get; set; }
            public int DLVDocNum { get; set; }
            public string DocDueDate { get; set; }
            public string CardCode { get; set; }
            public string ShipToCode { get; set; }
            public string Address2 { get; set; }
            public string Name { get; set; }
            public string Tel1 { get; set; }
            public string E_Mail { get; set; }
        }

        /// <summary>
        /// Holds a list of key/text pairs and SelectedKey. SelectedKey is a plain string, and
        /// nothing checks that it matches any Key in Data.
        /// </summary>
        public class Table2
        {
            public class DataModel
            {
                /// <summary>
                /// Both values are required at construction, so every option is created with its
                /// key and text together.
                /// </summary>
                public DataModel(string key, string text)
                {
                    Key = key;
                    Text = text;
                }

                public string Key { get; set; }
                public string Text { get; set; }
            }

            public List<DataModel> Data { get; set; }
            public string SelectedKey { get; set; }
        }

        public List<ExError> DatabaseErrors { get; set; }
        public List<Table1> UpdatedTable1 { get; set; }
        public Table2 UpdatedTable2 { get; set; }
    }
}
