/*
 * Reads alternative-resource rows for a batch of created manufacturing orders and attaches each
 * row's resource, with its queue, setup, stock and run times, rates, cycle settings and resource
 * count, to matching routing operations of those orders. One query result drives the work. For
 * each row, every order is scanned, and operations whose base bill-of-materials, revision, routing
 * and routing-operation codes match the row receive a new ResourceAlternative. Operations that
 * already list that resource are passed over. Every resource code read is also handed back through
 * the out list, so a code appears once per row that names it. Token and ConvertToRateType come
 * from the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {
        /// <summary>
        /// Collects every resource code returned for the given orders into resourcesUsedInBOM16,
        /// and adds each resource as an alternative to the routing operations that stem from its
        /// bill of materials routing operation.
        /// </summary>
        private void GetAllAlternativeResourcesForCreatedMorsWithoutChangedRoutings(List<IManufacturingOrder> createdMorsWithoutChangedRoutings, out List<string> resourcesUsedInBOM16)
        {
            // The out list is assigned before the query, so the caller gets an empty list rather
            // than an unassigned one when no rows come back.
            resourcesUsedInBOM16 = new List<string>();

            // Orders are identified to the query by their DocEntry turned into text; with no
            // orders the list is empty but the query still runs.
            List<string> morCodes = createdMorsWithoutChangedRoutings.Select(n => n.DocEntry.ToString()).ToList();
            // The using block disposes the record set once every row has been read.
            using (var recordSet = Queries.Query.SchedulingQueries.GetAllAlternativeResourcesForCreatedMorsWithoutChangedRoutings(Token, morCodes))
            {
                // RecordCount bounds the loop. Each pass reads the current row's fields and only
                // moves to the next row at the end of the body.
                for (Int32 i = 0; i < recordSet.RecordCount; i++)
                {
                    string bomCode = recordSet.Fields.Item("U_BomCode").Value;
                    string revCode = recordSet.Fields.Item("U_RevCode").Value;
                    string rtgCode = recordSet.Fields.Item("U_RtgCode").Value;
                    string oprCode = recordSet.Fields.Item("U_OprCode").Value;
                    int rtgOprCode = recordSet.Fields.Item("U_RtgOprCode").Value;
                    string resourceCode = recordSet.Fields.Item("U_RscCode").Value;
                    int rtgOprRscCode = recordSet.Fields.Item("U_RtgOprRscCode").Value;

                    // The code is recorded before any matching, so it is returned even when no
                    // operation of these orders takes the resource.
                    resourcesUsedInBOM16.Add(resourceCode);

                    bool resourceIsDefault = recordSet.Fields.Item("U_IsDefault").Value == "Y";
                    string machineCode = recordSet.Fields.Item("U_MachineCode").Value;
                    string resTypeAsStrig = recordSet.Fields.Item("U_RscType").Value.ToString();
                    // Machine is both the starting value and the result for any U_RscType other
                    // than M, L, S or T.
                    ResourceType resourceType = ResourceType.Machine;
                    switch (resTypeAsStrig)
                    {
                        case "M":
                            resourceType = ResourceType.Machine; break;
                        case "L":
                            resourceType = ResourceType.Labour; break;
                        case "S":
                            resourceType = ResourceType.Subcontractor; break;
                        case "T":
                            resourceType = ResourceType.Tool; break;
                    }

                    double queueTime = recordSet.Fields.Item("U_QueueTime").Value;
                    // Each time field is paired with a rate read from its matching rate column and
                    // converted by ConvertToRateType.
                    RateType queueRate = ConvertToRateType(recordSet.Fields.Item("U_QueueRate").Value);
                    double setupTime = recordSet.Fields.Item("U_SetupTime").Value;
                    RateType setupRate = ConvertToRateType(recordSet.Fields.Item("U_SetupRate").Value);
                    double stockTime = recordSet.Fields.Item("U_StockTime").Value;
                    RateType stockRate = ConvertToRateType(recordSet.Fields.Item("U_StockRate").Value);
                    double runTime = recordSet.Fields.Item("U_RunTime").Value;
                    RateType runRate = ConvertToRateType(recordSet.Fields.Item("U_RunRate").Value);

                    // Only the exact text "Y" yields Yes; any other value yields No.
                    YesNoType hasCycles = recordSet.Fields.Item("U_HasCycles").Value.ToString() == "Y" ? YesNoType.Yes : YesNoType.No;
                    double cycleCapacity = recordSet.Fields.Item("U_CycleCap").Value;
                    int nrOfResources = recordSet.Fields.Item("U_NrOfResources").Value;

                    // Each row is applied to the operations that stem from the row's bill of
                    // materials routing operation (U_BomCode, U_RevCode, U_RtgCode, U_RtgOprCode).
                    foreach (var mor in createdMorsWithoutChangedRoutings
                        .Select(n => (ManufacturingOrder)n)
                        .ToList()
                    )
                    {

                        // Skips operations already listing the resource as an alternative, so one
                        // operation never holds the same resource twice.
                        foreach (var routingOrder in mor
                            .RoutingOperations
                            .Select(n => (ManufacturingOrderRoutingOperations)n)
                            .Where(n => n.U_BaseMorCode == bomCode && n.U_BaseRevCode == revCode
                                && n.U_BaseRtgCode == rtgCode && n.U_BaseRtgOprCode == rtgOprCode
                                && n.AllAlternatives.Any(q => q.Resource == resourceCode) == false)
                            .ToList()
                        )
                        {
                            List<ResourceAlternative> alternatives = routingOrder.AllAlternatives;

                            // The alternative is built fresh inside the operation loop, so each
                            // matching operation receives its own instance carrying the current
                            // row's values.
                            var newResourceAlternative = new ResourceAlternative(resourceCode, resourceType, resourceIsDefault, false, machineCode, queueTime, queueRate, setupTime, setupRate, stockTime, stockRate, runTime, runRate, hasCycles, cycleCapacity, nrOfResources);

                            if (!alternatives.Any(n => n.Resource == resourceCode))
                            {
                                alternatives.Add(newResourceAlternative);
                            }
                        }
                    }

                    // Without this call the same row would be read again on every pass of the
                    // loop.
                    recordSet.MoveNext();
                }
            }
        }
    }
}
