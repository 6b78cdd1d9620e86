/*
 * Runs named SQL statements, fetched as text from QueryResourceManager, through QueryManager under
 * the caller's token. The series lookup reads its recordset into a Code-to-Name dictionary and
 * disposes it. The other methods bind parameters and return the executed CTRecordset as is, so
 * disposing it falls to the caller.
 */
using System.Collections.Generic;
using System.Dynamic;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public Dictionary<string, string> GetProductionOrderRelatedSeries(string token)
        {

            // A capacity of 1 is only the starting size, and the dictionary grows as rows are
            // added.
            Dictionary<string, string> retValue = new Dictionary<string, string>(1);
            var recordSet = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetProductionOrderRelatedSeries") }.Execute(token);
            using (recordSet)
            {
                // The row count is read once and sets the number of loop passes, with one MoveNext
                // per row.
                int recordsCount = recordSet.RecordCount;
                if (recordsCount == 0)
                {
                    return retValue;
                }
                for (int i = 0; i < recordsCount; i++)
                {
                    // Dictionary.Add throws on a repeated key, so two rows with the same Code make
                    // the whole call fail.
                    retValue.Add(recordSet.Fields.Item("Code").Value.ToString(), recordSet.Fields.Item("Name").Value);
                    recordSet.MoveNext();
                }
                return retValue;
            }
        }

        #region [ GetMatchingQualityControlTestIds ]
        public CTRecordset GetMatchingQualityControlTestIds(string token, int docId)
        {
            var selectQueryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetMatchingQualityControlTestIds")
            };
            // The names passed to AddParameter must match the placeholders in the resource's SQL
            // text.
            selectQueryManager.AddParameter("DocId", docId);
            return selectQueryManager.Execute(token);
        }

        public CTRecordset GetMatchingQualityControlTestIdsForOperation(string token, int docId, string operationCode)
        {
            var selectQueryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetMatchingQualityControlTestIdsForOperation")
            };
            selectQueryManager.AddParameter("DocId", docId);
            selectQueryManager.AddParameter("OprCode", operationCode);
            return selectQueryManager.Execute(token);
        }

        /// <summary>
        /// All four values are bound, so the query filters on document, item, revision and
        /// operation together.
        /// </summary>
        public CTRecordset GetMatchingQualityControlTestIdsForItemCodeAndRevisionAndOperation(string token, int docId, string itemCode, string revisionCode, string operationCode)
        {
            var selectQueryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetMatchingQualityControlTestIdsForItemCodeAndRevisionAndOperation")
            };
            selectQueryManager.AddParameter("DocId", docId);
            selectQueryManager.AddParameter("ItemCode", itemCode);
            selectQueryManager.AddParameter("RevisionCode", revisionCode);
            selectQueryManager.AddParameter("OprCode", operationCode);
            return selectQueryManager.Execute(token);
        }
        #endregion
        /// <summary>
        /// This query takes no parameters, and the recordset is returned without being disposed.
        /// </summary>
        public CTRecordset GetManufacturingOrderSeries(string token)
        {
            var recordset = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderSeries") }.Execute(token);
            return recordset;
        }


    }
}
