/*
 * Runs named SQL statements, read from the query resource manager, against the database session
 * identified by the caller's token, to update MRP recommendations and to look up item prices and
 * units of measure. Each method builds a QueryManager with that command text, binds named
 * parameters, and executes with the token. Update methods dispose the result at once, while
 * lookups either read one value or hand the open recordset back.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        [Log]
        public void UpdateRecommendationStatus(string token, int recommendationId)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("UpdateRecommendationStatus") };
            queryManager.AddParameter("RecommendationId", recommendationId);
            // The update returns no rows, so the recordset is only opened to be released by the
            // using block.
            using (queryManager.Execute(token))
            { }
        }

        [Log]
        public void UpdateRecommendationQuantity(string token, int recommendationId, double quantityCreated)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("UpdateRecommendationQuantity") };
            queryManager.AddParameter("RecommendationId", recommendationId);
            queryManager.AddParameter("QuantityCreated", quantityCreated);
            using (queryManager.Execute(token)) { }
        }

        [Log]
        public double GetUoMPrice(string token, string itemCode, string uomCode)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetUoMPrice") };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("UomCode", uomCode);
            using (var recordSet = queryManager.Execute(token))
            {
                // When no row matches, a missing price and a stored price of 0 both come back as
                // 0.
                return recordSet.RecordCount == 0 ? 0 : recordSet.Fields.Item("Price").Value;
            }
        }

        [Log]
        public CTRecordset GetPriceBasedOnBusinessPartnerPriceList(string token, string businessPartnerCode, string itemCode)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetPriceBasedOnBusinessPartnerPriceList") };
            queryManager.AddParameter("BusinessPartnerCode", businessPartnerCode);
            queryManager.AddParameter("ItemCode", itemCode);
            // The recordset is returned undisposed, so the caller owns it and must dispose it.
            return queryManager.Execute(token);
        }

        [Log]
        public CTRecordset GetItemsUnitOfMeasureData(string token)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetItemsUnitOfMeasureData") };
            // No parameters are bound, so the result depends only on the stored query text.
            return queryManager.Execute(token);
        }
    }
}
