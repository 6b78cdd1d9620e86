/*
 * Selects every column from the HANA object named by TableName and passes a fixed value for its
 * $$mask$$ placeholder parameter. It runs the query on the caller's Recordset and returns that
 * same object.
 */
using CylaLia.LabelPrinting.Core.Commands;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CylaLia.LabelPrinting.Core.Database.Commands.HANA
{
    public class HANATemplatesCommand : SAPParameters, IParameterList, IDbCommand, IDisposable
    {
        /// <summary>
        /// {0} is not quoted here, so TableName must already carry any schema prefix and double
        /// quotes the object's name needs.
        /// </summary>
        private const string COMMAND_TEXT = @"SELECT * FROM {0} WITH PARAMETERS ('placeholder' = ('$$mask$$', 'o'))";

        public Recordset rs { get; set; }
        public HANATemplatesCommand()
        { }

        /// <summary>
        /// DatabaseName plays no part in the text; rs must be assigned before this call.
        /// </summary>
        public Recordset Execute()
        {
            var command = string.Format(COMMAND_TEXT, TableName);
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
        /// Marshal.ReleaseComObject lowers the COM wrapper's reference count, so the returned
        /// Recordset must not be read afterwards.
        /// </summary>
        public void Dispose()
        {
            Marshal.ReleaseComObject(this.rs);
        }
    }
}
