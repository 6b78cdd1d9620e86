/*
 * Totals a resource's static costs three ways, each adding its queue, run, setup and stock parts
 * from helper methods of the same partial class.
 */
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class Resource
    {
        /// <summary>
        /// Plain unweighted sum of the four Atl parts, so a NaN from any helper makes the whole
        /// total NaN.
        /// </summary>
        public double GetStaticAtlResourceCosts()
        {
            double result = GetStaticAtlQueueCosts() + GetStaticAtlRunCosts() + GetStaticAtlSetupCosts() + GetStaticAtlStockCosts();

            return result;
        }

        public double GetStaticAtlFixedOverHeadCosts()
        {
            double result = GetStaticFixedQueueCosts() + GetStaticFixedRunCosts() + GetStaticFixedSetupCosts() + GetStaticFixedStockCosts();

            return result;
        }

        /// <summary>
        /// Same four-part sum, taken over the Variable helpers.
        /// </summary>
        public double GetStaticAtlVariableOverHeadCosts()
        {
            double result = GetStaticVariableQueueCosts() + GetStaticVariableRunCosts() + GetStaticVariableSetupCosts() + GetStaticVariableStockCosts();

            return result;
        }
    }
}
