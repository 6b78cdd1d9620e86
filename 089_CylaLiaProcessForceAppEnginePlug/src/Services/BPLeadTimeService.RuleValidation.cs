/*
 * Decides whether a saved BP lead-time rule is still the one that applies today. A query counts
 * matching rules by today's date and the rule's dates, priority, partners, warehouses and item,
 * and exactly one match means the rule is valid. With several matches it rereads them and takes
 * the priority of the first row returned. If that priority occurs only once, it reports the
 * priority and marks the rule valid only when that row is the rule itself.
 */
using System;
using System.Diagnostics;
using System.Xml;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BPLeadTime;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Services
{
    public class BPLeadTimeService : IBPLeadTimeService
    {
        public BPLeadTimeService()
        {
        }

        public BPLeadTimeService.BPLeadTimeRuleValidationResponse CheckIfSavedRuleIsStillValid(IBPLeadTime bPLeadTime)
        {
            var baseQuery = MR7.Get<IBPLeadTimeQuery>();
            DateTime dateToCheck = MachineTime.Today;

            // U_DateFrom and U_DateTo must both be set, because .Value throws
            // InvalidOperationException on a null date before any query runs.
            XmlDocument query = baseQuery.PFH_GetBPLeadTimeQuery(dateToCheck, bPLeadTime.U_DateFrom.Value.Date, bPLeadTime.U_DateTo.Value.Date, bPLeadTime.U_Priority, "", bPLeadTime.U_BP, bPLeadTime.U_BPLineBP, bPLeadTime.U_WhsCode, bPLeadTime.U_BPLineWhsCode, bPLeadTime.U_ItemCode, bPLeadTime.U_ItemCode);
            int result = EasyRecords.GetRecordCount(query.InnerText);

            // Zero matches leave IsValid false and Priority at -1.
            var response = new BPLeadTimeRuleValidationResponse
            {
                IsValid = result == 1,
                Priority = -1,
            };

            if (result > 1)
            {
                query = baseQuery.PFH_GetBPLeadTimeQuery(dateToCheck, bPLeadTime.U_DateFrom.Value.Date, bPLeadTime.U_DateTo.Value.Date, bPLeadTime.U_Priority, "", bPLeadTime.U_BP, bPLeadTime.U_BPLineBP, bPLeadTime.U_WhsCode, bPLeadTime.U_BPLineWhsCode, bPLeadTime.U_ItemCode, bPLeadTime.U_ItemCode, true);
                System.Diagnostics.Debug.WriteLine(query.InnerXml);
                var result2 = EasyRecords.GetList<dynamic>(query.InnerText);
                int firstPriority = ((dynamic)result2[0]).Priority;
                // Example: priorities 1, 1, 2 give two rules at priority 1, so the rule stays
                // invalid with Priority -1. Priorities 1, 2 give one, so Priority becomes 1 and
                // validity depends on the DocEntry check.
                var currentPrioRules = result2.FindAll(data => firstPriority == ((dynamic)data).Priority);

                if (currentPrioRules.Count == 1)
                {
                    var currentRuleData = ((dynamic)currentPrioRules[0]);
                    response.Priority = firstPriority;
                    if ((int)currentRuleData.DocEntry == bPLeadTime.GetNativeRecord().DocEntry)
                    {
                        response.IsValid = true;
                    }
                }
            }

            return response;
        }

        public class BPLeadTimeRuleValidationResponse
        {
            public bool IsValid { get; set; }
            public int Priority { get; set; }
        }
    }
}
