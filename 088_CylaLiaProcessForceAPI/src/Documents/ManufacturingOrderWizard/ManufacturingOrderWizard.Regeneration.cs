/*
 * Rebuilds the wizard's tree of manufacturing orders. ReGenerateMORs walks the order hierarchy
 * breadth-first from each parent order. An order with Created status keeps its row and only gets
 * new branches for components whose quantity isn't yet covered by sub-orders. Any other order is
 * removed along with its whole subtree and queued to be rebuilt from its own data. Rows in Orders,
 * Relations and RcmsLinks are deleted only after the walk, and then GenerateMORs receives all new
 * branches plus a map from each branch key to its parent link.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        protected void ReGenerateMORs(string Token)
        {
            // Parent orders are the roots of the walk.
            List<int> parentOrders = Orders.Where(o => o.U_IsParent == YesNoType.Yes).Select(o => o.U_LineNum).ToList();
            List<(int, IManufacturingOrderWizardOrdersRelations)> parentOrdersLineNumsRelations = new List<(int, IManufacturingOrderWizardOrdersRelations)>();
            // Each queue entry pairs an order line with the relation that led to it; roots have no
            // such relation, so they get null.
            parentOrdersLineNumsRelations.AddRange(parentOrders.Select(t => (t, (IManufacturingOrderWizardOrdersRelations)null)));
            List<int> OrdersToRemove = new List<int>();
            List<int> RelationsToRemove = new List<int>();
            List<WizardItemNewBranch> NewBranches = new List<WizardItemNewBranch>();
            // Children are appended at the end and taken from the front, so the tree is processed
            // level by level.
            while (parentOrdersLineNumsRelations.Count > 0)
            {
                var OrderLineNum = parentOrdersLineNumsRelations.ElementAt(0).Item1;
                var ParentRelLine = parentOrdersLineNumsRelations.ElementAt(0).Item2;
                parentOrdersLineNumsRelations.RemoveAt(0);

                var orderToRegenerate = Orders.FirstOrDefault(o => o.U_LineNum == OrderLineNum);
                if (orderToRegenerate.U_Status == MORWizardOrderStatus.Created)
                {
                    NewBranches.AddRange(GetNewBranchesForOrder(Token, orderToRegenerate));
                    // A relation whose ToLineNum is this order points at a child order, whose line
                    // is FromLineNum. Only Created orders enqueue their children.
                    var relationsForParentOrder = Relations.Where(r => r.U_ToLineNum == OrderLineNum).Select(r => (r.U_FromLineNum, r)).ToList();
                    parentOrdersLineNumsRelations.AddRange(relationsForParentOrder);
                }
                else
                {
                    var baseSource = Sources.FirstOrDefault(s => s.U_LineNum == orderToRegenerate.U_BaseLineNum);
                    // The fresh GUID links the rebuilt branch to its base source now and to
                    // additionalRelationsInfo later.
                    Guid guid = Guid.NewGuid();
                    string key = guid.ToString();

                    // The whole subtree is marked for removal rather than queued, so descendants
                    // of a rebuilt order are never visited by the loop.
                    var allrelations = GetAllRelationsForParentOrderLineNum(orderToRegenerate.U_LineNum);
                    OrdersToRemove.Add(orderToRegenerate.U_LineNum);
                    OrdersToRemove.AddRange(allrelations.Select(r => r.U_FromLineNum));
                    RelationsToRemove.AddRange(allrelations.Select(r => r.U_LineNum));

                    if (baseSource != null)
                        baseSource.Key = key;
                    WizardItemNewBranch wizardItem = new WizardItemNewBranch()
                    {
                        ItemCode = orderToRegenerate.U_ItemCode,
                        Revision = orderToRegenerate.U_Revision,
                        BOMCode = orderToRegenerate.U_BOMCode,
                        DueDate = orderToRegenerate.U_RequiredDate,
                        DueTime = orderToRegenerate.U_RequiredTime,
                        Priority = orderToRegenerate.U_Priority,
                        WhsCode = orderToRegenerate.U_Warehouse,
                        Quantity = orderToRegenerate.U_Quantity,
                        SchedulingMethod = orderToRegenerate.U_SchedulingMtd,
                        Classification = orderToRegenerate.U_Classification,
                        Level = orderToRegenerate.U_Level,
                        Key = key
                    };
                    // An order reached through a relation takes its quantity and MOR line from
                    // that relation. The relation row itself is also removed, and its link is
                    // passed on through the branch instead.
                    if (ParentRelLine != null)
                    {
                        wizardItem.Quantity = ParentRelLine.U_Quantity;
                        wizardItem.MORLineNum = ParentRelLine.U_ToMORLineNum;
                        wizardItem.ParentOrderLineNum = ParentRelLine.U_ToLineNum;
                        RelationsToRemove.Add(ParentRelLine.U_LineNum);
                    }
                    if (orderToRegenerate.U_IsParent == YesNoType.Yes)
                    {
                        // First throws if no source matches, so a parent order being rebuilt must
                        // have its base source row.
                        var source = Sources.First(s => s.U_LineNum == orderToRegenerate.U_BaseLineNum);
                        wizardItem.BaseDocIdentifier = source.U_BaseDocIdentifier;
                        wizardItem.BaseKey = source.U_BaseKey;
                        wizardItem.BaseLineNum = source.U_BaseLineNum;
                        wizardItem.CardCode = source.U_CardCode;
                        wizardItem.ItemName = source.U_ItemName;
                    }
                    NewBranches.Add(wizardItem);
                }
            }

            // Positions are sorted in descending order so that each deletion leaves the remaining
            // positions valid. For example, deleting position 5 and then 2 works, while deleting 2
            // first would shift the row at 5 to 4.
            var removeRowPositionOrders = Orders.Select((o, i) => new { o.U_LineNum, i }).Where(o => OrdersToRemove.Contains(o.U_LineNum)).OrderByDescending(o => o.i).Select(o => o).ToList();
            var removeRowPositionRelations = Relations.Select((r, i) => new { r.U_LineNum, i }).Where(r => RelationsToRemove.Contains(r.U_LineNum)).OrderByDescending(r => r.i).Select(r => r).ToList();
            // RcmsLinks rows are dropped when their base line belongs to a removed order.
            var removeRowPositionRcmsLinks = RcmsLinks.Select((r, i) => new { r.U_BaseLineNum, i }).Where(r => OrdersToRemove.Contains(r.U_BaseLineNum)).OrderByDescending(r => r.i).Select(r => r).ToList();
            removeRowPositionOrders.ForEach((p) => { Orders.DelRowAtPos(p.i); });
            removeRowPositionRelations.ForEach((p) => { Relations.DelRowAtPos(p.i); });
            removeRowPositionRcmsLinks.ForEach((p) => { RcmsLinks.DelRowAtPos(p.i); });

            Dictionary<string, (int, int, int)> additionalRelationsInfo = new Dictionary<string, (int, int, int)>();
            // Only branches with both a parent order line and a MOR line get an entry, so rebuilt
            // root orders are left out. A null Level becomes 0. Keys are new GUIDs, so Add does
            // not hit duplicates.
            NewBranches.Where(b => b.Key != null && b.ParentOrderLineNum != null && b.MORLineNum != null).ToList().ForEach(b => additionalRelationsInfo.Add(b.Key, (b.ParentOrderLineNum.Value, b.MORLineNum.Value, b.Level ?? 0)));
            GenerateMORs(Token, NewBranches.ToList<WizardItem>(), additionalRelationsInfo);
        }

        /// <summary>
        /// Recurses depth-first through child orders and returns every relation in the subtree,
        /// each direct relation before its descendants.
        /// </summary>
        private List<IManufacturingOrderWizardOrdersRelations> GetAllRelationsForParentOrderLineNum(int ParentOrderLineNum)
        {
            List<IManufacturingOrderWizardOrdersRelations> SubRelations = new List<IManufacturingOrderWizardOrdersRelations>();
            var directSubRelations = Relations.Where(r => r.U_ToLineNum == ParentOrderLineNum);
            SubRelations.AddRange(directSubRelations);
            directSubRelations.ToList().ForEach(r => SubRelations.AddRange(GetAllRelationsForParentOrderLineNum(r.U_FromLineNum)));
            return SubRelations;
        }

        private List<WizardItemNewBranch> GetNewBranchesForOrder(string Token, IManufacturingOrderWizardOrders order)
        {
            List<WizardItemNewBranch> newBranches = new List<WizardItemNewBranch>();
            var existingManufacturingOrder = GetExistingManufacturingOrder(Token, order.U_TargetEntry);
            // Keeps only components for which GetBomCode returns a non-empty code. Each is keyed
            // by item, revision and line number.
            var BOMComponents = existingManufacturingOrder.Items.Where(i => !string.IsNullOrEmpty(GetBomCode(Token, i.U_ItemCode, i.U_Revision))).Select(i => ((i.U_ItemCode, i.U_Revision, i.U_LineNum), i)).ToList();
            // Sums the quantity that existing sub-order relations already cover for each component
            // line of this order.
            var currentSuborders = Relations.Where(r => r.U_ToLineNum == order.U_LineNum)
                .GroupBy(r => (r.U_ItemCode, r.U_Revision, r.U_ToMORLineNum))
                .Select(gr => (gr.Key, gr.Sum(r => r.U_Quantity))).ToList();
            BOMComponents.ForEach(fs =>
            {
                // Tuples compare element by element. When no sub-order matches, the default tuple
                // gives 0. For example, a result of 10 with 4 already covered leaves 6 to make,
                // while a result of 4 with 4 covered adds nothing.
                double toMakeQuantity = fs.Item2.U_Result - currentSuborders.Where(cs => cs.Item1.Equals(fs.Item1)).FirstOrDefault().Item2;
                if (toMakeQuantity > 0)
                {
                    // The new branch sits one level below the order and points back to it through
                    // ParentOrderLineNum and the component's MOR line.
                    newBranches.Add(new WizardItemNewBranch()
                    {
                        BOMCode = GetBomCode(Token, fs.Item2.U_ItemCode, fs.Item2.U_Revision),
                        ItemCode = fs.Item2.U_ItemCode,
                        WhsCode = fs.Item2.U_WhsCode,
                        Revision = fs.Item2.U_Revision,
                        Project = fs.Item2.U_Project,
                        DueDate = order.U_RequiredDate,
                        DueTime = order.U_RequiredTime,
                        Quantity = toMakeQuantity,
                        MORLineNum = fs.Item2.U_LineNum,
                        ParentOrderLineNum = order.U_LineNum,
                        SchedulingMethod = order.U_SchedulingMtd,
                        Classification = order.U_Classification,
                        Level = order.U_Level + 1,
                        Key = Guid.NewGuid().ToString()
                    });
                }
            });
            return newBranches;
        }
    }
}
