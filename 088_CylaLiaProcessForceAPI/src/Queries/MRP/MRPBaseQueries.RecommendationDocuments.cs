/*
 * Runs five database queries for MRP order recommendations, manufacturing orders and blanket
 * agreements, each one a method of the partial MRPBaseQueries class. Each method builds its own
 * QueryManager, takes the command text from a resource entry named after the method, binds its
 * arguments as named parameters and executes with the caller's token. The resulting CTRecordset is
 * returned unchanged. No state is shared between calls, so they can run in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;
using System;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        /// <summary>
        /// Binds the item code range and objAbs as given; which rows fall inside the range is
        /// decided by the stored query text, not here.
        /// </summary>
        public CTRecordset GetOrderRecommendationDocumentIds(string token,
                                string fromItemCode, string toItemCode, int objAbs)
        {
            CTRecordset recordSet;
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetOrderRecommendationDocumentIds")
            };
            queryManager.AddParameter("FromItemCode", fromItemCode);
            queryManager.AddParameter("ToItemCode", toItemCode);
            queryManager.AddParameter("ObjAbs", objAbs);
            // No try block surrounds this call, so any exception from Execute reaches the caller
            // directly.
            recordSet = queryManager.Execute(token);
            return recordSet;
        }

        /// <summary>
        /// Takes the same three parameters as GetOrderRecommendationDocumentIds and adds Date,
        /// which is the only difference in what is sent.
        /// </summary>
        public CTRecordset GetDuplicateOrderRecommendationDocumentIds(string token, string fromItemCode, string toItemCode, int objAbs, DateTime date)
        {
            CTRecordset recordSet;
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDuplicateOrderRecommendationDocumentIds")
            };
            queryManager.AddParameter("FromItemCode", fromItemCode);
            queryManager.AddParameter("ToItemCode", toItemCode);
            queryManager.AddParameter("ObjAbs", objAbs);
            queryManager.AddParameter("Date", date);
            recordSet = queryManager.Execute(token);
            return recordSet;
        }

        /// <summary>
        /// Sends only the sales order id; the id is not checked here and goes straight to the
        /// query.
        /// </summary>
        public CTRecordset GetListOfAssignedManufacturingOrdersForSalesOrder(string token, int salesOrderId)
        {
            CTRecordset recordSet;
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetListOfAssignedManufacturingOrdersForSalesOrder")
            };
            queryManager.AddParameter("SalesOrderId", salesOrderId);
            recordSet = queryManager.Execute(token);
            return recordSet;
        }

        /// <summary>
        /// All four filters are bound exactly as passed, with quantity kept as a double and no null
        /// check on bpCode or itemCode.
        /// </summary>
        public CTRecordset GetBlanketAgreements(string token, string bpCode,
                                        DateTime date, string itemCode, double quantity)
        {
            CTRecordset recordSet;
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetBlanketAgreements")
            };
            queryManager.AddParameter("BpCode", bpCode);
            queryManager.AddParameter("Date", date);
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("Quantity", quantity);
            recordSet = queryManager.Execute(token);
            return recordSet;
        }

        public CTRecordset GetManufacturingOrderDocEntry(string token, int docNo, string itemCode, DateTime dueDate, double quantity)
        {
            CTRecordset recordSet;
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderDocEntry")
            };
            // The argument quantity is bound under the name PlannedQuantity and dueDate under
            // Date, so the bound names differ from the C# argument names.
            queryManager.AddParameter("DocNo", docNo);
            queryManager.AddParameter("PlannedQuantity", quantity);
            queryManager.AddParameter("Date", dueDate);
            queryManager.AddParameter("ItemCode", itemCode);
            recordSet = queryManager.Execute(token);
            return recordSet;
        }
    }
}
