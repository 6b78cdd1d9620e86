/*
 * Runs costing queries and returns their rows as a CTRecordset. Each of the six methods fetches
 * its command text from QueryResourceManager.GetResurce, keyed by its own method name, sets it on
 * a new QueryManager and executes it with the caller's token.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        /// <summary>
        /// The resource key comes from nameof, so renaming this method changes which command text
        /// is loaded, and the matching resource entry must be renamed with it.
        /// </summary>
        [Log("extreeme")]
        public CTRecordset GetDynamicCostingFifoItems(string token)
        {
            CTRecordset recordset;
            // A new QueryManager is built on each call and used for this one Execute only.
            recordset = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(
                    nameof(GetDynamicCostingFifoItems))
            }.Execute(token);

            return recordset;
        }

        /// <summary>
        /// This is the same lookup as the FIFO query above; only the method name, and so the
        /// resource key, differs.
        /// </summary>
        [Log("extreeme")]
        public CTRecordset GetDynamicCostingFifoItemsManagedByWarehouse(string token)
        {
            CTRecordset recordset;
            recordset = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(
                    nameof(GetDynamicCostingFifoItemsManagedByWarehouse))
            }.Execute(token);

            return recordset;
        }

        [Log("extreeme")]
        public CTRecordset GetDynamicCostingPriceListCosts(string token)
        {
            CTRecordset recordset;
            recordset = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(
                    nameof(GetDynamicCostingPriceListCosts))
            }.Execute(token);

            return recordset;
        }

        [Log("extreeme")]
        public CTRecordset GetDynamicCostingStandardAndMovingAverageCosts(string token)
        {
            CTRecordset recordset;
            recordset = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(
                    nameof(GetDynamicCostingStandardAndMovingAverageCosts))
            }.Execute(token);

            return recordset;
        }

        /// <summary>
        /// The whole long name is the key, so the resource entry must match it character for
        /// character.
        /// </summary>
        [Log("extreeme")]
        public CTRecordset GetDynamicCostingStandardAndMovingAverageCostsManagedByWarehouse(string token)
        {
            CTRecordset recordset;
            recordset = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(
                    nameof(GetDynamicCostingStandardAndMovingAverageCostsManagedByWarehouse))
            }.Execute(token);

            return recordset;
        }

        #region Cost Details

        /// <summary>
        /// This sits under Cost Details but is built the same way as the queries above.
        /// </summary>
        [Log("extreeme")]
        public CTRecordset GetDynamicCostingResourceDetailsCosts(string token)
        {
            CTRecordset recordset;
            recordset = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(
                    nameof(GetDynamicCostingResourceDetailsCosts))
            }.Execute(token);

            return recordset;
        }
        #endregion
    }
}
