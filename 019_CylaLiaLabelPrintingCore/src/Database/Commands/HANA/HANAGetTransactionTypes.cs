/*
 * Loads the metadata of one user-defined field through a SAPbobsCOM UserFieldsMD object, with no
 * SQL query. The field is picked by TableName and fieldid. The caller supplies the fields object
 * and gets that same object back, or null when no such field exists.
 */
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Tools;
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.Database.Commands.HANA
{
    public class HANAGetTransactionTypes : SAPFieldParameters, IParameterList, ISAPUserFieldsMD, IDisposable
    {
        public HANAGetTransactionTypes()
        { }
        /// <summary>
        /// GetByKey fills fields only when the TableName and fieldid pair exists. Callers must
        /// check for null before reading properties, and fields must be assigned first.
        /// </summary>
        public UserFieldsMD Execute()
        {
            if (this.fields.GetByKey(TableName, fieldid)){
                return this.fields;
            }
            return null;
        }

        /// <summary>
        /// Hands fields to Memory.ReleaseComObject, so a returned object is no longer usable
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            Memory.ReleaseComObject(this.fields);
        }

        public IList<BaseParameters> BaseParameters { get; set; }
        public IList<InParameters> InParameters { get; set; }
        public IList<BetweenParameters> BetweenParameters { get; set; }
        public string TableName { get; set; }
        public UserFieldsMD fields { get; set; }
        public int fieldid { get; set; }
        public string DatabaseName { get; set; }
        public int RecordCount { get; set; }
    }
}
