/*
 * Runs costing queries whose SQL text is looked up by key through QueryResourceManager. Each
 * method builds its own QueryManager, binds its arguments as named parameters and executes it with
 * the caller's token. Four methods return the resulting CTRecordset. The roll-up method runs on a
 * connection the caller supplies and returns nothing.
 */
using System;
using System.Data.Common;
using CylaLia.ProcessForce.API.Resources.Costing;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public void GetRollUpItemsMatchingGroupAndProperties(string token, string fromItem, string toItem, int group, string properties, string tablename, DbConnection conn)
        {
            QueryManager qmMain = new QueryManager()
            {
                CommandText = String.Format(QueryResourceManager.GetResurce("GetRollUpItemsMatchingGroupAndProperties"), properties, tablename)
            };
            qmMain.AddParameter("FromItem", fromItem);
            qmMain.AddParameter("ToItem", toItem);
            qmMain.AddParameter("Group", group);
            // Binds the query to the caller's connection, which this method neither opens nor
            // disposes.
            qmMain.SetConnection(conn);
            // The result of Execute is discarded, so callers get no rows back from this method.
            qmMain.Execute(token);
        }

        public CTRecordset GetReceiptPriceExForHeader(string Token, string ItemCode, string WhsCode, string RevCode, string Routing)
        {
            QueryManager qmMain = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetReceiptPriceExForHeader")
            };
            qmMain.AddParameter("ItemCode", ItemCode);
            qmMain.AddParameter("WhsCode", WhsCode);
            qmMain.AddParameter("RevCode", RevCode);
            // Differs from GetReceiptPriceEx only in binding Routing and in using its own query
            // resource.
            qmMain.AddParameter("Routing", Routing);
            return qmMain.Execute(Token);
        }

        public CTRecordset GetReceiptPriceEx(string Token, string ItemCode, string WhsCode, string RevCode)
        {
            QueryManager qmMain = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetReceiptPriceEx")
            };
            qmMain.AddParameter("ItemCode", ItemCode);
            qmMain.AddParameter("WhsCode", WhsCode);
            qmMain.AddParameter("RevCode", RevCode);
            return qmMain.Execute(Token);
        }

        public CTRecordset GetBillOfMaterialsResources(string token, string itemCode, string revCode)
        {
            QueryManager qmMain = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBillOfMaterialsResources")
            };
            qmMain.AddParameter("ItemCode", itemCode);
            // The revision code is bound under the name Revision, which must match the placeholder
            // in the query text.
            qmMain.AddParameter("Revision", revCode);
            return qmMain.Execute(token);
        }

        public CTRecordset GetBillOfMaterialsResourceDetails(string token, string code, string rtgCode)
        {
            QueryManager qmMain = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBillOfMaterialsResourceDetails")
            };
            qmMain.AddParameter("Code", code);
            // rtgCode is bound under the name RoutingCode, which likewise must match the query
            // text.
            qmMain.AddParameter("RoutingCode", rtgCode);
            return qmMain.Execute(token);
        }
    }
}
