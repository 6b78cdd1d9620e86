/*
 * Builds manufacturing orders from wizard items and looks up the defaults that feed them, with
 * caches kept on the wizard instance. CreateNewMors makes one order for each quantity that
 * GetSubChildQty returns. It copies the item's fields, derives the required date by subtracting
 * the internal lead time, and adds the order and its semi-product sub-orders to a shared bag.
 * Priorities and BOM codes are loaded lazily, once, for all Sources and then reused; min/max
 * quantities must be loaded by _InitializeMinMaxDictionary before _GetMinMaxOrderQuantities is
 * called. Recommendation trees are built breadth-first from one child query, and the closing
 * properties read and write FieldDictionary entries.
 */
#pragma warning disable 1591
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        /// <summary>
        /// Adds orders to morBag rather than returning them, so several calls can fill the same
        /// ConcurrentBag; that bag keeps no insertion order, so parents and sub-orders are not
        /// guaranteed to come out in sequence.
        /// </summary>
        private void CreateNewMors(string Token, ConcurrentBag<IManufacturingOrder> morBag, ManufacturingOrderProductionDataLoadingProvider provider, WizardItem item)
        {
            var BomCode = item.BOMCode;
            // MinValue and MaxValue stand for a due date that was never set; failing here also
            // keeps the later lead-time subtraction from running on a sentinel date.
            if (item.DueDate == DateTime.MinValue || item.DueDate == DateTime.MaxValue)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_CreateMorFromSORDueDateIsMissingForItem", parameters: (object)item.ItemCode));
            }

            // One order is created for each returned quantity, so a split of the item's quantity
            // yields several orders that share all other fields.
            var quantities = ItemUtils.Technology.GetSubChildQty(Token, item.ItemCode, item.Quantity);
            foreach (var qty in quantities)
            {
                ManufacturingOrder.ManufacturingOrder mor = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                mor.Key = item.Key;
                mor.DataProvider = provider;
                mor.Create = true;
                mor.U_BOMCode = BomCode;
                mor.U_Quantity = qty;
                mor.U_Warehouse = item.WhsCode;
                mor.U_Project = item.Project;
                mor.U_Classification = item.Classification;
                mor.Level = 1;
                // Series 0 means none was assigned, so the default series is applied; sub-orders
                // later copy this series.
                if (mor.Series == 0)
                {
                    mor.SetDefaultSeries();
                }
                // Priority 0 is treated as "not given" and leaves the order's own priority
                // untouched.
                if (item.Priority != 0)
                {
                    mor.U_Priority = item.Priority;
                }
                // The original delivery time adds only the hour and minute of DueTime; for
                // example, DueTime 14:30 gives DueDate plus 14 hours and 30 minutes, with any
                // seconds dropped.
                mor.OriginalDeliveryDateTime = item.DueDate.AddHours(item.DueTime.Hour).AddMinutes(item.DueTime.Minute);
                // The delivery date keeps the bare due date without the time, and the required
                // date below is derived from it.
                mor.DeliveryDateTime = item.DueDate;
                // With no card code an empty string is passed, so the lead time is looked up
                // without a business partner.
                if (string.IsNullOrEmpty(item.CardCode))
                {
                    mor.InternalLeadTime = SchedulingQueries.GetValueOfInternalLeadTime(Token,
                        string.Empty, item.ItemCode, item.Revision, item.WhsCode, mor.OriginalDeliveryDateTime.Value, trueForFutureFalseForPast: false);
                }
                else
                {
                    mor.InternalLeadTime = SchedulingQueries.GetValueOfInternalLeadTime(Token,
                        item.CardCode, item.ItemCode, item.Revision, item.WhsCode, mor.OriginalDeliveryDateTime.Value, trueForFutureFalseForPast: false);
                }

                // A MinValue delivery date is passed through as is, because subtracting a lead
                // time from it would fall below DateTime.MinValue and throw; otherwise, for
                // example, a two-day lead time moves the required date two days earlier.
                DateTime requiredDate = mor.DeliveryDateTime.Value == DateTime.MinValue ? mor.DeliveryDateTime.Value : mor.DeliveryDateTime.Value - mor.InternalLeadTime.Value;
                mor.U_RequiredDate = requiredDate;
                mor.U_RequiredTime = requiredDate;
                mor.U_SchedulingMtd = item.SchedulingMethod;
                // Backward scheduling pins the planned end to the required date; any other method
                // pins the planned start to the company's current date and time instead.
                if (mor.U_SchedulingMtd == PF_MORSchedulingMthd.Backward)
                {
                    mor.U_PlannedEndDate = requiredDate;
                    mor.U_PlannedEndTime = requiredDate;
                }
                else
                {
                    var now = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDateTime(Token);
                    mor.U_PlannedStartDate = now;
                    mor.U_PlannedStartTime = now;
                }
                // The sales-order link is filled only when the base type is "17" and the base key
                // parses as an integer; otherwise the link is left empty and no error is raised.
                if (item.BaseType == "17" && !string.IsNullOrEmpty(item.BaseKey) && int.TryParse(item.BaseKey, out int baseKey))
                {
                    mor.SalesOrders.U_DocEntry = baseKey;
                    mor.SalesOrders.U_ItemCode = item.ItemCode;
                    mor.SalesOrders.U_ItemName = item.ItemName;
                    mor.SalesOrders.U_Quantity = qty;
                    // A missing base line number is stored as 0.
                    mor.SalesOrders.U_LineNo = item.BaseLineNum ?? 0;
                    mor.SalesOrders.U_DocNo = item.BaseDocIdentifier;
                    mor.SalesOrders.U_WhsCode = item.WhsCode;
                }
                // Formulas are recalculated only when the order reports that it needs it, before
                // sub-orders are derived from the current values.
                if (mor.RecalcRequired())
                {
                    mor.RecalcFormulas();
                }
                System.Collections.Generic.List<IManufacturingOrder> morsub = mor.GetMorListForSemiProductInternal(true, false, 1.0);
                // The parent order goes into the bag before its sub-orders.
                morBag.Add(mor);
                morsub.ForEach(sub =>
                {
                    // Sub-orders without a series take the parent's series, which was set above if
                    // it was 0.
                    if (sub.Series == 0)
                    {
                        sub.Series = mor.Series;
                    }
                    morBag.Add(sub);
                });

                // Schedule fields for sub-orders are calculated only after every sub-order is in
                // the bag; the cast requires each entry to be the concrete ManufacturingOrder
                // type.
                foreach (var order in morsub)
                {
                    {
                        ((ManufacturingOrder.ManufacturingOrder)order).CalculateScheduleResultAdditionalFields();
                    }
                }
            }
        }
        /// <summary>
        /// Returns 0 for an empty code or a code with no loaded priority, the same value
        /// CreateNewMors treats as "no priority".
        /// </summary>
        private int GetDefaultPriorityForBp(string Token, string BPCode)
        {
            if (!string.IsNullOrEmpty(BPCode))
            {
                if (DefaultPriorityForBPs(Token).TryGetValue(BPCode, out int value))
                {
                    return value;
                }
            }
            return 0;
        }
        /// <summary>
        /// Loads priorities once, for the distinct card codes in Sources; a code not in Sources
        /// when the cache was built is never queried later and yields 0.
        /// </summary>
        private ConcurrentDictionary<string, int> DefaultPriorityForBPs(string Token)
        {
            if (_defaultPriorities == null)
            {
                var sls = Sources.Select(sl => sl.U_CardCode).Distinct().ToList();
                _defaultPriorities = new ConcurrentDictionary<string, int>();
                using (var rs = CylaLia.ProcessForce.API.Queries.Query.BusinessPartnersQueries.GetDefaultPrioritiesForBPs(Token, sls))
                    while (!rs.EoF)
                    {
                        var cardCode = rs.Fields.Item("CardCode").Value;
                        // Int32.Parse throws if the stored priority is not an integer string.
                        var priority = Int32.Parse(rs.Fields.Item("U_DfltPrty").Value.ToString());
                        // TryAdd keeps the first priority when a card code appears more than once.
                        _defaultPriorities.TryAdd(cardCode, priority);
                        rs.MoveNext();
                    }
            }
            return _defaultPriorities;
        }
        /// <summary>
        /// Looks in the preloaded cache first, then in the list of pairs already known to have no
        /// BOM, and only then queries that single pair, storing the outcome in the matching cache.
        /// </summary>
        private string GetBomCode(string Token, string ItemCode, string Revision)
        {
            (string, string) key = (ItemCode, Revision);
            if (BOMCodes(Token).TryGetValue(key, out string value))
                return value;
            else if (NotFoundBOMCodes.Contains(key))
                return default;
            else
            {
                var itemRevBomCode = TechnologyQueries.GetBomsCodes(Token, new List<(string, string)>() { (ItemCode, Revision) });
                if (itemRevBomCode.Any())
                {
                    // When the query returns several entries, only the first one's value is used.
                    var foundBomCode = itemRevBomCode.First().Value;
                    BOMCodes(Token).Add((ItemCode, Revision), foundBomCode);
                    return foundBomCode;
                }
                else
                {
                    NotFoundBOMCodes.Add(key);
                    return default;
                }
            }
        }
        /// <summary>
        /// The first call queries BOM codes for every distinct item/revision pair in Sources at
        /// once; GetBomCode then adds single results to the same dictionary.
        /// </summary>
        private Dictionary<(string, string), string> BOMCodes(string Token)
        {
            if (_bomCodes == null)
            {
                var itemRevPairs = Sources.Select(sl => (sl.U_ItemCode, sl.U_Revision)).Distinct().ToList();
                _bomCodes = CylaLia.ProcessForce.API.Queries.Query.TechnologyQueries.GetBomsCodes(Token, itemRevPairs);
            }
            return _bomCodes;
        }
        /// <summary>
        /// Keeps pairs whose BOM lookup returned nothing, so each missing pair is queried once;
        /// Contains on this list is a linear scan.
        /// </summary>
        private List<(string, string)> NotFoundBOMCodes
        {
            get
            {
                if (_notFoundBomCodes == null)
                {
                    _notFoundBomCodes = new List<(string, string)>();
                }
                return _notFoundBomCodes;
            }
        }
        /// <summary>
        /// Builds the recommendation tree breadth-first; each queue entry pairs a parent node with
        /// the child codes still to be turned into nodes.
        /// </summary>
        private MOWizardNode _GetChildRecommendationsTree(string token, string recommendationCode)
        {

            var initialSourceTyped = GetSourceForRecommendationCode(recommendationCode);

            // Each recommendation code maps to exactly one node, so a code reached again is linked
            // to the new parent without being expanded twice, which also keeps cycles from looping
            // forever.
            Dictionary<string, MOWizardNode> nodesDict = new Dictionary<string, MOWizardNode>();

            var initialNode = new MOWizardNode()
            {
                Code = initialSourceTyped.Code,
                LineNum = initialSourceTyped.U_LineNum,
                Key = recommendationCode,
                DueDate = initialSourceTyped.U_DueDate,
                ItemCode = initialSourceTyped.U_ItemCode,
                RevCode = initialSourceTyped.U_Revision,
                WarehouseCode = initialSourceTyped.U_WhsCode,
                Level = 1,
                OriginalQuantity = initialSourceTyped.U_BaseInventoryQty,
                RecalculatedQuantity = initialSourceTyped.U_SelectedInvQty

            };

            nodesDict.Add(recommendationCode, initialNode);


            List<(string Code, string Key)> keyPairs = new List<(string Code, string Key)>();
            // All child rows are read once, and every level of the tree is then filtered from this
            // in-memory list.
            using (var rs = MRPQueries.GetRecommendationChildren(token, recommendationCode))
            {
                while (!rs.EoF)
                {
                    // Each pair holds a child code and the code of its source recommendation,
                    // which acts as the parent key.
                    keyPairs.Add((((string)rs.Fields.Item("Code").Value), ((string)rs.Fields.Item("U_SourceRecCode").Value)));
                    rs.MoveNext();
                }
            }

            var initialCodeChildren = keyPairs.Where(c => c.Key == recommendationCode).Select(c => c.Code).ToList();

            var processingQueue = new Queue<(MOWizardNode parent, List<string> childCodes)>();

            if (initialCodeChildren.Count > 0)
            {
                processingQueue.Enqueue((initialNode, initialCodeChildren));
            }


            while (processingQueue.Count > 0)
            {
                var (currentParentNode, childCodes) = processingQueue.Dequeue();

                foreach (var childRcmCode in childCodes)
                {
                    var childSourceTyped = GetSourceForRecommendationCode(childRcmCode);

                    // Children whose source line cannot be found are skipped together with their
                    // own descendants.
                    if (childSourceTyped != null)
                    {
                        if (!nodesDict.TryGetValue(childRcmCode, out var currentNode))
                        {
                            currentNode = new MOWizardNode()
                            {
                                Code = childSourceTyped.Code,
                                Key = childRcmCode,
                                DueDate = childSourceTyped.U_DueDate,
                                ItemCode = childSourceTyped.U_ItemCode,
                                RevCode = childSourceTyped.U_Revision,
                                WarehouseCode = childSourceTyped.U_WhsCode,
                                Level = currentParentNode.Level + 1,
                                LineNum = childSourceTyped.U_LineNum,
                                OriginalQuantity = childSourceTyped.U_BaseInventoryQty,
                                RecalculatedQuantity = childSourceTyped.U_SelectedInvQty
                            };

                            nodesDict.Add(childRcmCode, currentNode);

                            var childCodesFromRecommendation = keyPairs.Where(c => c.Key == childRcmCode).Select(c => c.Code).ToList();

                            if (childCodesFromRecommendation.Count > 0)
                            {
                                processingQueue.Enqueue((currentNode, childCodesFromRecommendation));
                            }
                        }

                        // A node that already exists is still added to this parent, so it can
                        // appear under several parents while keeping the level from where it was
                        // first reached.
                        currentParentNode.Children.Add(currentNode);
                    }
                }


            }

            return initialNode;
        }

        /// <summary>
        /// Collects the codes of parent recommendations for this wizard's Code, in the order the
        /// query returns them.
        /// </summary>
        private List<string> _GetTopLevelOrderRecommendationsCodes(string token)
        {
            List<string> result = new List<string>();

            using (var rs = new Queries.MRP.MRPBaseQueries().GetParentSourceOrderRecommendations(token, Code))
            {
                while (!rs.EoF)
                {
                    result.Add(rs.Fields.Item("Code").Value);
                    rs.MoveNext();
                }
            }

            return result;
        }
        /// <summary>
        /// Reads the inventory unit and item group for one item by its code, using the Token
        /// property; an unknown item throws.
        /// </summary>
        private (string invntryUom, int itmsGrpCod) _getUomItemGroup(string itemCode)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields("ItemCode", "InvntryUom", "ItmsGrpCod");
            qm.SetSimpleWhereFields("ItemCode");
            using (var rs = qm.ExecuteSimpleParameters(Token, itemCode))
            {
                if (rs.EoF)
                {
                    throw new Exception("Item not found");
                }
                string invntryUom = rs.Fields.Item("InvntryUom").Value;
                int itmsGrpCod = rs.Fields.Item("ItmsGrpCod").Value;
                return (invntryUom, itmsGrpCod);
            }
        }
        /// <summary>
        /// Replaces any earlier dictionary; an item/revision pair returned twice makes Add throw.
        /// </summary>
        private void _InitializeMinMaxDictionary(string token, List<(string itemCode, string revision)> items)
        {
            _minMaxOrderQuantities = new Dictionary<(string itemCode, string revision), (double minOrderQty, double maxOrderQty)>();
            var res = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailMinAndMaxOrderQuantity(token, items);
            foreach (var item in res)
            {
                _minMaxOrderQuantities.Add((item.ItemCode, item.Revison), (item.MinOrderQty, item.MaxOrderQty));
            }
        }
        /// <summary>
        /// Throws if the dictionary was never initialized, and throws KeyNotFoundException for a
        /// pair that was not passed to the initializer, rather than returning defaults.
        /// </summary>
        private (double minOrderQty, double maxOrderQty) _GetMinMaxOrderQuantities(string token, string itemCode, string revision)
        {
            if (_minMaxOrderQuantities == null)
            {
                throw new Exception("Min max order quantities dictionary not initialized");
            }
            if (_minMaxOrderQuantities.TryGetValue((itemCode, revision), out var value))
            {
                return value;
            }
            else
            {

                throw new KeyNotFoundException(string.Format("Minimum and Maximum order quantities not found for item {0} and revision {1}", itemCode, revision));
            }
        }

        /// <summary>
        /// These properties read and write FieldDictionary entries by column name and hold no state
        /// of their own.
        /// </summary>
        public string Code { get => this.FieldDictionary["Code"].Value; set => this.FieldDictionary["Code"].Value = value; }

        public string Name { get => this.FieldDictionary["Name"].Value; set => this.FieldDictionary["Name"].Value = value; }

        public DateTime UpdateDate { get => this.FieldDictionary["UpdateDate"].Value; set => this.FieldDictionary["UpdateDate"].Value = value; }

        public MORWizardStatus U_Status { get => this.FieldDictionary["U_Status"].Value; set => this.FieldDictionary["U_Status"].Value = value; }

        public YesNoType U_IntGenReady { get => this.FieldDictionary["U_IntGenReady"].Value; set => this.FieldDictionary["U_IntGenReady"].Value = value; }

        public int U_UserSign2 { get => this.FieldDictionary["U_UserSign2"].Value; set => this.FieldDictionary["U_UserSign2"].Value = value; }

        public string U_Version { get => this.FieldDictionary["U_Version"].Value; set => this.FieldDictionary["U_Version"].Value = value; }
    }
}
