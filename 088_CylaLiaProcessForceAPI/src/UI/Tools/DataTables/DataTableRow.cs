using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.UI.Tools.DataTables
{
    [Serializable]
    [GeneratedCode(tool: "xsd", version: "4.0.30319.1")]
    [DesignerCategory(category: "code")]
    [XmlType(AnonymousType = true)]
    public class DataTableRow
    {
        private DataTableRowCell[] cellsField;

        public DataTableRow()
        {
        }

        public DataTableRow(string ItemType, string itemcode, string ItemName, int seq, int baseline)
        {
            this.Cells = new DataTableRowCell[5];

            this.Cells[0] = new DataTableRowCell();
            this.Cells[1] = new DataTableRowCell();
            this.Cells[2] = new DataTableRowCell();
            this.Cells[3] = new DataTableRowCell();
            this.Cells[4] = new DataTableRowCell();


            this.Cells[0].ColumnUid = "ItemType";
            this.Cells[0].Value = ItemType;


            this.Cells[1].ColumnUid = "U_ItemCode";
            this.Cells[1].Value = itemcode;


            this.Cells[2].ColumnUid = "ItemName";
            this.Cells[2].Value = ItemName;


            this.Cells[3].ColumnUid = "U_Sequence";
            this.Cells[3].Value = seq.ToString();


            this.Cells[4].ColumnUid = "U_BaseLine";
            this.Cells[4].Value = baseline.ToString();
        }

        [Log("detailed")]
        internal DataTableRow(INOUTInfo row)
        {
            Cells = new DataTableRowCell[5];

            Cells[0] = new DataTableRowCell();
            Cells[1] = new DataTableRowCell();
            Cells[2] = new DataTableRowCell();
            Cells[3] = new DataTableRowCell();
            Cells[4] = new DataTableRowCell();


            Cells[0].ColumnUid = "ItemType";
            Cells[0].Value = row.ItemType;


            Cells[1].ColumnUid = "U_ItemCode";
            Cells[1].Value = row.ItemCode;


            Cells[2].ColumnUid = "ItemName";
            Cells[2].Value = row.ItemName;


            Cells[3].ColumnUid = "U_Sequence";
            Cells[3].Value = row.sequence.ToString();


            Cells[4].ColumnUid = "U_BaseLine";
            Cells[4].Value = row.BaseLine.ToString();
        }

        [XmlArrayItem("Cell", IsNullable = false)]
        public DataTableRowCell[] Cells
        {
            get
            {
                return this.cellsField;
            }
            set
            {
                this.cellsField = value;
            }
        }
    }
}
