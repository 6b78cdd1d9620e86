/*
 * Runs stored quality-control queries that match complaints to serial or batch numbers and check
 * whether a test protocol exists. Every method creates its own QueryManager and loads command text
 * from the resource manager under a key equal to the method's name. It then binds named
 * parameters, executes with the caller's token and returns the CTRecordset as is. No state is
 * shared between calls, so they can run in any order.
 */
namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        public CylaLia.Core.DI.Database.CTRecordset GetComplaintMatchingSerialNo(string token, string itemCode, int documentId, int documentType)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
            // The key picks which stored command text runs, and the parameters below are bound to
            // it by name, so renaming a key or a parameter name on only one side breaks the match.
            queryManager.CommandText = Resources.QualityControl.QueryResourceManager.GetResurce("GetComplaintMatchingSerialNo");
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("DocumentId", documentId);
            queryManager.AddParameter("DocumentType", documentType);
            return queryManager.Execute(token);
        }


        /// <summary>
        /// Unlike the serial and general batch lookups, this one takes no document type and binds
        /// its number under the name DocEntry rather than DocumentId.
        /// </summary>
        public CylaLia.Core.DI.Database.CTRecordset GetComplaintMatchingBatchNoForManufacturingOrder(string token, string itemCode, int documentNo)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.CommandText = Resources.QualityControl.QueryResourceManager.GetResurce("GetComplaintMatchingBatchNoForManufacturingOrder");

            queryManager.AddParameter("DocEntry", documentNo);
            queryManager.AddParameter("ItemCode", itemCode);

            return queryManager.Execute(token);
        }

        public CylaLia.Core.DI.Database.CTRecordset GetComplaintMatchingBatchNo(string token, string itemCode, int documentId, int documentType)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.CommandText = Resources.QualityControl.QueryResourceManager.GetResurce("GetComplaintMatchingBatchNo");

            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("DocumentId", documentId);
            queryManager.AddParameter("DocumentType", documentType);

            return queryManager.Execute(token);
        }

        /// <summary>
        /// This check and the stock transfer check bind the same ItemCode and CardCode pair and
        /// differ only in the resource key, so what each returns depends entirely on its stored
        /// text.
        /// </summary>
        public CylaLia.Core.DI.Database.CTRecordset TestProtocolExistsGoodReceipt(string token, string itemCode, string cardCode)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.CommandText = Resources.QualityControl.QueryResourceManager.GetResurce("TestProtocolExistsGoodReceipt");
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("CardCode", cardCode);
            return queryManager.Execute(token);
        }

        public CylaLia.Core.DI.Database.CTRecordset TestProtocolExistsStockTransfer(string token, string itemCode, string cardCode)
        {
            CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.CommandText = Resources.QualityControl.QueryResourceManager.GetResurce("TestProtocolExistsStockTransfer");
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("CardCode", cardCode);
            return queryManager.Execute(token);
        }
    }
}
