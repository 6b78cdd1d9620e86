/*
 * Edits the wizard's Sources and Orders rows and turns its order lines into manufacturing order
 * objects for multi-scheduling. SetAllAsCreate, RemoveSources and RemoveAllSources change rows and
 * then call Update to persist the change. GetManufacturingOrders takes each parent or indirect
 * parent line, loads or creates its order, then recursively adds child lines linked through
 * Relations. All orders share one data-loading provider and a concurrent dictionary keyed by
 * wizard line number. The built dictionary and schedule parameters are kept in fields and returned
 * directly when _materializedManufacturingOrders is set, while SetProgress reports progress
 * throughout.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        public void SetAllAsCreate(bool AsCreate)
        {
            try
            {
                Orders.ToList().ForEach(order => order.U_Create = AsCreate ? YesNoType.Yes : YesNoType.No);
                // Every order line's U_Create flag is set to Yes or No before this single Update
                // writes the change.
                Update();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void RemoveSources(List<int> sourcesToRemove)
        {
            try
            {
                // Positions of rows whose U_LineNum is listed are deleted from highest to lowest,
                // so each deletion leaves earlier positions unchanged. Deleting positions 1 and 3
                // from rows 0..4 in ascending order would remove old row 1 and then old row 4,
                // because old row 3 has moved to position 2.
                Sources.Select((s, i) => new { U_LineNum = s.U_LineNum, i })
                    .Where(s => sourcesToRemove.Contains(s.U_LineNum))
                    .OrderByDescending(o => o.i)
                    .Select(o => o.i)
                    .ToList()
                    .ForEach(i => Sources.DelRowAtPos(i));

                Update();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void RemoveAllSources()
        {
            try
            {
                // The loop runs backwards so each position passed to DelRowAtPos is still valid.
                // With no sources it does not run and only Update is called.
                for (int i = Sources.Count() - 1; i >= 0; i--)
                {
                    Sources.DelRowAtPos(i);
                }
                Update();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private bool GetManufacturingOrders(string Token, out Dictionary<int, IManufacturingOrder> result, out MultiScheduleParameters parameters)
        {
            // A true return means the stored results were reused, and progress jumps to
            // Orders.Count. A false return means they were built now.
            if (_materializedManufacturingOrders)
            {
                result = _manufacturingOrders;
                parameters = _manufacturingOrderScheduleParameters;
                SetProgress(Orders.Count);
                return true;
            }

            MultiScheduleParameters parametersTemp = new MultiScheduleParameters(Token);

            // This is a deferred query, enumerated again by each of the two Parallel.ForEach
            // passes below.
            var parentOrders = Orders.Where(o => o.U_IsParent == YesNoType.Yes || o.U_IsIndirectParent == YesNoType.Yes);
            var includedMors = new ConcurrentDictionary<int, IManufacturingOrder>();
            ConcurrentBag<IManufacturingOrder> morBag = new ConcurrentBag<IManufacturingOrder>();
            var provider = new ManufacturingOrderProductionDataLoadingProvider(Token);
            provider.LoadAdditionalItemsData();
            // The first pass registers every parent's BOM tree with the shared provider. The
            // second pass starts only after the first completes, so every order built there sees
            // all trees. Each pass adds 0.5 progress per parent, so 4 parents add 2 and then 2.
            Parallel.ForEach(parentOrders, item =>
            {
                provider.AddBomsTreeToReferenceDictionary(item.U_ItemCode);
                SetProgress(GetActualProgressValue() + .5);
            });
            Parallel.ForEach(parentOrders, o =>
             {
                 IManufacturingOrder mor;
                 // Lines already Created load their existing document by U_TargetEntry. Other
                 // lines get a new order filled from the line with its sales orders attached.
                 if (o.U_Status == MORWizardOrderStatus.Created)
                 {
                     mor = GetExistingManufacturingOrder(Token, o.U_TargetEntry);
                 }
                 else
                 {
                     mor = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                     (mor as ManufacturingOrder.ManufacturingOrder).DataProvider = provider;
                     FillMorHeader(ref mor, o, true);
                 }
                 morBag.Add(mor);
                 includedMors.TryAdd(o.U_LineNum, mor);
                 AddSubMorsForGivenParent(ref mor, o, ref morBag, ref includedMors, provider);
                 SetProgress(GetActualProgressValue() + .5);
             });
            // The concurrent dictionary is copied into a plain one keyed by wizard line number.
            result = includedMors.ToDictionary(o => o.Key, o => o.Value);
            parametersTemp.InputList.AddRange(morBag.ToArray());

            // Each order passed to scheduling gets a fresh GUID Key.
            foreach (var mortemp in parametersTemp.InputList)
            {
                (mortemp as ManufacturingOrder.ManufacturingOrder).Key = Guid.NewGuid().ToString();
            }

            // Storing both outputs in fields lets a later call return them once
            // _materializedManufacturingOrders is set.
            parameters = parametersTemp;
            _manufacturingOrders = result;
            _manufacturingOrderScheduleParameters = parameters;
            return false;
        }

        private IManufacturingOrder GetExistingManufacturingOrder(string Token, int DocEntry)
        {
            IManufacturingOrder mor = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
            // Any non-zero result from GetByKey is treated as a missing document and raises an
            // exception naming the DocEntry.
            if (mor.GetByKey(DocEntry.ToString()) != 0) throw new Exception(String.Format("Manufacturing Order with DocEntry: {0} don't exists", DocEntry));
            return mor;
        }

        private void AddSubMorsForGivenParent(ref IManufacturingOrder parentMor, IManufacturingOrderWizardOrders wo, ref ConcurrentBag<IManufacturingOrder> morBag, ref ConcurrentDictionary<int, IManufacturingOrder> includedMors, ManufacturingOrderProductionDataLoadingProvider provider)
        {
            // Child lines are those whose relation points to this line as U_ToLineNum. Distinct
            // keeps a child linked by several relations from being visited twice under the same
            // parent.
            var SubWizardOrdersRelations = Relations.Where(o => o.U_ToLineNum == wo.U_LineNum).Select(o => o.U_FromLineNum).Distinct();
            foreach (var subWizardOrder in Orders.Where(o => SubWizardOrdersRelations.Contains(o.U_LineNum)).ToList())
            {
                // Progress rises by 1 for every child visited, including ones already claimed
                // elsewhere.
                SetProgress(GetActualProgressValue() + 1);
                IManufacturingOrder mor;
                IManufacturingOrder actualItemCodeMor = subWizardOrder.U_Status == MORWizardOrderStatus.Created
                    ? GetExistingManufacturingOrder(Token, subWizardOrder.U_TargetEntry)
                    : UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                // TryAdd claims the child line atomically. If another path already claimed it,
                // this parent is only added to the existing order's Parents and its subtree is not
                // walked again. The order made here is discarded in that case.
                if (!includedMors.TryAdd(subWizardOrder.U_LineNum, actualItemCodeMor))
                {
                    (includedMors[subWizardOrder.U_LineNum] as ManufacturingOrder.ManufacturingOrder).Parents.Add(parentMor);
                    continue;
                }
                // A Created child is used as loaded. A new child gets the shared provider and a
                // header without sales orders.
                if (subWizardOrder.U_Status == MORWizardOrderStatus.Created)
                {
                    mor = actualItemCodeMor;
                }
                else
                {

                    mor = actualItemCodeMor;
                    (mor as ManufacturingOrder.ManufacturingOrder).DataProvider = provider;
                    FillMorHeader(ref mor, subWizardOrder);
                }
                (mor as ManufacturingOrder.ManufacturingOrder).Parents.Add(parentMor);
                morBag.Add(mor);
                // The walk goes down with the child as the new parent. Because each line is
                // claimed only once, a line reached again stops the walk, so cyclic relations
                // still end.
                AddSubMorsForGivenParent(ref mor, subWizardOrder, ref morBag, ref includedMors, provider);
            }
        }

        private void FillMorHeader(ref IManufacturingOrder mor, IManufacturingOrderWizardOrders order, bool bAddSalesOrders = false)
        {
            mor.U_BOMCode = order.U_BOMCode;
            mor.U_Quantity = order.U_Quantity;
            mor.U_Priority = order.U_Priority;
            mor.U_Classification = order.U_Classification;
            mor.Series = order.U_Series;
            mor.U_Factor = order.U_Factor;
            mor.U_RequiredDate = order.U_RequiredDate;
            mor.U_RequiredTime = order.U_RequiredTime;
            mor.U_ItemCode = order.U_ItemCode;
            mor.U_Revision = order.U_Revision;
            mor.U_PlannedStartDate = order.U_PlannedStartDate;
            mor.U_PlannedStartTime = order.U_PlannedStartTime;
            mor.U_PlannedEndDate = order.U_PlannedEndDate;
            mor.U_PlannedEndTime = order.U_PlannedEndTime;
            if (mor.U_RtgCode != order.U_RtgCode)
                mor.U_RtgCode = order.U_RtgCode;
            mor.U_Warehouse = order.U_Warehouse;
            mor.U_SchedulingMtd = order.U_SchedulingMtd;
            mor.U_RecommendationStartDate = order.U_RecommendedStartDate;
            mor.U_RecommendationStartTime = order.U_RecommendedStartTime;
            mor.U_RecommendationEndDate = order.U_RecommendedEndDate;
            mor.U_RecommendationEndTime = order.U_RecommendedEndTime;
            mor.U_Status = order.U_OrderStatus;
            (mor as ManufacturingOrder.ManufacturingOrder).Level = order.U_Level;
            // Sales order rows are attached only for top-level parent lines, whose caller passes
            // true.
            if (bAddSalesOrders)
            {
                // Sources of the order's parent document are taken; those with zero or negative
                // selected quantity are skipped.
                foreach (var source in Sources.Where(s => s.U_BaseKey == order.U_ParentKey
                    && s.U_SelectedInvQty > 0).ToList())
                {
                    // The first matching source fills the current row, and each later one adds a
                    // row first. Three sources give fill, add, fill, add, fill: three rows.
                    if (mor.SalesOrders.IsRowFilled())
                    {
                        mor.SalesOrders.Add();
                    }
                    // U_BaseKey is parsed with int.Parse, so a non-numeric key throws a
                    // FormatException.
                    mor.SalesOrders.U_DocEntry = int.Parse(source.U_BaseKey);
                    mor.SalesOrders.U_LineNo = source.U_BaseLineNum;
                    mor.SalesOrders.U_Quantity = source.U_SelectedInvQty;
                    mor.SalesOrders.U_ItemCode = source.U_ItemCode;
                    mor.SalesOrders.U_DocNo = source.U_BaseDocIdentifier;
                }
            }
        }
    }
}
