/*
 * Reads every row and column of one SQL Server user table through the caller's SAP Recordset,
 * which Dispose releases as a COM object.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;

namespace CylaLia.LabelPrinting.Core.Commands.SQL
{
    public class SQLGetAllFields: SAPParameters, IDbCommand
    {
        const string COMMAND_TEXT = "SELECT * from [@{0}]";

        public SAPbobsCOM.Recordset rs { get; set; }

        public SQLGetAllFields() { }

        public SAPbobsCOM.Recordset Execute()
        {
            // TableName gets an @ prefix inside brackets; null becomes empty and ] is doubled. For
            // example, LBL gives SELECT * from [@LBL]. DatabaseName is not used, so the table is
            // found in the connection's current database.
            string commandText = string.Format(COMMAND_TEXT, (TableName ?? string.Empty).Replace("]", "]]"));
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
