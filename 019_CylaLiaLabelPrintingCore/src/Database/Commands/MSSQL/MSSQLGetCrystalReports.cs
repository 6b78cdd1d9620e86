using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.Database.Commands.MSSQL
{
    /// <summary>
    /// Lists the company's Crystal layouts (SAP table RDOC): code and name.
    /// </summary>
    public class MSSQLGetCrystalReports : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        /// <summary>
        /// The text has no {0}, so DatabaseName never reaches it. RDOC resolves in the database
        /// that the Recordset's connection uses.
        /// </summary>
        private const string COMMAND_TEXT = @"SELECT DocCode, DocName FROM RDOC ORDER BY DocName";

        public Recordset rs { get; set; }

        /// <summary>
        /// rs must be set before calling. The same Recordset is handed back and read by the caller,
        /// and Dispose later releases it.
        /// </summary>
        public Recordset Execute()
        {
            this.rs.DoQuery(string.Format(COMMAND_TEXT, DatabaseName));
            return this.rs;
        }

        public string TableName { get; set; }
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }
        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }

        public void Dispose()
        {
            Memory.ReleaseComObject(this.rs);
        }
    }
}
