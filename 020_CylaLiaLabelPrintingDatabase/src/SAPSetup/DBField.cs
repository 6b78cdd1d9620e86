using System.Collections.Generic;
using SAPbobsCOM;

namespace CylaLia.LabelPrinting.Database.SAPSetup
{
    /// <summary>One user-defined field of a company table (@CT_LP_* or a SAP table) as DBInstaller adds it through the DI API.</summary>
    public class DBField
    {
        public string TableName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public BoFieldTypes Type { get; set; }
        public BoFldSubTypes SubType { get; set; }
        public int EditSize { get; set; }
        public BoYesNoEnum IsMandatory { get; set; }
        public string DefaultValue { get; set; }
        public string LinkedTable { get; set; }
        public bool PrimaryKey { get; set; }
        public IDictionary<string, string> ValidValues { get; set; }
    }
}
