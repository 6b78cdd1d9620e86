/*
 * Runs item-detail queries whose SQL text is looked up by key in a resource store. Each method
 * builds a fresh QueryManager from that text, binds named parameters from its arguments, runs it
 * under the caller's token and returns the recordset. No state is kept between calls.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;


namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {

        public CTRecordset GetBatchTraceabilityQualityControlTestSqlQuery(String token, String itemCode, String batch)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetBatchTraceabilityQualityControlTestSqlQuery") };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Batch", batch);
            return qm.Execute(token);
        }


        public CTRecordset UpdateBillOfMaterials(String token, String itemCode, String revCode)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("UpdateBillOfMaterials") };
            qm.AddParameter("ItemCode", itemCode);
            // The revision code is bound under the name Revision, so the stored SQL has to refer
            // to that name.
            qm.AddParameter("Revision", revCode);
            return qm.Execute(token);
        }



        public CTRecordset UpdateManufacturingOrders(String token, String itemCode, String revCode)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("UpdateManufacturingOrders") };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revCode);
            return qm.Execute(token);
        }

        public CTRecordset GetBatchTrace(string token, string itemCode, string batch)
        {
            QueryManager qm = new QueryManager();

            qm.CommandText = QueryResourceManager.GetResurce("GetBatchTrace");
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Batch", batch);

            // Unlike the other methods, this one does not call Execute: it takes the SQL with
            // parameters already applied from GetPreparedSQL and runs it on a recordset created
            // directly for the token.
            CTRecordset rs = QueryManager.CreateSAPRecordset(token);
            rs.DoQuery(qm.GetPreparedSQL());
            return rs;

        }

        public CTRecordset GetBatchDataGoodsReceipt(string token, string itemCode, int docEntry)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetBatchDataGoodsReceipt") };
            // DocEntry is the only parameter here passed as an int rather than a string.
            qm.AddParameter("DocEntry", docEntry);
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }
    }

}
