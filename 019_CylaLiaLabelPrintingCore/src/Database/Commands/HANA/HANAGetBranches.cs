/*
 * Reads the BPLId and BPLName of every row in OBPL, taken from the HANA schema named by
 * DatabaseName. The query runs on the caller's Recordset and that same object is returned.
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
    public class HANAGetBranches : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        private const string COMMAND_TEXT = @"SELECT ""BPLId"", ""BPLName"" from ""{0}"".OBPL";

        public HANAGetBranches()
        { }

        /// <summary>
        /// rs must be assigned before this call. DatabaseName sits inside double quotes, so HANA
        /// matches the schema name with its exact case.
        /// </summary>
        public Recordset Execute()
        {
            this.rs.DoQuery(string.Format(COMMAND_TEXT, DatabaseName));
            return this.rs;
        }

        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }
        public string TableName { get; set; }
        public Recordset rs { get; set; }
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }

        /// <summary>
        /// Hands rs to Memory.ReleaseComObject; finish reading the returned rows before disposing.
        /// </summary>
        public void Dispose()
        {
            Memory.ReleaseComObject(this.rs);
        }
    }
}
