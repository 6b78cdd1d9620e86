/*
 * Stores and restores a costed BOM configuration on an item costing record by turning it into a
 * single database string and back. The parameter-list setter packs its arguments into a
 * SavedCostedBomConfiguration and passes it to the object setter, which writes the converted
 * string into the U_SavedCostedBomConf field. The getter reads that same field into a new
 * configuration object, so a value read back depends on what the most recent setter call stored.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCosting : UDOBean, IItemCosting
    {
        /// <summary>
        /// Holds a sequence number paired with an item code; the constructor sets both, and both
        /// stay settable afterwards.
        /// </summary>
        private  class CoproductData
        {
            public int Sequence { get; set; }
            public string ItemCode { get; set; }

            public CoproductData(int seq, string itemCode)
            {
                Sequence = seq;
                ItemCode = itemCode;
            }
        }
        /// <summary>
        /// Has the same shape as CoproductData, a sequence number plus an item code, kept as its
        /// own type.
        /// </summary>
        private  class ScrapData
        {
            public int Sequence { get; set; }
            public string ItemCode { get; set; }

            public ScrapData(int seq, string itemCode)
            {
                Sequence = seq;
                ItemCode = itemCode;
            }
        }


        public void SetCostedBomConfiguration(string whsCode,
                                            string rtgCode,
                                            double quantity,
                                            double batchSize,
                                            double ccBatchSize,
                                            double yield,
                                            bool useRealRawMaterialCosts,
                                            bool useFinalGoodBatchSize,
                                            bool useOwnCoproductsCosts,
                                            bool useOwnScrapCosts)
        {
            // Maps each argument to the property of matching meaning, for example whsCode to
            // WarehouseCode and ccBatchSize to CostCategoryBatchSize.
            SetCostedBomConfiguration(
                new SavedCostedBomConfiguration() {
                    WarehouseCode = whsCode,
                    RoutingCode = rtgCode,
                    Quantity = quantity,
                    BatchSize = batchSize,
                    CostCategoryBatchSize = ccBatchSize,
                    Yield = yield,
                    WereRealRawMaterialsCostsUsed = useRealRawMaterialCosts,
                    WasFinalGoodRelatedBatchSizeUsed = useFinalGoodBatchSize,
                    WereOwnCoproductsCostsUsed = useOwnCoproductsCosts,
                    WereOwnScrapCostsUsed = useOwnScrapCosts
                });
        }
        public void SetCostedBomConfiguration(SavedCostedBomConfiguration configuration)
        {
            // configuration must not be null, because a method is called on it before anything is
            // stored.
            string Configuration = configuration.GetConfigurationAsDatabaseValue();

            U_SavedCostedBomConf = Configuration;
        }
        public SavedCostedBomConfiguration GetCostedBomConfiguration()
        {
            // Each call builds a fresh object, so edits to the returned configuration reach the
            // stored field only when it is passed back to SetCostedBomConfiguration.
            var config = new SavedCostedBomConfiguration();
            config.LoadConfigurationFromDatabaseValue(U_SavedCostedBomConf);
            return config;
        }
    }
}
