using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Relations between manufacturing orders, levels and the start values of a multi-order run.
    /// Written for this port from the callers in Schedule(MultiScheduleParameters),
    /// MultiScheduleParameters and OrganizeAndScheduleAllMors (the original bodies are not in the
    /// sources).
    ///
    /// Relation pairs follow PathRetriver.GetListOfMorsConsideringAdvancedRelations of
    /// CylaLia.ProcessForce.Scheduling: Item1 is the order that must be finished first (the child,
    /// which makes a component) and Item2 the order that follows it (the parent). Item1 gets Item2
    /// as a successor, Item2 gets Item1 as a predecessor, and orders without successors get level 1.
    /// </summary>
    public partial class ScheduleManager
    {
        /// <summary>
        /// Puts every order of the run on a usable start point before levels are worked out:
        /// a missing planned start becomes the company's current date and time, the recommendation
        /// start takes the planned start (forward scheduling of root orders starts from it), a
        /// child with parents in the run is required when its earliest parent is planned to start,
        /// and a backward order without a planned end ends at its required date and time.
        /// </summary>
        private void WriteAllPlanningTimesAccordingToParents(MultiScheduleParameters parameters)
        {
            if (parameters == null || parameters.InputList == null || parameters.InputList.Count == 0)
                return;

            DateTime now = ConnectionHolder.GetCompanyDateTime(Token);

            foreach (var mor in parameters.InputList)
            {
                // Frozen orders keep every date they have.
                if (mor.U_Freeze == Enumerators.YesNoType.Yes)
                    continue;

                DateTime start = mor.U_PlannedStartDate.IsValidDate()
                    ? GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime)
                    : now;
                if (!mor.U_PlannedStartDate.IsValidDate())
                {
                    mor.U_PlannedStartDate = start;
                    mor.U_PlannedStartTime = start;
                }

                mor.U_RecommendationStartDate = start;
                mor.U_RecommendationStartTime = start;
            }

            foreach (var mor in parameters.InputList)
            {
                if (mor.U_Freeze == Enumerators.YesNoType.Yes)
                    continue;

                var parents = GetParentsInList(mor, parameters.InputList);
                var plannedParents = parents.Where(p => p.U_PlannedStartDate.IsValidDate()).ToList();
                // A child is needed when its first parent starts.
                if (plannedParents.Any())
                {
                    DateTime required = plannedParents.Min(p => GetDateTime(p.U_PlannedStartDate, p.U_PlannedStartTime));
                    mor.U_RequiredDate = required;
                    mor.U_RequiredTime = required;
                }

                if (mor.U_SchedulingMtd == PF_MORSchedulingMthd.Backward && !mor.U_PlannedEndDate.IsValidDate()
                    && mor.U_RequiredDate.IsValidDate())
                {
                    DateTime end = GetDateTime(mor.U_RequiredDate, mor.U_RequiredTime);
                    mor.U_PlannedEndDate = end;
                    mor.U_PlannedEndTime = end;
                }
            }
        }

        /// <summary>
        /// The parents of an order found in the list: the in-memory Parents and the order named by
        /// U_ParentMorDocEntry, each once.
        /// </summary>
        private static List<IManufacturingOrder> GetParentsInList(IManufacturingOrder mor, IList<IManufacturingOrder> list)
        {
            var result = new List<IManufacturingOrder>();
            var parents = (mor as ManufacturingOrder)?.Parents;
            if (parents != null)
            {
                foreach (var parent in parents)
                {
                    if (list.Contains(parent) && !result.Contains(parent))
                        result.Add(parent);
                }
            }

            if (mor.U_ParentMorDocEntry != 0)
            {
                var standardParent = list.FirstOrDefault(p => p.DocEntry == mor.U_ParentMorDocEntry);
                if (standardParent != null && standardParent != mor && !result.Contains(standardParent))
                    result.Add(standardParent);
            }

            return result;
        }

        /// <summary>
        /// Extended relations (@CT_PF_OMAR) between the saved orders of the run, as
        /// (child DocEntry, parent DocEntry) pairs. Unsaved orders (DocEntry 0) have none.
        /// </summary>
        private List<Tuple<int, int>> GetAllExtendedRelationsBetweenListOfMors()
        {
            var result = new List<Tuple<int, int>>();
            if (Inputparameters == null)
                return result;

            var docEntries = Inputparameters.InputList.Where(p => p.DocEntry > 0).Select(p => p.DocEntry.ToString()).Distinct().ToList();
            if (!docEntries.Any())
                return result;

            using (var recordset = Queries.Query.SchedulingQueries.GetAllExtendedRelationsBetweenListOfMors(Token, docEntries))
            {
                ReadRelationPairs(recordset, result);
            }

            return result;
        }

        /// <summary>
        /// Relations stored for the saved orders of the list (standard and extended, as
        /// SchedulingQueries.GetAllRelationsBulk returns them), as (child DocEntry, parent DocEntry)
        /// pairs.
        /// </summary>
        private List<Tuple<int, int>> GetAllOldRelationsFromUDO(List<IManufacturingOrder> inputList)
        {
            var result = new List<Tuple<int, int>>();
            var docEntries = inputList.Where(p => p.DocEntry > 0).Select(p => p.DocEntry).Distinct().ToList();
            if (!docEntries.Any())
                return result;

            using (var recordset = Queries.Query.SchedulingQueries.GetAllRelationsBulk(Token, docEntries))
            {
                ReadRelationPairs(recordset, result);
            }

            return result;
        }

        /// <summary>
        /// Reads U_ChildDocEntry and U_ParentDocEntry from each row, as ManufacturingOrder's
        /// relation walks do. Rows with an empty side are skipped.
        /// </summary>
        private static void ReadRelationPairs(CylaLia.Core.DI.Database.CTRecordset recordset, List<Tuple<int, int>> result)
        {
            for (int i = 0; i < recordset.RecordCount; i++)
            {
                int childDocEntry;
                int parentDocEntry;
                Int32.TryParse(Convert.ToString(recordset.Fields.Item("U_ChildDocEntry").Value), out childDocEntry);
                Int32.TryParse(Convert.ToString(recordset.Fields.Item("U_ParentDocEntry").Value), out parentDocEntry);

                if (childDocEntry != 0 && parentDocEntry != 0)
                {
                    var pair = Tuple.Create(childDocEntry, parentDocEntry);
                    if (!result.Contains(pair))
                        result.Add(pair);
                }

                recordset.MoveNext();
            }
        }

        /// <summary>
        /// Links every order to its standard parents found in the list (the in-memory Parents and
        /// U_ParentMorDocEntry): the child gets the parent as a successor and the parent the child
        /// as a predecessor. Null relation lists are created first, and links already there are not
        /// added twice.
        /// </summary>
        internal static void FillRelationsFromStandardParentMor(List<IManufacturingOrderTask> mors)
        {
            foreach (var task in mors)
            {
                if (task.Predacessor == null)
                    task.Predacessor = new List<IManufacturingOrderTask>();
                if (task.Sucessors == null)
                    task.Sucessors = new List<IManufacturingOrderTask>();
            }

            var orders = mors.OfType<IManufacturingOrder>().ToList();
            foreach (var child in orders)
            {
                var childTask = child as IManufacturingOrderTask;
                foreach (var parent in GetParentsInList(child, orders))
                {
                    var parentTask = parent as IManufacturingOrderTask;
                    if (parentTask == null || parentTask == childTask)
                        continue;

                    if (!childTask.Sucessors.Contains(parentTask))
                        childTask.Sucessors.Add(parentTask);
                    if (!parentTask.Predacessor.Contains(childTask))
                        parentTask.Predacessor.Add(childTask);
                }
            }
        }

        /// <summary>
        /// Drops predecessors and successors that are not part of the run, so only the orders
        /// being scheduled are waited for.
        /// </summary>
        private void RemoveRelationsThatAreNotPresentInSchedulingInputList(List<IManufacturingOrderTask> inputList)
        {
            foreach (var task in inputList)
            {
                if (task.Predacessor == null)
                    task.Predacessor = new List<IManufacturingOrderTask>();
                else
                    task.Predacessor.RemoveAll(p => !inputList.Contains(p));

                if (task.Sucessors == null)
                    task.Sucessors = new List<IManufacturingOrderTask>();
                else
                    task.Sucessors.RemoveAll(p => !inputList.Contains(p));
            }
        }

        /// <summary>
        /// Forward scheduling walks the levels down to 1 only, so a group whose lowest level is 0
        /// or less is moved up until it starts at 1. Both the interface level and the order's own
        /// level are moved.
        /// </summary>
        private void IncrementLevelsIfTheyAreStartedFromZero(List<List<IManufacturingOrderTask>> groups)
        {
            foreach (var group in groups)
            {
                if (!group.Any())
                    continue;

                int minLevel = group.Min(p => p.Level);
                if (minLevel > 0)
                    continue;

                int shift = 1 - minLevel;
                foreach (var task in group)
                {
                    task.Level += shift;
                    var mor = task as ManufacturingOrder;
                    if (mor != null)
                        mor.Level = task.Level;
                }
            }
        }

        /// <summary>
        /// Gives every order of a group the scheduling method the group is scheduled with:
        /// backward when any level 1 order of the group is backward (as OrganizeAndScheduleAllMors
        /// decides), forward otherwise. The field is written without validation, as the other
        /// scheduling method changes of the scheduler are.
        /// </summary>
        private void UnifyPropertiesUsedToScheduleWithinTheGroups(List<List<IManufacturingOrder>> groups)
        {
            foreach (var group in groups)
            {
                if (!group.Any())
                    continue;

                var method = group.Any(p => (p as IManufacturingOrderTask).Level == 1 && p.U_SchedulingMtd == PF_MORSchedulingMthd.Backward)
                    ? PF_MORSchedulingMthd.Backward
                    : PF_MORSchedulingMthd.Forward;

                ChangeSchedulingMethod(group.Where(p => p.U_Freeze != Enumerators.YesNoType.Yes).ToList(), method);
            }
        }

        private void ChangeSchedulingMethod(List<IManufacturingOrder> mors, PF_MORSchedulingMthd method)
        {
            foreach (var mor in mors)
                ChangeSchedulingMethod(mor, method);
        }

        private void ChangeSchedulingMethod(IManufacturingOrder mor, PF_MORSchedulingMthd method)
        {
            if (mor.U_SchedulingMtd == method)
                return;

            var order = mor as ManufacturingOrder;
            if (order != null)
                order.FieldDictionary["U_SchedulingMtd"].SetValueWithoutValidation(method);
            else
                mor.U_SchedulingMtd = method;
        }

        /// <summary>
        /// The order and all of its predecessors (the orders it waits for), each once, leaving out
        /// the orders in alreadyScheduled.
        /// </summary>
        private List<IManufacturingOrder> GetPredacessorsMOTree(IManufacturingOrder mo, List<IManufacturingOrder> alreadyScheduled)
        {
            var result = new List<IManufacturingOrder>();
            AddPredacessorsRecursively(mo, alreadyScheduled, result);
            return result;
        }

        private void AddPredacessorsRecursively(IManufacturingOrder mo, List<IManufacturingOrder> alreadyScheduled, List<IManufacturingOrder> result)
        {
            if (mo == null || result.Contains(mo) || alreadyScheduled.Contains(mo))
                return;

            result.Add(mo);
            var predacessors = (mo as IManufacturingOrderTask)?.Predacessor;
            if (predacessors == null)
                return;

            foreach (var predacessor in predacessors)
                AddPredacessorsRecursively(predacessor as IManufacturingOrder, alreadyScheduled, result);
        }

        /// <summary>
        /// Adds the order and then, depth first, the orders it waits for, each once. Groups are
        /// passed level 1 first, so a parent comes before its children in the results.
        /// </summary>
        private void AddMorAndItsChildsRecursively(ref List<IManufacturingOrder> results, IManufacturingOrder mor)
        {
            if (mor == null || results.Contains(mor))
                return;

            results.Add(mor);
            var predacessors = (mor as IManufacturingOrderTask)?.Predacessor;
            if (predacessors == null)
                return;

            foreach (var child in predacessors.OfType<IManufacturingOrder>().ToList())
                AddMorAndItsChildsRecursively(ref results, child);
        }
    }
}
