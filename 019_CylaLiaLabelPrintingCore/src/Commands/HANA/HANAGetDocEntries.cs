/*
 * Lists the DocEntry values of one HANA user table, filtered by equality tests built from
 * BaseParameters. It runs on the caller's SAP Recordset, which Dispose later releases.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;

namespace CylaLia.LabelPrinting.Core.Commands.HANA
{
    public class HANAGetDocEntries : SAPParameters, IDbCommand
    {
        const string COMMAND_TEXT = "SELECT \"DocEntry\" from \"{0}\".\"@{1}\"";

        public SAPbobsCOM.Recordset rs { get; set; }

        public HANAGetDocEntries() { }

        public SAPbobsCOM.Recordset Execute()
        {
            // An @ is put before TableName, so DatabaseName MyDb and TableName LBL give SELECT
            // "DocEntry" from "MyDb"."@LBL". Embedded double quotes are doubled.
            string commandText = string.Format(COMMAND_TEXT, (DatabaseName ?? string.Empty).Replace("\"", "\"\""), (TableName ?? string.Empty).Replace("\"", "\"\""));
            // BaseParameters must not be null. An empty list leaves the query unchanged, and one
            // entry with Name Code and Value 7 appends WHERE "Code" = '7'.
            commandText = commandText.HANAWhereCondition(BaseParameters);
            rs.DoQuery(commandText);
            return rs;
        }

        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }
        public string TableName { get; set; }
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }

        #region IDisposable Members

        public void Dispose()
        {
            Memory.ReleaseComObject(rs);
        }
        #endregion
    }
}
