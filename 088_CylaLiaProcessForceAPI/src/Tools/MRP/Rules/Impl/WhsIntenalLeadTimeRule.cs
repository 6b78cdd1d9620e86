/*
 * Internal lead time rule for stock transfer recommendations: both methods copy the path item's
 * warehouse internal lead time onto the argument unchanged, with no sign flip and no scope check,
 * unlike the purchase rule.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl
{
    [Log]
    class WhsIntenalLeadTimeRule : IInternalLeadTimeRule<Tools.MRP.Engine.SupplyGenerators.RecomendationArguments.StockTransferRecomendationArg>
    {
        public void CalculateInitialInternalLeadTime(IPathItem pathItem, RecomendationArg arg)
        {
            arg.InternalLeadTime = pathItem.Warehouse.InternalLeadTime;
        }

        public void CalculateRecommendationDates(IPathItem pathItem, Tools.MRP.Engine.SupplyGenerators.RecomendationArguments.StockTransferRecomendationArg arg)
        {
            arg.InternalLeadTime = pathItem.Warehouse.InternalLeadTime;
        }
    }
}
