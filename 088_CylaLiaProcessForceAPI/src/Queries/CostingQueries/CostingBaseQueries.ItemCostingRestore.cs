/*
 * Each method loads a command text from QueryResourceManager by a fixed key into a new
 * QueryManager, executes it with the caller's token, and returns the resulting CTRecordset. No
 * state is kept between calls, since every call builds its own QueryManager.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;


namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {

        public CTRecordset GetItemCostingRestoreData(string token)
        {

            QueryManager query = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemCostingRestoreData")
            };

            // The token is passed unchanged to Execute; no other parameters are set here.
            return query.Execute(token);
        }

        public CTRecordset GetItemCostingPrecisionRestoreData(string token)
        {
            QueryManager query = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetItemCostingPrecisionRestoreData")
            };

            return query.Execute(token);
        }

        public CTRecordset GetStandardRawMaterialsForRefreshingPrices(string token)
        {
            QueryManager query = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetStandardRawMaterialsForRefreshingPrices")
            };


            return query.Execute(token);
        }

        public CTRecordset GetBillOfMaterialsCosts(string token, string itemCode, string revCode)
        {
            QueryManager query = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBillOfMaterialsCosts")
            };

            // These parameter names are what the GetBillOfMaterialsCosts command text receives;
            // revCode is bound under the name Revision.
            query.AddParameter("ItemCode", itemCode);
            query.AddParameter("Revision", revCode);

            // Both parameters are added before Execute.
            return query.Execute(token);
        }
    }
}
