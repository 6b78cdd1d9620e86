/*
 * Exposes costing, batch-detail and bill-of-materials operations on the company object by
 * forwarding each call to a static updater, generator, restorer or synchronizer. Every method
 * passes the shared Token so the helper works against the same session, then returns the helper's
 * result as it is. No method adds its own logic, and exceptions from a helper reach the caller
 * unchanged.
 */
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials.Synchronization;
using CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Synchronization;
using CylaLia.ProcessForce.API.Generators;

namespace CylaLia.ProcessForce.API
{
    /**
     * <summary>
     * Implementation of the IProcessForceCompany.
     * </summary>
     **/
    sealed partial class ProcessForceCompany : IProcessForceCompany
    {
        /**
         * <summary>
         * Updates costs in ItemCostings.
         * </summary>
         **/
        public Result UpdateStandardPriceInItemCostingAfterInventoryRevaluation(int DocEntry, string ItemCode)
        {
            Result result;

            try
            {
                // The revaluation document entry and item code go through to the costing updater
                // together with the Token. The updater's Result is the value this method returns.
                result = Documents._Costing_.Synchronization.ItemCostingUpdater.UpdateStandardPriceInItemCostingAfterInventoryRevaluation(Token, DocEntry, ItemCode);
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the helper's failure exactly as raised.
                throw;
            }
            return result;
        }
        /**
       * <summary>
       * Generate additional batch details (type, creation date, creator, ...).
       * </summary>
       **/
        public Result GenerateAdditionalBatchDetails(int docEntry, int objectType)
        {
            Result result;

            try
            {
                result = AdditionalBatchDetailsGenerator.RestoreBatchDetails(Token);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /**
        * <summary>
        * Generate additional batch details (type, creation date, creator, ...).
        * </summary>
        **/
        public Result GenerateAdditionalBatchDetails()
        {
            Result result;

            try
            {
                result = AdditionalBatchDetailsGenerator.RestoreBatchDetails(Token);
            }
            catch
            {
                throw;
            }

            return result;
        }

        public Result RestoreBillOfMaterials()
        {
            Result result;

            try
            {
                // Restores descriptions on bills of materials through BillOfMaterialsRestore,
                // using the same Token as the other operations.
                result = BillOfMaterialsRestore.RestoreDescriptionOnBOM(Token);
            }
            catch
            {
                throw;
            }

            return result;
        }


        public SynchronizationResult SynchronizeBillOfMaterials(string bomCode)
        {
            SynchronizationResult synchronizationResult;
            string notCorrectedContent;

            try
            {
                // This overload returns the synchronizer's SynchronizationResult rather than a
                // plain Result, unlike the overload below.
                synchronizationResult = BillOfMaterialsSynchronizer.Synchronize(Token, bomCode, out notCorrectedContent);
            }
            catch
            {
                throw;
            }

            return synchronizationResult;
        }

        public Result SynchronizeBillOfMaterials(string bomCode, bool ignoreSettingInGS)
        {
            Result result;

            try
            {
                // The bomCode and ignoreSettingInGS flag are forwarded unchanged with the Token,
                // and the synchronizer's Result is returned directly.
                result = BillOfMaterialsSynchronizer.SynchronizeBillOfMaterials(Token, bomCode, ignoreSettingInGS);
            }
            catch
            {
                throw;
            }

            return result;
        }
    }
}
