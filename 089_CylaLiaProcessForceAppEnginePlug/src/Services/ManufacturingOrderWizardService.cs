/*
 * Hands out manufacturing order wizards for a company and keeps one per wizard code in an
 * in-memory concurrent dictionary, so state attached to a wizard lasts between calls. A cached
 * lookup reloads the wizard from the database first. If the stored copy has the same
 * U_CurrentGuid, its progress service and cached manufacturing orders are copied onto the fresh
 * object, and the fresh object then replaces the stored copy. A different guid drops that state
 * and marks the lookup as not from the cache, which CheckIfReschedulingRequired turns into a
 * required rescheduling.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.API.Tools.AppEngine;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using StructureMap;
using ProgressNotification = CylaLia.ProcessForce.AppEngine.Plugin.Models.Services.ProgressNotification;
using ObjectTypes = CylaLia.ProcessForce.API.Core.ObjectTypes;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    public class ManufacturingOrderWizardService : IManufacturingOrderWizardService
    {
        /// <summary>
        /// Goes through the cached path, so state carried over from the cache is present when the
        /// recalculation runs with the company's token.
        /// </summary>
        public List<API.Documents.ManufacturingOrderWizard.RecalculatedQuantities> GetRecalculatedSubOrdersQuantities(IProcessForceCompany company, string code,
            int sourceLineNum, double quantity, bool flat = false)
        {
            return
                GetManufacturingOrderWizard(company, code)
                    .GetRecalculatedSubOrdersQuantities(company.Token, sourceLineNum, quantity, flat);
        }

        /// <summary>
        /// Returns true when there is no matching cached copy, either because this code has not
        /// been looked up before or because the stored guid differs; otherwise the wizard's own
        /// flag decides.
        /// </summary>
        public bool CheckIfReschedulingRequired(IProcessForceCompany company, string code)
        {
            bool fromCache;
            var wizard = GetCachedMorWizard(company, code, out fromCache);

            if (!fromCache)
                return true;

            return wizard.RescheduleOfMorRequired;
        }

        /// <summary>
        /// Keyed by wizard code, with a null code stored under the empty string.
        /// </summary>
        private ConcurrentDictionary<String, IManufacturingOrderWizard> cachedWizards = new ConcurrentDictionary<string, IManufacturingOrderWizard>();

        /// <summary>
        /// Works only on a wizard that an earlier cached lookup stored; for an unknown key it does
        /// nothing.
        /// </summary>
        public void SetProgressServiceToCache(string key, API.Services.IProgressService progressService)
        {
            if (cachedWizards.TryGetValue(key, out var wizard))
                wizard.ProgressService = progressService;
        }

        public IManufacturingOrderWizard GetManufacturingOrderWizard(IProcessForceCompany company, string code, bool useCache = true)
        {
            bool fromCache;
            // With useCache false the cache is neither read nor written, so nothing from earlier
            // calls is carried over to the returned wizard.
            var wizard = useCache ? GetCachedMorWizard(company, code, out fromCache) : GetMorWizardFromDb(company, code);
            // Only the uncached path can reach this check with null, because the cached path
            // throws its own exception first.
            if (wizard == null)
                throw new AppEngineException("Wizard with given key don't exists");
            
            return wizard;
        }

        private IManufacturingOrderWizard GetCachedMorWizard(IProcessForceCompany company, string code, out bool fromCache)
        {
            fromCache = false;
            var key = code ?? "";

            // Reloaded even when the cache has an entry, so the stored guid can be compared with
            // the current one.
            var wizardFromDb = GetMorWizardFromDb(company, code);
            if (wizardFromDb == null)
                throw new AppEngineException("Wizard with given key no longer exists.");
            
            if (cachedWizards.TryGetValue(key, out var cachedWizard))
            {
                if (wizardFromDb.U_CurrentGuid == cachedWizard.U_CurrentGuid)
                {
                    wizardFromDb.ProgressService = cachedWizard.ProgressService;
                    wizardFromDb.CachedManufacturingOrders = cachedWizard.CachedManufacturingOrders;
                    fromCache = true;
                }
                // TryUpdate replaces the entry only while it still holds cachedWizard; if another
                // thread replaced it in the meantime, that thread's value stays.
                cachedWizards.TryUpdate(key, wizardFromDb, cachedWizard);
                return wizardFromDb;
            }
            cachedWizards.TryAdd(key, wizardFromDb);
            return wizardFromDb;
        }

        private IManufacturingOrderWizard GetMorWizardFromDb(IProcessForceCompany company, string code)
        {
            IManufacturingOrderWizard wizardFromDb = company.CreatePFObject(ObjectTypes.ManufacturingOrderWizard);
            // A GetByKey result of 0 counts as found; any other result gives null.
            if (wizardFromDb.GetByKey(code) == 0)
                return wizardFromDb;
            else
                return null;
        }
    }
}
