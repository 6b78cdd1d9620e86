/*
 * Each method fetches SQL text by key through QueryResourceManager.GetResurce, wraps it in a new
 * QueryManager, binds named parameters, runs it with the caller's token and returns the
 * CTRecordset as is. No state is kept between calls, so the methods can be called in any order.
 * They cover test document series and number, header user data sources for tests and test pools,
 * and complaints linked to a batch or to a manufacturing order.
 */
using CylaLia.ProcessForce.API.Resources.QualityControl;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        public CylaLia.Core.DI.Database.CTRecordset GetQualityControlTestDocumentSeriesAndNumber(string token, int docId, string objectCode, string tableName, bool isQueryForManufacturingOrder)
        {
            CylaLia.Core.DI.Database.CTRecordset result;
            // The flag picks one of two resource queries; for a manufacturing order only DocId is
            // bound, so objectCode is not used on that path.
            if (!isQueryForManufacturingOrder)
            {
                // tableName is put into the SQL text by string.Format, not bound as a parameter,
                // so the resource text needs a {0} placeholder where the table name goes.
                CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager
                {
                    CommandText = string.Format(QueryResourceManager.GetResurce("GetQualityControlTestDocumentSeriesAndNumber"), tableName)
                };

                queryManager.AddParameter("DocId", docId);
                queryManager.AddParameter("ObjectCode", objectCode);

                result = queryManager.Execute(token);
            }
            else
            {
                // Same string.Format insertion of tableName as the other branch, but with the
                // manufacturing order variant of the query.
                CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager
                {
                    CommandText = string.Format(QueryResourceManager.GetResurce("GetQualityControlTestMorDocumentSeriesAndNumber"), tableName)
                };

                queryManager.AddParameter("DocId", docId);

                result = queryManager.Execute(token);
            }

            return result;
        }

        public CylaLia.Core.DI.Database.CTRecordset GetQualityControlTestHeaderUserDataSources(string token, int docId)
        {
            // Test and test pool headers use separate resource keys but the same single DocId
            // parameter.
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetQualityControlTestHeaderUserDataSources")
            };

            queryManager.AddParameter("DocId", docId);

            var result = queryManager.Execute(token);

            return result;
        }

        public CylaLia.Core.DI.Database.CTRecordset GetQualityControlTestPoolHeaderUserDataSources(string token, int docId)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetQualityControlTestPoolHeaderUserDataSources")
            };

            queryManager.AddParameter("DocId", docId);

            var result = queryManager.Execute(token);

            return result;
        }

        public CylaLia.Core.DI.Database.CTRecordset GetBatchRelatedComplaints(string token, string itemCode, string batchNo)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetBatchRelatedComplaints")
            };

            // Item code and batch number are both bound as parameters rather than formatted into
            // the text.
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("BatchNo", batchNo);

            var result = queryManager.Execute(token);

            return result;
        }

        public CylaLia.Core.DI.Database.CTRecordset GetComplaintMatchingSerialNoForManufacturingOrder(string token, string itemCode, int documentId)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetComplaintMatchingSerialNoForManufacturingOrder")
            };

            queryManager.AddParameter("ItemCode", itemCode);
            // documentId is bound under the name DocEntry, unlike the DocId name used by the other
            // methods, so the resource query must refer to DocEntry.
            queryManager.AddParameter("DocEntry", documentId);
            var result = queryManager.Execute(token);

            return result;
        }
    }
}
