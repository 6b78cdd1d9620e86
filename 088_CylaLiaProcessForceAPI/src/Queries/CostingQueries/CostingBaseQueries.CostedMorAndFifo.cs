/*
 * Runs costing lookups against the database through one shared pattern: each method creates its
 * own QueryManager, loads the command text from QueryResourceManager under a key equal to the
 * method's own name, binds its arguments as named parameters, and executes with the caller's
 * token. No state is kept between calls. The PostSharp Log attribute adds logging around each
 * method.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        [Log]
        public CTRecordset GetCostedMorMaterialCosts(string token, int morId)
        {
            // Because the resource key comes from nameof, renaming this method also changes which
            // query text is loaded.
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetCostedMorMaterialCosts))
            };
            queryManager.AddParameter("MorId", morId);
            // The token goes straight to Execute, and the recordset comes back to the caller
            // unchanged.
            var recordset = queryManager.Execute(token);
            return recordset;
        }


        [Log]
        public CTRecordset GetCostedMorHeaderCosts(string token, int morId)
        {
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetCostedMorHeaderCosts))
            };
            queryManager.AddParameter("MorId", morId);
            var recordset = queryManager.Execute(token);
            return recordset;
        }


        /// <summary>
        /// Binds the item and warehouse codes as ItemCode and WhsCode; the price returned is
        /// decided wholly by the loaded query text.
        /// </summary>
        [Log]
        public CTRecordset GetFifoPriceWhenNoLayersAreAvailable(string token, string itemCode, string whsCode)
        {
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetFifoPriceWhenNoLayersAreAvailable))
            };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("WhsCode", whsCode);
            var recordset = queryManager.Execute(token);
            return recordset;
        }


        [Log]
        public CTRecordset GetFifoPriceWhenNoLayersAreAvailableNoWarehouses(string token, string itemCode,
            string whsCode)
        {
            // Binds the same two parameters as the method above, including WhsCode; only the
            // resource key differs.
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetFifoPriceWhenNoLayersAreAvailableNoWarehouses))
            };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("WhsCode", whsCode);
            var recordset = queryManager.Execute(token);
            return recordset;
        }


        [Log]
        public CTRecordset GetCostsComparisonRoutings(string token, string itemCode, string revisionCode)
        {
            // This method does no checking of itemCode or revisionCode, so null or empty values
            // reach the query as given.
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetCostsComparisonRoutings))
            };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("RevisionCode", revisionCode);
            var recordset = queryManager.Execute(token);
            return recordset;
        }
    }
}
