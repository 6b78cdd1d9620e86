/*
 * Finds the DocEntry of the row whose U_Name equals the first BaseParameters value. It searches
 * the table "@" + TableName in the HANA schema named by DatabaseName and returns the caller's
 * Recordset holding the result.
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
    public class HANAGetTemplateCode : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        private const string COMMAND_TEXT = @"SELECT ""DocEntry"" FROM ""{0}"".""@{1}"" WHERE ""U_Name"" = '{2}'";

        public Recordset rs { get; set; }

        public HANAGetTemplateCode()
        { }

        /// <summary>
        /// Only the first BaseParameters entry is read. Its ' characters are doubled, so a null
        /// Value matches U_Name = ''.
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
