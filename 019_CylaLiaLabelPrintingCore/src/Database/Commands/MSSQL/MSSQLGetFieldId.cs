/*
 * Looks up a FieldID in CUFD on SQL Server. It matches TableName against TableID and the first
 * BaseParameters value against AliasID, then returns the caller's Recordset holding the result.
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
    public class MSSQLGetFieldId : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        private const string COMMAND_TEXT = @"SELECT FieldID from CUFD WHERE TableID ='{0}' AND AliasID = '{1}'";

        public Recordset rs { get; set; }

        public MSSQLGetFieldId()
        { }

        /// <summary>
        /// Only the first BaseParameters entry is read. Its ' characters are doubled, so Col'A
        /// gives AliasID = 'Col''A', and a null Value gives ''. The query names no database, so
        /// CUFD resolves in the connection's database.
        /// </summary>
        public Recordset Execute()
        {
            var command = string.Format(COMMAND_TEXT, TableName, BaseParameters.FirstOrDefault().Value?.ToString().Replace("'", "''"));
            this.rs.DoQuery(command);
            return this.rs;
        }

        public string TableName { get; set; }
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }
        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }

        /// <summary>
        /// Hands rs to Memory.ReleaseComObject; finish reading the result before disposing.
        /// </summary>
        public void Dispose()
        {
            Memory.ReleaseComObject(this.rs);
        }
    }
}
