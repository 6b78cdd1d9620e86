/*
 * Reads U_Name from the row whose DocEntry equals the first BaseParameters value. It searches the
 * table "@" + TableName in the HANA schema named by DatabaseName and returns the caller's
 * Recordset.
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
    public class HANAGetTemplateName : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        /// <summary>
        /// DocEntry is compared with a quoted literal, so a value of 7 becomes '7'. TableName comes
        /// without the @, which the text adds inside quotes.
        /// </summary>
        private const string COMMAND_TEXT = @"SELECT ""U_Name"" FROM ""{0}"".""@{1}"" WHERE ""DocEntry"" = '{2}'";

        public Recordset rs { get; set; }
        public HANAGetTemplateName()
        { }

        /// <summary>
        /// Only the first BaseParameters entry is read, and any ' in it is doubled; rs must already
        /// be assigned.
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
