/*
 * Rule contracts for internal lead time; the generic form adds recommendation date calculation for
 * a specific argument type.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    public interface IBaseInternalLeadTimeRule
    {
        /// <summary>
        /// Takes the base RecomendationArg, so any rule can be called through this interface
        /// whatever its type argument is.
        /// </summary>
        void CalculateInitialInternalLeadTime(IPathItem pathItem, RecomendationArg arg);
    }

    /// <summary>
    /// T must derive from RecomendationArg, which keeps typed arguments compatible with the base
    /// method.
    /// </summary>
    public interface IInternalLeadTimeRule<T> : IBaseInternalLeadTimeRule where T:RecomendationArg
    {
        void CalculateRecommendationDates(IPathItem pathItem, T arguments);
    }
}
