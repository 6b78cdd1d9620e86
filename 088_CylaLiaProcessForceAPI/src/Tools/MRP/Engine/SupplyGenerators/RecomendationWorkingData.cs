/*
 * Gathers the recommendation arguments of one type together with the supply aggregation they were
 * built from. Once the list is filled, injectCreationArguments ties each argument to its own final
 * recommendation.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    [Log(AttributePriority = 2, AttributeTargetMemberAttributes = MulticastAttributes.NonAbstract)]

    public class RecomendationWorkingData<T> where T : RecomendationArg
    {
        public SupplyAggregation InputDta { get; set; }


        public List<T> PreparedDecomendationData { get; set; }

        public RecomendationWorkingData()
        {
            // Starts empty, so callers can add to it without a null check.
            PreparedDecomendationData = new List<T>();

        }

        public void injectCreationArguments()
        {
           
            // Each entry's FinalRecomendation must be set before this call; a null one throws
            // partway through the loop.
            PreparedDecomendationData.ForEach(p => { p.FinalRecomendation.CreationArguments = p; });
        }


    }
}
