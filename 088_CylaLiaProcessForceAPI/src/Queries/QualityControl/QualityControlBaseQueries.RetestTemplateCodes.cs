/*
 * Runs named, stored database queries and returns their rows as a CTRecordset. Each method creates
 * a fresh QueryManager, loads the query text by key from QueryResourceManager, binds its arguments
 * as named parameters and executes with the caller's token. No state is shared between calls, so
 * the methods can be called in any order.
 */
using System;

using CylaLia.ProcessForce.API.Resources.QualityControl;
using PostSharp.Patterns.Diagnostics;


using CylaLia.Core.DI.Database;


namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        /// <summary>
        /// Binds date, item code and revision by name; the token is used only for execution and is
        /// never bound as a parameter.
        /// </summary>
        public CTRecordset GetTestProtocolTemplatesCodesItemCodeForRetestForMOR(string Token, DateTime date, string itemcode, string revision)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce("GetTestProtocolTemplatesCodesItemCodeForRetestForMOR");


            queryManager.AddParameter("date", date);
            queryManager.AddParameter("ItemCode", itemcode);
            queryManager.AddParameter("Revision", revision);
            return queryManager.Execute(Token);
        }

        /// <summary>
        /// Same as the method above, with an extra Operation parameter and a separate resource key.
        /// </summary>
        public CTRecordset GetTestProtocolTemplatesCodesItemCodeForRetestForMOROperation(string Token, DateTime date, string itemcode, string revision, string operation)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce("GetTestProtocolTemplatesCodesItemCodeForRetestForMOROperation");


            queryManager.AddParameter("date", date);
            queryManager.AddParameter("ItemCode", itemcode);
            queryManager.AddParameter("Revision", revision);
            queryManager.AddParameter("Operation", operation);
            return queryManager.Execute(Token);
        }

        /// <summary>
        /// Adds no parameters, so the loaded query text runs exactly as stored.
        /// </summary>
        public CTRecordset RepairComplaintsU_DocNoField(string token)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce("RepairComplaintsU_DocNoField");

            return queryManager.Execute(token);
        }
        public CTRecordset GetOperationStatus(string Token, int DocEntry)
        {
            QueryManager queryManager = new QueryManager();

            // The resource key differs from the method name, so searching the resources for the
            // method's name will not find this query.
            queryManager.CommandText = QueryResourceManager.GetResurce("GetOperationQCStatusStatus");


            queryManager.AddParameter("DocEntry", DocEntry);

            return queryManager.Execute(Token);
        }
        /// <summary>
        /// DocEntry is bound as an int.
        /// </summary>
        public CTRecordset GetQCMissingBatchSerialNumberDataFromGoodsReceipt(string Token, int DocEntry)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce("GetQCMissingBatchSerialNumberDataFromGoodsReceipt");


            queryManager.AddParameter("DocEntry", DocEntry);
            return queryManager.Execute(Token);
        }
    }
}
