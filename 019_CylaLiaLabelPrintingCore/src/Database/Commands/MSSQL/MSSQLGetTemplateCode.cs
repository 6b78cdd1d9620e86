/*
 * Finds the DocEntry of the row whose U_Name equals the first BaseParameters value, in the SQL
 * Server table "@" + TableName. It returns the caller's Recordset holding the result.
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
    public class MSSQLGetTemplateCode : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        private const string COMMAND_TEXT = @"SELECT DocEntry FROM ""@{0}"" WHERE U_Name = '{1}'";

        public Recordset rs { get; set; }

        public MSSQLGetTemplateCode()
        { }

        /// <summary>
        /// Only the first BaseParameters entry is read. Its ' characters are doubled, so a null
        /// Value matches U_Name = ''. rs must be assigned first.
        /// </summary>
        public Recordset Execute()
        {
            var command = string.Format(COMMAND_TEXT, this.TableName, BaseParameters.FirstOrDefault().Value?.ToString().Replace("'", "''"));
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
