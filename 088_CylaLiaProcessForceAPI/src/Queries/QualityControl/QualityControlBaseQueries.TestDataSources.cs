/*
 * Runs named SQL queries for quality control tests, complaint headers and test serial numbers.
 * Each method looks up the query text by resource key, puts it in a new QueryManager, binds its
 * parameters and executes with the caller's token. Recordset results are returned still open for
 * the caller to dispose, while the two count methods dispose theirs after reading UsedCount.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        
        public CTRecordset GetComplaintHeaderUserDataSources(string token, int docEntry)
        {
            {
                string query =
                    QueryResourceManager.GetResurce("GetComplaintHeaderUserDataSources");
                var qm = new QueryManager()
                {
                    CommandText = query

                };
                // The document entry is bound under the name DocId, so the resource query must use
                // that name.
                qm.AddParameter("DocId", docEntry);
                return qm.Execute(token);
            }
        }

        public int GetQualityControlTestUsedCount(string token, int docEntry)
        {
            {
                string query =
                    QueryResourceManager.GetResurce("GetQualityControlTestUsedCount");
                var qm = new QueryManager()
                {
                    CommandText = query

                };
                qm.AddParameter("DocEntry", docEntry);
                // The using block disposes the recordset once the count has been read.
                using (var ctr = qm.Execute(token))
                {
                    // An empty result gives 0; otherwise the UsedCount field of the result is
                    // returned.
                    return ctr.RecordCount == 0 ? 0 : ctr.Fields.Item("UsedCount").Value;
                }
            }
        }

        public int GetQualityControlTestPoolUsedCount(string token, int qcPoolNo)
        {
            {
                string query =
                    QueryResourceManager.GetResurce("GetQualityControlTestPoolUsedCount");
                var qm = new QueryManager()
                {
                    CommandText = query

                };
                qm.AddParameter("QcPoolNo", qcPoolNo);
                using (var ctr = qm.Execute(token))
                {
                    return ctr.RecordCount == 0 ? 0 : ctr.Fields.Item("UsedCount").Value;
                }
            }
        }

        public CTRecordset GetQualityControlTestSerialUserDataSources(string token, string itemCode, List<int> systemNumbers = null)
        {

            {
                // A null list selects the plain query; any non-null list, even an empty one,
                // selects the serial-numbers query.
                var isSimple = systemNumbers == null;
                var qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce(isSimple
                    ? "GetQualityControlTestSerialUserDataSources"
                    : "GetQualityControlTestSerialNumbersData");
                qm.AddParameter("ItemCode", itemCode);
                // An empty list is swapped for a list holding only -1, so the generated IN list
                // always has at least one value.
                if (!isSimple)
                    qm.AddParameter("SystemNumbers",
                        QueryManager.GenerateSqlInStatment(systemNumbers.Count>0?systemNumbers:new List<int>{-1}));
                return qm.Execute(token);
            }
        }

        public CTRecordset GetQualityControlTestChildUserDataSources(string token)
        {
            {
                string query =
                    QueryResourceManager.GetResurce("GetQualityControlTestChildUserDataSources");
                var qm = new QueryManager()
                {
                    CommandText = query

                };
                // This query takes no parameters.
                return qm.Execute(token);
            }
        }
    }
}
