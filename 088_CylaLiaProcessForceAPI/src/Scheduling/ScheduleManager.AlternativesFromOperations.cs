/*
 * Gives each routing operation of the given manufacturing orders its list of resource
 * alternatives, read from the database and turned into ResourceAlternative objects. Only
 * operations whose U_BaseRtgOprCode is 0 are handled. Each distinct U_OprCode is queried once per
 * call, and the result is cached in a local dictionary. Operations that share a code across all
 * the orders then receive the same list instance. Every resource code read along the way is also
 * returned through the out list.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {
        /// <summary>
        /// The out list is filled only from the rows of fresh queries, so an operation code met a
        /// second time adds nothing more to it.
        /// </summary>
        private void GetAllAlternativesFromOperations(List<IManufacturingOrder> mors, out List<string> resourcesUsedInBOM16)
        {
            resourcesUsedInBOM16 = new List<string>();
            var alternativesFromRouting = new Dictionary<string, List<ResourceAlternative>>();
            foreach (IManufacturingOrder mor in mors)
            {
                foreach (IManufacturingOrderRoutingOperations operation in mor.RoutingOperations)
                {
                    if (operation.U_BaseRtgOprCode == 0)
                    {
                        // Without this check, the same operation code in several orders would
                        // query the database again, and Add at the end would throw on the
                        // duplicate key.
                        if (!alternativesFromRouting.ContainsKey(operation.U_OprCode))
                        {
                            var resourceAlternativesList = new List<ResourceAlternative>();
                            using (var recordset = Query.SchedulingQueries.GetAllAlternativesFromOperations(Token, operation.U_OprCode))
                            {
                                // The recordset exposes one current row; MoveNext at the end of
                                // the body advances it, and without that call every pass would
                                // read the first row again.
                                for (int i = 0; i < recordset.RecordCount; i++)
                                {
                                    string rt = recordset.Fields.Item("U_BomCode").Value;
                                    string rt1 = recordset.Fields.Item("U_RevCode").Value;
                                    string rt2 = recordset.Fields.Item("U_RtgCode").Value;
                                    string rt3 = recordset.Fields.Item("U_OprCode").Value;
                                    int rt4 = recordset.Fields.Item("U_RtgOprCode").Value;
                                    string rt5 = recordset.Fields.Item("U_RscCode").Value;
                                    int rtgOprRscCode = recordset.Fields.Item("U_RtgOprRscCode").Value;
                                    // The code is added before duplicates are filtered below, so a
                                    // resource on several rows appears in this list several times.
                                    resourcesUsedInBOM16.Add(rt5);
                                    bool rt6 = recordset.Fields.Item("U_IsDefault").Value == "Y";
                                    string rt7 = recordset.Fields.Item("U_MachineCode").Value;
                                    string rt8 = recordset.Fields.Item("U_RscType").Value.ToString();
                                    // An empty or unlisted U_RscType code keeps Machine, because
                                    // the switch has no default branch.
                                    ResourceType rt9 = ResourceType.Machine;
                                    switch (rt8)
                                    {
                                        case "M": rt9 = ResourceType.Machine; break;
                                        case "L": rt9 = ResourceType.Labour; break;
                                        case "S": rt9 = ResourceType.Subcontractor; break;
                                        case "T": rt9 = ResourceType.Tool; break;
                                    }
                                    double rt10 = recordset.Fields.Item("U_QueueTime").Value;
                                    RateType rt11 = ConvertToRateType(recordset.Fields.Item("U_QueueRate").Value);
                                    double rt12 = recordset.Fields.Item("U_SetupTime").Value;
                                    RateType rt13 = ConvertToRateType(recordset.Fields.Item("U_SetupRate").Value);
                                    double rt14 = recordset.Fields.Item("U_StockTime").Value;
                                    RateType rt15 = ConvertToRateType(recordset.Fields.Item("U_StockRate").Value);

                                    double rt16 = recordset.Fields.Item("U_RunTime").Value;
                                    RateType rt17 = ConvertToRateType(recordset.Fields.Item("U_RunRate").Value);
                                    YesNoType rt18 = recordset.Fields.Item("U_HasCycles").Value.ToString() == "Y" ? YesNoType.Yes : YesNoType.No;
                                    double rt19 = recordset.Fields.Item("U_CycleCap").Value;
                                    int rt20 = recordset.Fields.Item("U_NrOfResources").Value;

                                    var newResourceAlternative = new ResourceAlternative(rt5, rt9, rt6, false, rt7, rt10, rt11, rt12, rt13, rt14, rt15, rt16, rt17, rt18, rt19, rt20);
                                    // The first row for a resource wins; for example, two rows for
                                    // resource R1 yield one alternative built from the earlier
                                    // row.
                                    if (!resourceAlternativesList.Any(x => x.Resource == newResourceAlternative.Resource))
                                        resourceAlternativesList.Add(newResourceAlternative);
                                    recordset.MoveNext();
                                }
                            }
                            alternativesFromRouting.Add(operation.U_OprCode, resourceAlternativesList);
                        }
                        (operation as ManufacturingOrderRoutingOperations).AllAlternatives = alternativesFromRouting[operation.U_OprCode];
                    }
                }
            }
        }
    }
}
