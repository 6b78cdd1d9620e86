/*
 * Reads each OHEM row's empID and a Name column joined from first and last name, taken from the
 * HANA schema named by DatabaseName. The query runs on the caller's Recordset, which is then
 * returned.
 */
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.Database.Commands.HANA
{
    public class HANAGetEmployees : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        /// <summary>
        /// HANA's CONCAT takes two arguments, so it is nested: "Ana", then a space, then "Lee"
        /// gives Ana Lee.
        /// </summary>
        private const string COMMAND_TEXT = @"SELECT ""empID"", CONCAT(CONCAT(""firstName"", ' '),""lastName"") as  Name FROM ""{0}"".OHEM";

        public HANAGetEmployees()
        { }

        /// <summary>
        /// rs must be assigned before this call; the same Recordset comes back holding the rows.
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
        public int RecordCount { get; set; }
        public string DatabaseName { get; set; }

        /// <summary>
        /// Hands rs to Memory.ReleaseComObject; finish reading the rows before disposing.
        /// </summary>
        public void Dispose()
        {
            Memory.ReleaseComObject(this.rs);
        }
    }
}
