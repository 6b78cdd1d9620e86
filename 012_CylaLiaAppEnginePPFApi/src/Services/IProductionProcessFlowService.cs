/*
 * Declares the lookups for a manufacturing order's process flow, either for the whole order or for
 * one of its resource lines.
 */
using CylaLia.AppEngine.PPF.Models.ProductionProcessFlow;

namespace CylaLia.AppEngine.PPF.Api.Services
{
    public interface IProductionProcessFlowService
    {
        ManufacturingOrdersFlow GetProcessFlowForMorResourceLineNum(int MORDocEntry, int MORResourceLineNum, bool AllMORs = false);
        ManufacturingOrdersFlow GetProcessFlowForMor(int MORDocEntry, bool AllMORs = false);
    }
}
