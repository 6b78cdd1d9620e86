/*
 * Reads the ItmsGrpCod and ItmsGrpNam of every row in OITB on SQL Server. It runs the fixed query
 * on the caller's Recordset and returns that same object.
 */
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Database.Commands.MSSQL
{
    public class MSSQLGetItemGroups : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        private const string COMMAND_TEXT = @"SELECT ItmsGrpCod, ItmsGrpNam from OITB";

        public MSSQLGetItemGroups()
        { }

        /// <summary>
        /// The query names no database, so OITB resolves in whichever database the Recordset's
        /// connection uses. rs must be assigned first.
        /// </summary>
        public Recordset Execute()
        {
            this.rs.DoQuery(COMMAND_TEXT);
            return this.rs;
        }

        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }
        public string TableName { get; set; }
        public Recordset rs { get; set; }
        public int RecordCount { get; set; }
        public string DatabaseName { get; set; }

        /// <summary>
        /// Hands rs to Memory.ReleaseComObject; finish reading the returned rows before disposing.
        /// </summary>
        public void Dispose()
        {
            Memory.ReleaseComObject(this.rs);
        }
    }
}
