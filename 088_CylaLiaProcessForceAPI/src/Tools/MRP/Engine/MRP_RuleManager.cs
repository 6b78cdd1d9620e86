/*
 * Chooses the path-selector and min/max inventory rules that MRP uses for a scenario, building
 * each rule on first request and caching it in a field. The path rule follows the scenario's MRP
 * mode, and the min/max rule follows its recommendation inventory level. RequiredMinMaxRule is one
 * of those min/max rules; it takes the item's required stock as its minimum.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;


namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    internal class RequiredMinMaxRule : IMinMaxRule
    {
        /// <summary>
        /// Always zero here; this rule applies only the item's required stock level.
        /// </summary>
        public decimal GetMaximumInverntoryLevel(IPathItem pathItem)
        {
            decimal maximumInverntoryLevel = decimal.Zero;

            return maximumInverntoryLevel;
        }

        public decimal GetMinumimInverntoryLevel(IPathItem pathItem)
        {
            // The minimum is the item's ReqOnStock value, cast to decimal.
            return (decimal)pathItem.Item.ReqOnStock;
        }
    }

    public class RuleManager
    {
        private IPathSelectorRule pathSelectorRule;
        private IMinMaxRule minMaxRule;

        public IPathSelectorRule GetPathSelectorRule(IScenario scenario)
        {
            // The scenario is read only on the first call; later calls return the cached rule even
            // if a different scenario is passed.
            if (pathSelectorRule == null)
            {
                pathSelectorRule = injectPathRule(scenario);
            }
            return pathSelectorRule;
        }
        public IMinMaxRule GetMinMaxRule(IScenario scenario)
        {
            // This is cached like the path rule, so a later scenario with another inventory level
            // still gets the first rule.
            if (minMaxRule == null)
            {
                minMaxRule = injectMinMaxRule(scenario);
            }
            return minMaxRule;
        }
        private IPathSelectorRule injectPathRule(IScenario scenario)
        {

            IPathSelectorRule rule = null;

            // Any mode other than ByCompany gets the per-warehouse selector.
            if (scenario.U_MRPMode == MRPMode.ByCompany)
            {
                rule = new ByCompanyPathSelectorRule();
            }
            else
            {
                rule = new ByWhsPathSelectorRule();
            }
            rule.SetScenario(scenario);

            return rule;
        }

        private IMinMaxRule injectMinMaxRule(IScenario scenario)
        {
            switch (scenario.U_ReInvLvl)
            {
                case MRPRecomendationInventoryLevel.Required:
                    return new RequiredMinMaxRule();

                case MRPRecomendationInventoryLevel.Minimum:
                    return new MinimumRule();

                case MRPRecomendationInventoryLevel.Maximum:
                    return new MaximumMinMaxRule();

                case MRPRecomendationInventoryLevel.MinMax:
                    return new MinMaxRule();

                // None and any unlisted level both get the empty rule, so a rule is always
                // returned.
                case MRPRecomendationInventoryLevel.None:
                default:
                    return new MinMaxEmptyRule();
            }
        }
    }
}
