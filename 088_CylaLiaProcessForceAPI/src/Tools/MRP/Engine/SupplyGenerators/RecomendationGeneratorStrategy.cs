using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Scheduling;
using NLog;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    /// <summary>
    /// Base contract for strategies that build supply recommendations for one argument type T.
    /// </summary>
    public abstract class RecomendationGeneratorStrategy<T> where T : RecomendationArg
    {
        protected RecomendationGeneratorStrategy()
        {
            
        }

        /// <summary>
        /// Creates the recommendation working data.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="Whole_rundata">The whole rundata.</param>
        /// <returns></returns>
        public abstract RecomendationWorkingData<T> CreateInitialRecomendationWorkingData(SupplyAggregation item, List<SupplyAggregation> Whole_rundata);
        /// <summary>
        /// Posts the creation. To execute operations on [ Production Order header(defaults,insert)/BOM]  and disaply overide ForceTrue/ForceFalse
        /// </summary>
        /// <param name="prepared">The prepared.</param>
        public abstract void PostCreation(RecomendationWorkingData<T> prepared);
        /// <summary>
        /// Posts the create alll.
        /// </summary>
        /// <param name="preparedRecomendationSchema">The prepared recomendation schema.</param>
        public abstract void PostCreateAlll(List<RecomendationWorkingData<T>> preparedRecomendationSchema);
    }
}
