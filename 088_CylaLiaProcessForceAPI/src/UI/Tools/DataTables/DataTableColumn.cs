using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.UI.Tools.DataTables
{
    [XmlType(AnonymousType = true)]
    [DesignerCategory("code")]
    [GeneratedCode(tool: "xsd", version: "4.0.30319.1")]
    [Serializable]
    public class DataTableColumn
    {
        private string uidField;
        private int typeField;
        private int maxLengthField;

        [XmlAttribute]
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

        [XmlAttribute]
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

        [XmlAttribute]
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
}
