/*
 * Holds a table of named columns and rows of string cells, and converts it to and from XML with
 * XmlSerializer. The internal constructor, given the in/out type, fills a fixed five-column
 * schema. LoadItems then adds one row per INOUTInfo, whose cells carry the same column Uids in the
 * same order. Toxml emits the table without an XML declaration, and Deserialise reads such text
 * back into a new instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.UI.Tools.DataTables
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    [Serializable]
    [DesignerCategory(category: "code")]
    [XmlType(AnonymousType = true)]
    public class DataTable
    {
        private DataTableColumn[] columnsField;

        private DataTableRow[] rowsField;

        private string uidField;


        [Log("extreeme")]
        public static DataTable Deserialise(string xml)
        {
            // The root element must be named DataTable with no namespace; malformed XML or a
            // different root makes XmlSerializer throw InvalidOperationException, and a null
            // string throws from StringReader.
            DataTable dt = (DataTable) new XmlSerializer(typeof(DataTable)).Deserialize(XmlReader.Create(new StringReader(xml)));
            return dt;
        }

        [Log("extreeme")]
        public string Toxml()
        {
            var xmlnsEmpty = new XmlSerializerNamespaces();// to remove xmlns="http://www.w3.org/2001/XMLSchema" from xml
            xmlnsEmpty.Add("", "");
            XmlWriterSettings s = new XmlWriterSettings();
            // Dropping the declaration makes the result begin directly with the DataTable element.
            s.OmitXmlDeclaration = true;
            StringBuilder sb = new StringBuilder();
            new XmlSerializer(this.GetType()).Serialize(XmlWriter.Create(sb, s), this, xmlnsEmpty);
            return sb.ToString();
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; it leaves Columns, Rows and
        /// Uid null.
        /// </summary>
        public DataTable()
        {

        }

        [Log("detailed")]
        internal DataTable(PredefinedDataTableType Type, string UID)
        {
            this.uidField = UID;
            // Any other type leaves Columns null, with only the Uid set.
            if (Type == PredefinedDataTableType.InOutDatadaTable)
            {
                CreateInOutDataTable();
            }
        }

        private void CreateInOutDataTable()
        {
            // These Uids and their order must match the cells DataTableRow builds, so each cell
            // lines up with its column.
            this.Columns = new DataTableColumn[5];

            this.Columns[0] = new DataTableColumn();
            this.Columns[1] = new DataTableColumn();
            this.Columns[2] = new DataTableColumn();
            this.Columns[3] = new DataTableColumn();
            this.Columns[4] = new DataTableColumn();


            this.Columns[0].Type = 1;
            this.Columns[0].Uid = "ItemType";
            this.Columns[0].MaxLength = 2;


            this.Columns[1].Type = 1;
            this.Columns[1].Uid = "U_ItemCode";
            this.Columns[1].MaxLength = 50;


            this.Columns[2].Type = 1;
            this.Columns[2].Uid = "ItemName";
            this.Columns[2].MaxLength = 100;


            this.Columns[3].Type = 2;
            this.Columns[3].Uid = "U_Sequence";
            this.Columns[3].MaxLength = 0;


            this.Columns[4].Type = 2;
            this.Columns[4].Uid = "U_BaseLine";
            this.Columns[4].MaxLength = 0;
            
        }
        [Log("detailed")]
        internal void LoadItems(List<INOUTInfo> inptlst)
        {
            // Replaces any earlier rows; an empty list yields a zero-length array, and three items
            // fill Rows[0] to Rows[2] in list order.
            this.Rows = new DataTableRow[inptlst.Count];
            int i = 0;

            foreach (INOUTInfo row in inptlst)
            {
                this.Rows[i] = new DataTableRow(row);
                i++;
            }
        }

        /// <summary>
        /// Serialized as a Columns element wrapping one Column element per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Column", IsNullable = false)]
        public DataTableColumn[] Columns
        {
            get
            {
                return this.columnsField;
            }
            set
            {
                this.columnsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Row", IsNullable = false)]
        public DataTableRow[] Rows
        {
            get
            {
                return this.rowsField;
            }
            set
            {
                this.rowsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Uid
        {
            get
            {
                return this.uidField;
            }
            set
            {
                this.uidField = value;
            }
        }
    }
}
