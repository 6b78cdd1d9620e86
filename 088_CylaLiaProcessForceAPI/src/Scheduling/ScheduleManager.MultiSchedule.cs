/*
 * Runs one scheduling pass over the manufacturing orders in a MultiScheduleParameters input. The
 * input orders are grouped using both extended relations and relations already stored, and their
 * levels are optionally brought into line. The groups are then ranked by priority, and each order
 * gets a quantity refresh for its resources. Next, the resources to schedule are collected, along
 * with their linked tools, and schedulers are loaded for them. Finally, every group is scheduled,
 * the intervals recorded per resource are removed, and a fresh result set is built group by group
 * and level by level.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.Task;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {
        /// <summary>
        /// Executes scheduling.
        /// </summary>
        /// <param name="parameters">Scheduling input parameters.</param>
        /// <returns>Scheduling results</returns>
        public ScheduleResults Schedule(MultiScheduleParameters parameters)
        {
            try
            {
                schedulingWithParametersGuard = true;
                // Saved references and the result holder are reset, so nothing from an earlier
                // pass leaks into this one.
                SavedReferences.Clear();
                this.results = new ScheduleResults();
                // Planning times are written from the parameters argument before Inputparameters
                // is assigned.
                if (UpdateLevelsAndInitialDates) WriteAllPlanningTimesAccordingToParents(parameters);

                Inputparameters = parameters;

                if (Inputparameters.InputList.Count > 0)
                {
                    #region LoadingDataOfAllManufacturingOrdersInTheSchedule

                    // Every input order's DocEntry is added to ExcludedMORsDocEntry before any
                    // relations are gathered.
                    foreach (var s in Inputparameters.InputList)
                        ExcludedMORsDocEntry.Add(s.DocEntry);

                    // This map starts empty and is filled by OrganizeAndScheduleAllMors. Its
                    // resource lists then drive the interval removal below.
                    var morsAndTheirResources = new Dictionary<IManufacturingOrder, List<string>>();

                    var scheduleService = new CylaLia.ProcessForce.Scheduling.ScheduleManager.PathRetriver();

                    var pairsBetweenMors = GetAllExtendedRelationsBetweenListOfMors();
                    var oldRelationsBetweenMors = GetAllOldRelationsFromUDO(Inputparameters.InputList);

                    // The cast uses "as", so an input entry that does not implement
                    // IManufacturingOrderTask becomes null in this list.
                    var inputListWithRelations =
                        Inputparameters.InputList.Select(p => p as CylaLia.ProcessForce.Scheduling.Task.IManufacturingOrderTask).ToList();

                    FillRelationsFromStandardParentMor(inputListWithRelations);
                    RemoveRelationsThatAreNotPresentInSchedulingInputList(inputListWithRelations);

                    // Extended pairs and stored relations are merged and de-duplicated, and each
                    // inner list of the result is a group of related orders.
                    var result = scheduleService.GetListOfMorsConsideringAdvancedRelations(inputListWithRelations, pairsBetweenMors.Union(oldRelationsBetweenMors).Distinct().ToList());

                    if (UpdateLevelsAndInitialDates)
                    {
                        // If any group holds something other than exactly one order, levels flow
                        // from the task interfaces onto the order objects. If every group is a
                        // single order, they flow the other way.
                        if (result.Any(a => a.Count != 1))
                        {
                            MapLevelsFromInterfacesToManufatucturingObjectsAndOrder(result);
                        }
                        else
                        {
                            MapLevelsFromManufacturingOrderObjectsToInterfaces(result);
                        }
                        IncrementLevelsIfTheyAreStartedFromZero(result);
                    }
                    var listOfChangedMORS = result.Select(j => j.Select(k => k as IManufacturingOrder).ToList()).ToList();
                    UnifyPropertiesUsedToScheduleWithinTheGroups(listOfChangedMORS);

                    // Groups are ranked by the highest U_Priority among their lowest-level orders
                    // only. Example: levels 2, 2 and 3 with priorities 5, 8 and 9 give the group
                    // the key 8, and the level-3 order's 9 is ignored. Higher keys come first.
                    listOfChangedMORS = listOfChangedMORS.OrderByDescending(x => x.Where(y => (y as ManufacturingOrder).Level == x.Min(z => (z as ManufacturingOrder).Level)).ToList().Max(a => a.U_Priority)).ToList();

                    // The flattened list keeps the ranked group order, and every resource and
                    // frozen-order lookup below reads from it.
                    var orderedList = new List<IManufacturingOrder>();
                    foreach (var singleGroup in listOfChangedMORS)
                    {
                        orderedList.AddRange(singleGroup);
                        foreach (var mo in singleGroup)
                        {
                            var m = mo;
                            // An order in the wrong status is skipped silently and stays in the
                            // schedule without a quantity refresh. A frozen resource only shows a
                            // warning, and never on a DI connection.
                            try
                            {
                                UpdateQuantityForResource(ref m, new SchedulingContainer(false), true, false);
                            }   
                            catch(CannotRescheduleManufacturingOrderNotCorrectStatusesException)
                            {}
                            catch (CannotRescheduleFreezeRscException e)
                            {
                                if(ConnectionHolder.ConType != ConnectionType.DI)
                                {
                                    ConnectionHolder.Application.StatusBar.SetText(e.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                                }
                            }
                        }
                    }
                    
                    var resources = new List<string>();

                    resourceAndItsLinkedTools = new Dictionary<string, List<ResourceAlternative>>();
                    // When the configuration value is "Y", alternative resources are gathered and
                    // de-duplicated. Otherwise the list is the resource codes of filled routing
                    // rows, and duplicates are kept.
                    if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_UseRscBlc") == "Y")
                    {
                        SetAlternativeResources(orderedList, out resources);
                        resources = resources.Distinct().ToList();
                    }
                    else
                    {
                        resources = orderedList.SelectMany(a => a.RoutingOperationResources.Where(p => (p as ChildBeans).IsRowFilled()).Select(b => b.U_RscCode).ToList()).ToList();
                    }
                    resourceAndItsLinkedTools = GetAllLinkedTools(resources);

                    // An order counts as frozen when its header is frozen or any filled resource
                    // row is frozen.
                    var listOfFrozenMORS = orderedList.Where(z => z.U_Freeze == YesNoType.Yes || z.RoutingOperationResources.Any(r => (r as ChildBeans).IsRowFilled() && r.U_Freeze == YesNoType.Yes)).ToArray();

                    // Schedulers cover every routing resource code, including codes from rows that
                    // are not filled, plus the chosen resources and the linked tool resources.
                    // Empty codes are dropped and duplicates removed, and the company's current
                    // date and time is passed as well.
                    LoadSchedulersForAllPotentialResources(
                        orderedList.SelectMany(x => x.RoutingOperationResources.Select(y => y.U_RscCode)).ToList()
                            .Concat(resources.Concat(resourceAndItsLinkedTools.SelectMany(a => a.Value.Select(b => b.Resource)).ToList()))
                            .Except(new List<string>() { "" })
                            .Distinct()
                            .ToList(),
                        ConnectionHolder.GetCompanyDateTime(Token),
                        listOfFrozenMORS);


                    #endregion

                    OrganizeAndScheduleAllMors(morsAndTheirResources, listOfChangedMORS);
                    #region Removal of dirty bit
                    // Intervals are removed for each resource recorded per order while scheduling.
                    foreach (var element in morsAndTheirResources)
                    {
                        foreach (var resource in element.Value)
                        {
                            RemoveIntervals(resource);
                        }
                    }
                    #endregion

                    // Results go into a new object, not into this.results, which was reset at the
                    // start.
                    var r = new ScheduleResults();
                    foreach (var o4 in listOfChangedMORS)
                    {
                        // Groups keep their priority order, and within each group orders are added
                        // in ascending level.
                        foreach (var o in o4.OrderBy(p => (p as CylaLia.ProcessForce.Scheduling.Task.IManufacturingOrderTask).Level).ToList())
                        {
                            this.AddMorAndItsChildsRecursively(ref r.Results, o);
                        }
                    }
                    schedulingWithParametersGuard = false;
                    return r;
                }
                
                return new ScheduleResults();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
