/*
 * Contract for the manufacturing order wizard: reading a wizard by code, optionally from a cache;
 * recalculating sub-order quantities for a source line; checking whether rescheduling is needed;
 * and caching a progress service under a key.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Services;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    public interface IManufacturingOrderWizardService
    {
        void SetProgressServiceToCache(string key, IProgressService progressService);

        List<RecalculatedQuantities> GetRecalculatedSubOrdersQuantities(IProcessForceCompany company, string code, int sourceLineNum, double quantity, bool flat = false);

        bool CheckIfReschedulingRequired(IProcessForceCompany company, string code);

        IManufacturingOrderWizard GetManufacturingOrderWizard(IProcessForceCompany company, string code, bool useCache = true);
    }
}
