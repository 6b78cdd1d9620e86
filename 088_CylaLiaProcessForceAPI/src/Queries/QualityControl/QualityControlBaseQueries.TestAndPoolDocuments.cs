/*
 * Builds the SQL text for quality-control test and pool documents without running it. It loads the
 * named query resource and binds the item, revision, operation, document entry, serial number and
 * transaction-type parameters on a QueryManager. It then returns the prepared string.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {

        public string QualityControlTestAndPoolDocuments(string ItemCode, string RevisionCode, string OperationCode, int DocEntry, List<string> TransTypes, int SerialSysNumber = 0)
        {
            string prepareSQL;
            string query = QueryResourceManager.GetResurce("QualityControlTestAndPoolDocuments");

            var qm = new QueryManager
            {
                CommandText = query,
            };

            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("RevisionCode", RevisionCode);
            qm.AddParameter("OperationCode", OperationCode);
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("SerialSysNumber", SerialSysNumber);
            // TransTypes must not be null. When it is empty, the condition flag is 0 and a list
            // holding one empty string is sent instead, so GenerateSqlInStatment always gets at
            // least one value.
            bool useTransTypeCondition = TransTypes.Any();
            qm.AddParameter("UseTransTypeCondition", useTransTypeCondition ? 1 : 0);
            qm.AddParameter("TransTypes", QueryManager.GenerateSqlInStatment(!useTransTypeCondition ? new List<string>() { string.Empty } : TransTypes));

            prepareSQL = qm.GetPreparedSQL();

            return prepareSQL;
        }
    }
}
