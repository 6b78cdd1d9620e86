/*
 * Contract for looking up manufacturing order document entries by token and setting an order's
 * status to finished, with logging.
 */
using System.Collections.Generic;
using NLog;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    public interface IManufacturingOrderStatusUpdateService
    {
        void UpdateMorStatus2Finished(API.IProcessForceCompany processForceCompany, int morDocEntry, Logger log);

        int GetMorDocEntry(string token, int docEntry);

        List<int> GetMorDocEntrys(string token);

    }
}
