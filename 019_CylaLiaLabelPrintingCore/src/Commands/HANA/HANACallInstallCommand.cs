/*
 * Calls the CT_InstallProcedure procedure on HANA through an SAP DI API Recordset, using TableName
 * as the argument text. The caller sets rs before Execute and reads results from the same
 * recordset, which Dispose then releases as a COM object.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;

namespace CylaLia.LabelPrinting.Core.Commands.HANA
{
    public class HANACallInstallCommand : SAPParameters, IDbCommand
    {
        const string COMMAND_TEXT = "CALL \"CT_InstallProcedure\"({0})";

        public SAPbobsCOM.Recordset rs { get; set; }

        public HANACallInstallCommand() { }

        public SAPbobsCOM.Recordset Execute()
        {
            // TableName goes between the parentheses as it is, so it must already be valid
            // argument text. For example, TableName 'X', with its quotes, gives CALL
            // "CT_InstallProcedure"('X').
            string commandText = string.Format(COMMAND_TEXT, TableName);
            rs.DoQuery(commandText);
            return rs;
        }

        public string TableName { get; set; }
        /// <summary>
        /// Execute does not read DatabaseName, RecordCount or the parameter lists.
        /// </summary>
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }
        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }

        #region IDisposable Members

        public void Dispose()
        {
            Marshal.ReleaseComObject(rs);
        }
        #endregion
    }
}
