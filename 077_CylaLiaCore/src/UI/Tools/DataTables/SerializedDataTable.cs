namespace CylaLia.Core.UI.Tools.DataTables
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "DataTable")]
    public class SerializedDataTable
    {
        #region Fields

        private SerializedDataTableColumn[] columnsField;

        private SerializedDataTableRow[] rowsField;

        private string uidField;

        #endregion Fields

        #region Constructors

        public SerializedDataTable()
        {
        }

        #endregion Constructors

        [System.Xml.Serialization.XmlArrayItemAttribute("Column", IsNullable = false)]
        public SerializedDataTableColumn[] Columns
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
        public SerializedDataTableRow[] Rows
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

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Uid")]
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

        public enum DataTableItemParam
        {
            docLines,
            docBatches,
            docSerials
        }

        #region Methods

        public SerializedDataTable(DataTableItemParam Param,string Uid)
        {
            this.uidField = Uid;
            switch (Param)
            {
                case DataTableItemParam.docLines:
                    CreateLineDataTable();
                    break;

                case DataTableItemParam.docBatches:
                    CreateBatchDataTable();
                    break;

                case DataTableItemParam.docSerials:
                    CreateSerialDataTable();
                    break;
            }
        }

        private void CreateLineDataTable()
        {
            this.Columns = new SerializedDataTableColumn[6];
            this.Columns[0] = new SerializedDataTableColumn();
            this.Columns[1] = new SerializedDataTableColumn();
            this.Columns[2] = new SerializedDataTableColumn();
            this.Columns[3] = new SerializedDataTableColumn();
            this.Columns[4] = new SerializedDataTableColumn();
            this.Columns[5] = new SerializedDataTableColumn();

            this.Columns[0].Type = 2;
            this.Columns[0].Uid = "DocEntry";
            this.Columns[0].MaxLength = 0;

            this.Columns[1].Type = 2;
            this.Columns[1].Uid = "LineNum";
            this.Columns[1].MaxLength = 0;

            this.Columns[2].Type = 1;
            this.Columns[2].Uid = "ItemCode";
            this.Columns[2].MaxLength = 50;

            this.Columns[3].Type = 5;
            this.Columns[3].Uid = "Quantity";
            this.Columns[3].MaxLength = 0;

            this.Columns[4].Type = 1;
            this.Columns[4].Uid = "MngType";
            this.Columns[4].MaxLength = 10;

            this.Columns[5].Type = 1;
            this.Columns[5].Uid = "WhsCode";
            this.Columns[5].MaxLength = 8;
        }

        private void CreateSerialDataTable()
        {
            this.Columns = new SerializedDataTableColumn[7];
            this.Columns[0] = new SerializedDataTableColumn();
            this.Columns[1] = new SerializedDataTableColumn();
            this.Columns[2] = new SerializedDataTableColumn();
            this.Columns[3] = new SerializedDataTableColumn();
            this.Columns[4] = new SerializedDataTableColumn();
            this.Columns[5] = new SerializedDataTableColumn();
            this.Columns[6] = new SerializedDataTableColumn();

            this.Columns[0].Type = 2;
            this.Columns[0].Uid = "BaseDocEntry";
            this.Columns[0].MaxLength = 0;

            this.Columns[1].Type = 2;
            this.Columns[1].Uid = "BaseLineNum";
            this.Columns[1].MaxLength = 0;

            this.Columns[2].Type = 2;
            this.Columns[2].Uid = "LineNum";
            this.Columns[2].MaxLength = 0;

            this.Columns[3].Type = 1;
            this.Columns[3].Uid = "SysNumber";
            this.Columns[3].MaxLength = 32;

            this.Columns[4].Type = 1;
            this.Columns[4].Uid = "DistNumber";
            this.Columns[4].MaxLength = 36;

            this.Columns[5].Type = 1;
            this.Columns[5].Uid = "MnfNumber";
            this.Columns[5].MaxLength = 32;

            this.Columns[6].Type = 1;
            this.Columns[6].Uid = "LotNumber";
            this.Columns[6].MaxLength = 32;
        }

        private void CreateBatchDataTable()
        {
            this.Columns = new SerializedDataTableColumn[5];
            this.Columns[0] = new SerializedDataTableColumn();
            this.Columns[1] = new SerializedDataTableColumn();
            this.Columns[2] = new SerializedDataTableColumn();
            this.Columns[3] = new SerializedDataTableColumn();
            this.Columns[4] = new SerializedDataTableColumn();

            this.Columns[0].Type = 2;
            this.Columns[0].Uid = "BasedocEntry";
            this.Columns[0].MaxLength = 0;

            this.Columns[1].Type = 2;
            this.Columns[1].Uid = "BaseLineNum";
            this.Columns[1].MaxLength = 0;

            this.Columns[2].Type = 2;
            this.Columns[2].Uid = "LineNum";
            this.Columns[2].MaxLength = 0;

            this.Columns[3].Type = 1;
            this.Columns[3].Uid = "DistNumber";
            this.Columns[3].MaxLength = 36;

            this.Columns[4].Type = 5;
            this.Columns[4].Uid = "Quantity";
            this.Columns[4].MaxLength = 0;
        }

        public static SerializedDataTable SerializeDataTable(SAPbouiCOM.DataTable dt)
        {
            var xml = dt.SerializeAsXML(SAPbouiCOM.BoDataTableXmlSelect.dxs_All);

            XmlSerializer serializer = new XmlSerializer(typeof(SerializedDataTable));

            using (System.IO.StringReader reader = new System.IO.StringReader(xml))
            {
                var result = (SerializedDataTable)serializer.Deserialize(reader);

                return result;
            }
        }

        #endregion Methods
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SerializedDataTableColumn
    {
        #region Fields

        private int maxLengthField;

        private int typeField;

        private string uidField;

        #endregion Fields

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MaxLength
        {
            get
            {
                return this.maxLengthField;
            }
            set
            {
                this.maxLengthField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "DataTableRow")]
    public class SerializedDataTableRow
    {
        #region Fields

        private SerializedDataTableRowCell[] cellsField;

        #endregion Fields

        [System.Xml.Serialization.XmlArrayItemAttribute("Cell", IsNullable = false)]
        public SerializedDataTableRowCell[] Cells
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SerializedDataTableRowCell
    {
        #region Fields

        private string columnUidField;

        private string valueField;

        #endregion Fields

        public string ColumnUid
        {
            get
            {
                return this.columnUidField;
            }
            set
            {
                this.columnUidField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
