/*
 * Finds manufacturing orders through database functions and marks them Finished. The two query
 * methods return DocEntry keys, either for one source entry or for every pending order.
 * UpdateMorStatus2Finished then loads one order, sets U_Status and saves it. Failures there are
 * logged rather than thrown.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using NLog;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services.Implementation
{
    internal class ManufacturingOrderStatusUpdateService : IManufacturingOrderStatusUpdateService
    {
        public void UpdateMorStatus2Finished(API.IProcessForceCompany processForceCompany, int morDocEntry, Logger log)
        {
            try
            {
                // A nonpositive DocEntry is ignored silently, so the zero returned by
                // GetMorDocEntry for "no match" passes through harmlessly.
                if (morDocEntry <= 0) return;

                var mor = processForceCompany.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder) as API.Documents.ManufacturingOrder.IManufacturingOrder;
                // A nonzero GetByKey result means the order was not found.
                if (mor.GetByKey(morDocEntry.ToString()) != 0)
                {
                    log.Error($"MOR not found. DocEntry {morDocEntry}");
                    return;
                }

                // DocNum is captured before the update so that both the success and the failure
                // log can include it.
                var morDocNum = mor.DocNum;

                mor.U_Status = ManufacturingOrderStatus.Finished;
                if (mor.Update() == 0)
                {
                    log.Info($"MOR updated. DocEntry {morDocEntry}, DocNum {morDocNum}");
                }
                else
                {
                    log.Error($"MOR not updated {mor.ErrorDescription}. DocEntry {morDocEntry}, DocNum {morDocNum}");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Every exception is swallowed here, so callers cannot tell a failed update from a
                // successful one except through the log.
                log.Error(ex, $"UpdateMorStatus2Finished failed {ex.Message}. DocEntry {morDocEntry}");
            }
        }

        public int GetMorDocEntry(string token, int docEntry)
        {
            // Zero serves as the "nothing to update" result, both for invalid input and for an
            // empty result set.
            if (docEntry <= 0) return 0;

            var qm = new Core2.DI.Database.QueryManager
            {
                CommandText = $"SELECT * FROM \"CT_PF_GetMORToUpdateStatusByQuantity\"(@DocEntry)"
            };
            qm.AddParameter("DocEntry", docEntry);
            using (var r = qm.Execute(token))
            {
                if (r.RecordCount == 0) return 0;

                // Only the first row's DocEntry is returned, even if the function yields several
                // rows.
                return r.Fields.Item("DocEntry").Value;
            }
        }
        public List<int> GetMorDocEntrys(string token)
        {
            List<int> result = new List<int>();
            var qm = new Core2.DI.Database.QueryManager();
            qm.CommandText = $"SELECT * FROM \"CT_PF_GetMORsToUpdateStatusByQuantity\"()";

            using (var r = qm.Execute(token))
            {
                if (r.RecordCount == 0) return result;
                // The cursor starts on the first row and advances once per read. For RecordCount
                // 3, it collects rows 0, 1 and 2.
                for(int i = 0; i < r.RecordCount; i++)
                {
                    result.Add(r.Fields.Item("DocEntry").Value);
                    r.MoveNext();
                }

                return result;
            }
        }
    }
}
