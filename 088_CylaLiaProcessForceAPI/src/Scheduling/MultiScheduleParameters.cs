/*
 * Gathers manufacturing orders for a scheduling run, links each order to its parents in the same
 * list, and orders the list so that every parent comes before its children. Orders can be added
 * directly, under a parent already in the list, or generated by CreateLowerlevelChildren from a
 * parent's filled rows. That generation uses two per-instance caches so each item and revision
 * pair is queried only once. UpdateParents then links existing documents through their parent
 * DocEntry and the @CT_PF_OMAR relation table. It next assigns levels through the scheduling
 * manager, rebuilds InputList in parent-then-children order and calculates the extra result fields
 * for every order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public class MultiScheduleParameters
    {
        /// <summary>
        /// Working set of orders, which SortMor replaces with a reordered list; every entry is cast
        /// to ManufacturingOrder throughout, so only that concrete type may be added.
        /// </summary>
        internal List<IManufacturingOrder> InputList;

        /// <summary>
        /// The token is stored before the config query because every later query in this class uses
        /// it.
        /// </summary>
        public MultiScheduleParameters(string tokem)
        {
            FromMRP = false;
            Token = tokem;
            InputList = new List<IManufacturingOrder>();
            // Reads U_OptFreezeScheduling from @CT_PF_CONFIG; only "Y", in any letter case, turns
            // OptimizeLocked on.
            OptimizeLocked = QueryManager
                .ExecuteSimpleQuery<string>(
                    Token,
                    "@CT_PF_CONFIG",
                    "U_OptFreezeScheduling")
                .Equals("Y", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// The empty initializer runs before the constructor body, which then overwrites it with
        /// the given token.
        /// </summary>
        public string Token = string.Empty;
        /// <summary>
        /// When true, CreateLowerlevelChildren returns at once and adds nothing.
        /// </summary>
        public bool FromMRP { get; set; }

        public bool OptimizeLocked { get; set; }

        /// <summary>
        /// Caches the BOM code per item and revision pair for the lifetime of this instance.
        /// </summary>
        private ConcurrentDictionary<ItemRev, string> bomCodes = new ConcurrentDictionary<ItemRev, string>();

        /// <summary>
        /// Caches the phantom flag per item and revision pair, filled by IsPhantom.
        /// </summary>
        private ConcurrentDictionary<ItemRev, bool> phantomsHasBom = new ConcurrentDictionary<ItemRev, bool>();

        /// <summary>
        /// Returns the cached BOM code, or looks it up once and caches it, so an empty result is
        /// also cached and not queried again.
        /// </summary>
        private string GetBOMCode(string itemCode, string revision)
        {
            var key = new ItemRev
            {
                ItemCode = itemCode,
                Revision = revision
            };

            if (bomCodes.TryGetValue(
                key,
                out string value))
                return value;

            value = ItemUtils.Technology.GetBomCode(Token, itemCode, revision);

            // TryAdd keeps the first stored value if another thread cached the same key in the
            // meantime.
            bomCodes.TryAdd(
                key,
                value);

            return value;
        }

        /// <summary>
        /// A pair counts as phantom only when U_MatPhantom is exactly "Y" for the row whose
        /// U_ParentItemCode is the item and whose U_Code is the revision; this match is
        /// case-sensitive, unlike the config check in the constructor.
        /// </summary>
        private bool IsPhantom(string itemCode, string revision)
        {
            var key = new ItemRev
            {
                ItemCode = itemCode,
                Revision = revision
            };

            if (phantomsHasBom.TryGetValue(
                key,
                out var value))
                return value;

            value = QueryManager.ExecuteSimpleQuery<string>(
                Token,
                "@CT_PF_IDT1",
                "U_MatPhantom",
                new[]
                {
                    "U_ParentItemCode",
                    "U_Code"
                },
                new object[]
                {
                    itemCode,
                    revision
                }) == "Y";

            phantomsHasBom.TryAdd(
                key,
                value);

            return value;
        }

        /// <summary>
        /// For each order, creates child orders covering the shortfall of every filled row that is
        /// neither phantom nor without a BOM, then appends each child and the orders returned for
        /// it.
        /// </summary>
        public void CreateLowerlevelChildren()
        {
            if (FromMRP)
                return;

            // Iterates over a snapshot because the loop appends to InputList, so children created
            // here are not expanded again by this loop.
            foreach (var item in InputList.ToArray())
            {
                var allChecingRows = (item.Items
                    .Where(
                    p => ((ManufacturingOrderItems)p).IsRowFilled()));

                // Existing children of this order, matched by the parent object itself and taken
                // once per order, before any rows are processed.
                var tempMors = InputList
                    .Where(
                    p => ((ManufacturingOrder)p).Parents.Any(
                    r => r == item)).ToArray();

                foreach (var checingRow in allChecingRows)
                {
                    var isAdded = tempMors.Any(
                        p => p.U_ItemCode == checingRow.U_ItemCode
                        && p.U_Revision == checingRow.U_Revision);

                    double qty = 0;

                    if (isAdded)
                    {
                        // Only the shortfall is created: if a row needs 10 and existing children
                        // for that item and revision total 4, a child of 6 follows; a total of 10
                        // or more skips the row.
                        qty = tempMors
                            .Where(
                            p => p.U_ItemCode == checingRow.U_ItemCode
                            && p.U_Revision == checingRow.U_Revision)
                            .Sum(
                            p => p.U_Quantity);

                        if (qty >= checingRow.U_Result)
                            continue;
                    }

                    if (IsPhantom(
                        checingRow.U_ItemCode,
                        checingRow.U_Revision))
                        continue;

                    string bomCode = GetBOMCode(
                        checingRow.U_ItemCode,
                        checingRow.U_Revision);

                    // Items with no BOM code cannot become a manufacturing order, so the row is
                    // skipped.
                    if (string.IsNullOrEmpty(bomCode))
                        continue;

                    var morChild = (IManufacturingOrder)
                        API.Core.Factory.UdoFactoryClass
                        .CreateDocument(Token, ObjectTypes.ManufacturingOrder);

                    ((ManufacturingOrder)morChild).Parents.Add(item);
                    morChild.U_BOMCode = bomCode;
                    morChild.U_Quantity = checingRow.U_Result - qty;
                    morChild.U_SchedulingMtd = item.U_SchedulingMtd;
                    ((ManufacturingOrder)morChild).Create = true;
                    ((ManufacturingOrder)morChild).Level = ((ManufacturingOrder)item).Level + 1;

                    // The child must be finished by the parent's planned start when that start is
                    // set; otherwise it inherits the parent's required date and time.
                    if (item.U_PlannedStartDate > DateTime.MinValue)
                    {
                        morChild.U_RequiredDate = item.U_PlannedStartDate;
                        morChild.U_RequiredTime = item.U_PlannedStartTime;
                    }
                    else
                    {
                        morChild.U_RequiredDate = item.U_RequiredDate;
                        morChild.U_RequiredTime = item.U_RequiredTime;
                    }

                    if (((IExtendedUDO)morChild).RecalcRequired())
                        morChild.RecalcFormulas();

                    // Further orders for semi-products of the new child are added right after it,
                    // so they keep the child's position before SortMor runs.
                    var internalMors = ((ManufacturingOrder)morChild)
                        .GetMorListForSemiProductInternal(
                        true,
                        false,
                        1);

                    InputList.Add(morChild);
                    InputList.AddRange(internalMors);
                }
            }
        }

        /// <summary>
        /// The parent must already be in InputList, otherwise a UDOException is thrown; the order
        /// is marked for creation and linked to that parent.
        /// </summary>
        public void Add(IManufacturingOrder mor, IManufacturingOrder parentMor)
        {
            if (!InputList.Contains(parentMor))
                throw new UDOException("Please add parent mor first", "Scheduling");

            ((ManufacturingOrder)mor).Parents.Add(parentMor);
            ((ManufacturingOrder)mor).Create = true;

            InputList.Add(mor);
        }

        public void UpdateParents()
        {
            // Only orders that already exist (Create is false) are linked here, since created
            // orders got their parents when they were added.
            foreach (var item in InputList.Where(p => !((ManufacturingOrder)p).Create))
            {
                // A parent DocEntry of 0 or one outside the list adds no link; when several orders
                // share that DocEntry, the first one is used.
                if (item.U_ParentMorDocEntry != 0 && InputList.Any(
                    p => p.DocEntry == item.U_ParentMorDocEntry))
                {
                    ((ManufacturingOrder)item).Parents.Add(InputList.First(
                        p => p.DocEntry == item.U_ParentMorDocEntry));
                }

                ((ManufacturingOrder)item).Parents.AddRange(
                    GetExtendedRelationsParentsFromInputList(
                        InputList,
                        (ManufacturingOrder)item));
            }

            // The order of these steps matters: levels and sorting need the parent links set
            // above, and the extra fields are calculated on the final sorted list.
            SetLevelsUsingScheduling(InputList.Select(
                x => x as IManufacturingOrderTask).ToList());
            
            SortMor();
            InitInternalAndDeliveryInformations();
        }

        /// <summary>
        /// Passes the orders to the scheduling manager, which fills standard parent relations,
        /// builds groups that also follow advanced relations with no excluded pairs, and writes the
        /// resulting levels back onto the order objects.
        /// </summary>
        internal void SetLevelsUsingScheduling(List<IManufacturingOrderTask> mors)
        {
            var pathRetriver = new PathRetriver();

            ScheduleManager.FillRelationsFromStandardParentMor(mors);

            var newMorList = pathRetriver
                .GetListOfMorsConsideringAdvancedRelations(
                    mors,
                    new List<Tuple<int, int>>());

            ScheduleManager.MapLevelsFromInterfacesToManufatucturingObjectsAndOrder(newMorList);

            mors = newMorList.SelectMany(
                x => x.Select(
                    q => q
                )
            ).ToList();
        }

        private List<IManufacturingOrder> GetExtendedRelationsParentsFromInputList(
            List<IManufacturingOrder> list,
            ManufacturingOrder manufacturingOrder)
        {
            List<IManufacturingOrder> parentIMORs = new List<IManufacturingOrder>();
            var qm = new QueryManager
            {
                SimpleTableName = "@CT_PF_OMAR"
            };

            qm.SetSimpleResultFields("U_ParentDocEntry");
            qm.SetSimpleWhereFields("U_ChildDocEntry");
            qm.AddParameter(
                "docEntry",
                manufacturingOrder.DocEntry);

            using (var recordSet = qm.ExecuteSimpleParameters(
                Token,
                manufacturingOrder.DocEntry))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    // A record that throws while being read or matched is skipped, and MoveNext
                    // still runs, so the loop always reaches the next record.
                    try
                    {
                        string docEntry = recordSet.Fields.Item("U_ParentDocEntry")
                            .Value.ToString();

                        // DocEntry values are compared as strings because the field value is read
                        // through ToString.
                        if (list.Any(
                            r => r.DocEntry.ToString() == docEntry))
                        {
                            parentIMORs.Add(
                                list.Where(
                                r => r.DocEntry.ToString() == docEntry)
                                .First());
                        }
                    }
                    catch (Exception)
                    {

                    }
                    recordSet.MoveNext();
                }
            }

            return parentIMORs;
        }

        /// <summary>
        /// Calculates the additional schedule result fields for every mor in the input list.
        /// </summary>
        public void InitInternalAndDeliveryInformations()
        {
            foreach (var mor in InputList)
            {
                ((ManufacturingOrder)mor).CalculateScheduleResultAdditionalFields();
            }
        }

        /// <summary>
        /// Sort mors and group childs with parents
        /// </summary>
        public void SortMor()
        {
            // Roots are orders with no parents, ordered by sales order line number; each root is
            // then followed by its descendants, depth first.
            List<IManufacturingOrder> outputList = InputList
                .Where(
                    a => ((ManufacturingOrder)a).Parents.Count == 0)
                .OrderBy(
                    p => p.SalesOrders.U_LineNo)
                .ToList();

            List<IManufacturingOrder> finalList = new List<IManufacturingOrder>();

            foreach (var mor in outputList)
            {
                AddMorAndItsChildsRecirsively(
                    ref finalList,
                    mor);
            }

            // Orders that appear under more than one parent keep only the position of the first
            // parent visited.
            InputList = finalList;
        }

        /// <summary>
        /// Appends the order, then its children in their InputList order, each followed by its own
        /// subtree; it searches the old InputList, because SortMor replaces it only after all roots
        /// are done.
        /// </summary>
        private void AddMorAndItsChildsRecirsively(
            ref List<IManufacturingOrder> finalList,
            IManufacturingOrder mor)
        {
            finalList.Add(mor);
            if (InputList.Any(
                a => ((ManufacturingOrder)a).Parents.Contains(mor)))
            {
                foreach (var item in InputList
                    .Where(
                    a => ((ManufacturingOrder)a).Parents.Contains(mor))
                    .ToList())
                {
                    if (!finalList.Contains(item))
                    {
                        AddMorAndItsChildsRecirsively(
                            ref finalList,
                            item);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the order to the list unless it is already there, placing it directly before the
        /// first entry that names it as parent, by U_ParentMorDocEntry or a Parents DocEntry, so a
        /// parent precedes its children.
        /// </summary>
        public void AddParentRecursive(
            ref List<IManufacturingOrder> list,
            IManufacturingOrder mor)
        {
            IManufacturingOrder morToAdd = mor;

            if (!list.Contains(morToAdd))
            {
                if (list.Any(
                    p => ((ManufacturingOrder)p).U_ParentMorDocEntry == morToAdd.DocEntry
                         || ((ManufacturingOrder)p).Parents.Any(
                             r => r.DocEntry == morToAdd.DocEntry)))
                {
                    foreach (var item in list.Where(
                        p => (((ManufacturingOrder)p).U_ParentMorDocEntry == morToAdd.DocEntry
                               || ((ManufacturingOrder)p).Parents.Any(a => a.DocEntry == morToAdd.DocEntry)))
                        .ToList())
                    {
                        AddParentRecursive(
                            ref list,
                            item);
                    }
                    int indexToAdd = list.FindIndex(p => ((ManufacturingOrder)p).U_ParentMorDocEntry ==
                                                         morToAdd.DocEntry
                                                         || ((ManufacturingOrder)p).Parents.Any(a =>
                                                             a.DocEntry ==
                                                             morToAdd.DocEntry));
                    // For example, with list [B, C] where B names A as parent, adding A gives [A,
                    // B, C]; with no such entry, A is simply appended.
                    list.Insert(indexToAdd, morToAdd);
                }
                else
                {
                    list.Add(morToAdd);
                }
            }
        }

        /// <summary>
        /// True when a is b itself or any descendant of b in InputList.
        /// </summary>
        private bool IsChildOF(IManufacturingOrder a, IManufacturingOrder b)
        {
            return GetCollectionRec(b).Contains(a);
        }

        /// <summary>
        /// Returns the order followed by all its descendants, found through the Parents links of
        /// InputList entries; an order reachable along two paths appears twice.
        /// </summary>
        private List<IManufacturingOrder> GetCollectionRec(IManufacturingOrder item)
        {
            List<IManufacturingOrder> list = new List<IManufacturingOrder>();

            list.Add(item);

            foreach (var kid in InputList.Where(p => ((ManufacturingOrder)p).Parents.Any(
                r => r == item)).ToList())
            {
                list.AddRange(GetCollectionRec(kid));
            }

            return list;
        }

        /// <summary>
        /// Level is the longest chain of parents found in InputList, matched by DocEntry; orders
        /// with no parents, or with parents outside the list, get 0.
        /// </summary>
        private int GetLevel(ManufacturingOrder mor)
        {
            if ((mor.Parents != null) && (mor.Parents.Count > 0))
            {
                List<int> levelList = new List<int>();

                foreach (ManufacturingOrder parent in mor.Parents.Select(
                    p => p as ManufacturingOrder).ToList())
                {
                    if (InputList.Any(z => z.DocEntry == parent.DocEntry))
                    {
                        // For example, with A as root, B as child of A, and C as child of both A
                        // and B, C gets max(0 + 1, 1 + 1) = 2.
                        levelList.Add(GetLevel(InputList.Where(
                        z => z.DocEntry == parent.DocEntry).Select(
                        z => z as ManufacturingOrder).FirstOrDefault()) + 1);
                    }
                }

                if (levelList.Count > 0)
                {
                    return levelList.Max();
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Appends without linking any parent or setting Create, so UpdateParents treats the order
        /// as an existing document.
        /// </summary>
        public void Add(IManufacturingOrder mor)
        {
            InputList.Add(mor);
        }

        /// <summary>
        /// Add IEnumerable of mors to Input list
        /// </summary>
        public void AddRange(IEnumerable<IManufacturingOrder> mors)
        {
            InputList.AddRange(mors);
        }
    }
}
