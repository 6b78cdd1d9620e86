using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.UI.Tools.DataTables
{
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    [Serializable]
    [GeneratedCode(tool: "xsd", version: "4.0.30319.1")]
    public class DataTableRowCell
    {
        private string columnUidField;

        private string valueField;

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
