/*
 * Lists the DocEntry values of one SQL Server user table, filtered by equality tests built from
 * BaseParameters. It uses the caller's SAP Recordset, which Dispose releases.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;

namespace CylaLia.LabelPrinting.Core.Commands.SQL
{
    public class SQLGetDocEntries : SAPParameters, IDbCommand
    {
        const string COMMAND_TEXT = "SELECT DocEntry from [@{0}]";

        public SAPbobsCOM.Recordset rs { get; set; }

        public SQLGetDocEntries() { }

        public SAPbobsCOM.Recordset Execute()
        {
            // TableName LBL gives SELECT DocEntry from [@LBL]; null becomes empty, and any ] in
            // the name is doubled.
            string commandText = string.Format(COMMAND_TEXT, (TableName ?? string.Empty).Replace("]", "]]"));
            // BaseParameters must not be null, and an empty list adds nothing. An entry with Name
            // DocEntry, ParameterType int and Value 5 appends WHERE [DocEntry] = 5.
            commandText = commandText.SQLWhereCondition(BaseParameters);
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
