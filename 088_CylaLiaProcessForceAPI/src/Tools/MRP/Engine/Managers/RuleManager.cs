/*
 * Picks, for an MRP scenario, one path-selection rule and one inventory-level rule, and keeps each
 * for the life of this manager. The first call to either getter builds its rule from the scenario
 * passed in that call. Later calls return the same object and do not look at their scenario
 * argument. The path rule is chosen by the scenario's MRP mode, and the min/max rule by its
 * recommended inventory level.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    [Log]
    public class RuleManager
    {
        IPathSelectorRule pathSelectorRule;
        IMinMaxRule minMaxRule;
        public IPathSelectorRule GetPathSelectorRule(IScenario scenario)
        {

            // The rule is built only once per manager, so a different scenario passed on a later
            // call has no effect.
            if (pathSelectorRule == null)
                pathSelectorRule = injectPathRule(scenario);

            return pathSelectorRule;
        }

        public IMinMaxRule GetMinMaxRule(IScenario scenario)
        {

            if (minMaxRule == null)
                minMaxRule = injectMinMaxRule(scenario);

            return minMaxRule;
        }

       
        IPathSelectorRule injectPathRule(IScenario scenario)
        {
            IPathSelectorRule res = null;
            // Every mode other than ByCompany, not just a warehouse mode, gets the warehouse-based
            // rule.
            if (scenario.U_MRPMode == MRPMode.ByCompany)
                res = new ByCompanyPathSelectorRule();
            else
                res = new ByWhsPathSelectorRule();

            // Only the path rule is handed the scenario; the min/max rules are created without it.
            res.SetScenario(scenario);
            return res as IPathSelectorRule;
        }

        IMinMaxRule injectMinMaxRule(IScenario scenario)
        {
            switch (scenario.U_ReInvLvl)
            {
                case MRPRecomendationInventoryLevel.Required:
                    return new RequiredRule();
                case MRPRecomendationInventoryLevel.Minimum:
                    return new MinimumRule();
                case MRPRecomendationInventoryLevel.Maximum:
                    return new MaximumRule();
                case MRPRecomendationInventoryLevel.MinMax:
                    return new MinMaxRule();
                // None and any value not listed above both fall through to the empty rule, so this
                // method never returns null.
                case MRPRecomendationInventoryLevel.None:
                default:
                    return new MinMaxEmptyRule();
            }
        }
    }
}
