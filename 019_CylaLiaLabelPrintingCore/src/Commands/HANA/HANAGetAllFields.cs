/*
 * Reads every row and column of one HANA table through the caller's SAP Recordset. Execute builds
 * a schema-qualified SELECT from DatabaseName and TableName, and Dispose releases the COM
 * recordset.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;

namespace CylaLia.LabelPrinting.Core.Commands.HANA
{
    public class HANAGetAllFields : SAPParameters, IDbCommand
    {
        const string COMMAND_TEXT = "SELECT * from \"{0}\".\"{1}\"";

        public SAPbobsCOM.Recordset rs { get; set; }

        public HANAGetAllFields() { }

        public SAPbobsCOM.Recordset Execute()
        {
            // A null name becomes empty, and any embedded double quote is doubled. DatabaseName
            // MyDb and TableName Items give SELECT * from "MyDb"."Items", with no @ prefix, unlike
            // the SQL variant.
            string commandText = string.Format(COMMAND_TEXT, (DatabaseName ?? string.Empty).Replace("\"", "\"\""), (TableName ?? string.Empty).Replace("\"", "\"\""));
            rs.DoQuery(commandText);
            return rs;
        }
        public string TableName { get; set; }
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }
        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }

        #region IDisposable Members

        public void Dispose()
        {
            Memory.ReleaseComObject(rs);
        }
        #endregion
    }
}
