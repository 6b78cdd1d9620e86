/*
 * Looks up a FieldID in CUFD, in the HANA schema named by DatabaseName. It matches TableName
 * against TableID and the first BaseParameters value against AliasID. The query runs on the
 * caller's Recordset, which is then returned.
 */
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Database.Commands.HANA
{
    public class HANAGetFieldId : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        private const string COMMAND_TEXT = @"SELECT ""FieldID"" from ""{0}"".""CUFD"" WHERE ""TableID"" = '{1}' AND ""AliasID"" = '{2}'";

        public Recordset rs { get; set; }

        public HANAGetFieldId()
        { }

        /// <summary>
        /// Only the first BaseParameters entry is read. Its ' characters are doubled, so Col'A
        /// gives AliasID = 'Col''A', and a null Value gives ''.
        /// </summary>
        public Recordset Execute()
        {
            var command = string.Format(COMMAND_TEXT, DatabaseName, TableName, BaseParameters.FirstOrDefault().Value?.ToString().Replace("'", "''"));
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
