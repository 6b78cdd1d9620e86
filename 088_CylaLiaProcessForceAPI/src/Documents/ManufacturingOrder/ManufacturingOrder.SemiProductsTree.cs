/*
 * Builds child manufacturing orders for the semi-finished items in this order's item rows that
 * have their own non-phantom bill of materials. Qualifying rows become ItemInfo entries,
 * optionally summed per item and revision. Their bills of materials are bulk-loaded into
 * ReferenceDictionary, and PopulateQuantities splits the quantities through GetSubChildQty. Each
 * resulting entry becomes a new order whose Parents holds this order, and the same steps then run
 * on that child. GetMorSemiProductsTree arranges such a list into an NTree by following Parents
 * links, and CreateManufacturingOrdersForSemiProducts wraps creation in a transaction that is
 * committed on success and rolled back on any exception.
 */
using System;
using System.Xml.Serialization;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.Scheduling;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder 
    {
        #region Methods

        /// <summary>
        ///     Creates ManufacturingOrders for semi products - does not add them to database
        /// </summary>
        /// <returns></returns>
        [Obsolete("Please use GetMorListForSemiProductInternal")]
        public List<IManufacturingOrder> CreateManufacturingOrdersForSemiProductNoAdd()
        {
            var retList = new List<IManufacturingOrder>();
            // Formulas are recalculated first so that U_Result on the item rows is current before
            // it is read as the quantity.
            if (RecalcRequired())
                RecalcFormulasNew();

            // A row qualifies only if it is filled, has a bill of materials for its revision, and
            // is not flagged U_MatPhantom = "Y" in @CT_PF_IDT1. Each row runs its own lookups.
            var items = Items.Where(p => (p as ManufacturingOrderItems).IsRowFilled() && ItemUtils.Technology.BillOfMaterialExists(Token, p.U_ItemCode, p.U_Revision, false) && QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_IDT1", "U_MatPhantom", new[] { "U_ParentItemCode", "U_Code" }, new[] { p.U_ItemCode, p.U_Revision }) != "Y").Select(p => new ItemInfo { ItemCode = p.U_ItemCode, Revision = p.U_Revision, Quantity = (decimal)p.U_Result }).ToArray();
            if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_SumSemiFG")
                .Equals("Y", StringComparison.InvariantCultureIgnoreCase))
            {
                // With U_SumSemiFG set to "Y", rows for the same item and revision merge. For
                // example, two rows of item A, revision 1, with quantities 3 and 4 become one
                // entry with quantity 7.
                items = items.GroupBy(x => new { x.ItemCode, x.Revision }).Select(k => new ItemInfo()
                {
                    ItemCode = k.Key.ItemCode,
                    Revision = k.Key.Revision,
                    Quantity = k.Sum(w => (decimal)w.Quantity)
                }).ToArray();
            }

            // Only bills of materials not already cached are requested, in one bulk call, so
            // repeated calls down the tree reuse earlier loads.
            BulkUdoConverter.GetBulkObjects<string, IBillOfMaterial>(Token, ObjectTypes.BillOfMaterial, items.Where(p => !ReferenceDictionary.Values.Any(k => k.U_ItemCode == p.ItemCode && k.U_Revision == p.Revision)).Select(p => ItemUtils.Technology.GetBomCode(Token, p.ItemCode, p.Revision)).ToArray()).ForEach(p =>
            {
                // The guard keeps the first cached instance when a code repeats.
                if (!ReferenceDictionary.ContainsKey(p.Code))
                {
                    ReferenceDictionary.TryAdd(p.Code, p);
                }
            });
            // Each entry may expand into several entries, one per quantity returned by
            // GetSubChildQty, and so into several child orders. An entry with no returned
            // quantities drops out.
            PopulateQuantities(ref items);
            foreach (var item in items)
            {
                ManufacturingOrder morObj = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                morObj.DataProvider = DataProvider;

                // If no cached bill of materials matches, the code is looked up directly.
                var bom = ReferenceDictionary.Values.FirstOrDefault(p => p.U_ItemCode == item.ItemCode && p.U_Revision == item.Revision);
                if (bom == null) {
                    morObj.U_BOMCode = ItemUtils.Technology.GetBomCode(Token, item.ItemCode, item.Revision);
                }
                else
                {
                    morObj.U_BOMCode=bom.Code;
                }
                // The quantity is set before recalculation so that the child's formulas use it.
                morObj.U_Quantity = item.GetQuantity();
                if (morObj.RecalcRequired())
                    morObj.RecalcFormulasNew();

                // The child inherits this order's scheduling method and required date and time,
                // and sits one level deeper.
                morObj.Parents.Add(this);
                morObj.U_SchedulingMtd = U_SchedulingMtd;
                morObj.U_RequiredDate = U_RequiredDate;
                morObj.U_RequiredTime = U_RequiredTime;
                morObj.Create = true;
                morObj.Level = Level + 1;
                retList.Add(morObj);
                // Recursion is depth-first, so the list holds each child followed by its whole
                // subtree. It ends when a child has no qualifying rows.
                retList.AddRange(morObj.CreateManufacturingOrdersForSemiProductNoAdd());
            }
            return retList;
        }

        /// <summary>
        /// The array is replaced through ref. Revision is copied, and the quantities come from the
        /// configuration flags U_MrpInSemiCr and U_MrpInSemiMx.
        /// </summary>
        private void PopulateQuantities(ref ItemInfo[] list)
        {
            var retList = new List<ItemInfo>();
            var mrpCreate = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_MrpInSemiCr")
                .Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            var mrpMax = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_MrpInSemiMx")
                .Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            foreach (var item in list)
            {
                
                foreach (var itemQuantity in ItemUtils.Technology.GetSubChildQty(
                    Token, item.ItemCode,
                    item.GetQuantity(), mrpCreate, mrpMax))
                {
                    retList.Add(new ItemInfo{ItemCode = item.ItemCode, Quantity = (decimal)itemQuantity, Revision = item.Revision});
                }

            }
            list = retList.ToArray();
        }

        private int GetLastDocNum(int de)
        {
            var query = new QueryManager() {SimpleTableName = "@CT_PF_OMOR"};
            query.SetSimpleResultFields(new[] {"DocNum" });
            query.SetSimpleWhereFields(new[] { "DocEntry" });

            using (var rs = query.ExecuteSimpleParameters(Token, de))
            {
                // Returns 0 when no order has this DocEntry.
                if (rs.RecordCount == 0)
                    return 0;
                return Convert.ToInt32(rs.Fields.Item("DocNum").Value);
            }
        }

        /// <summary>
        /// Returns the tree of semi product manufacturing orders which can be created under this order
        /// </summary>
        /// <returns></returns>
        public NTree<IManufacturingOrder> GetMorSemiProductsTree()
        {
            var morList = GetMorListForSemiProductInternal(true, false, 1d);
            var tree = new NTree<IManufacturingOrder>(this);

            // The direct children are the orders whose Parents contain this order. Each one builds
            // its own subtree from the same flat list.
            foreach (IManufacturingOrder mor in morList.Where(m => (m as ManufacturingOrder).Parents.Contains(this)))
            {
                var subTree = (mor as ManufacturingOrder).GetChildrenTree(morList);
                tree.children.Add(subTree);
            }
            return tree;
        }

        /// <summary>
        /// Each call scans the whole list for its own children, so the work grows with the list
        /// size times the number of nodes.
        /// </summary>
        private NTree<IManufacturingOrder> GetChildrenTree(List<IManufacturingOrder> morList)
        {
            var tree = new NTree<IManufacturingOrder>(this);
            foreach (IManufacturingOrder mor in morList.Where(m => (m as ManufacturingOrder).Parents.Contains(this)))
            {
                var subTree = (mor as ManufacturingOrder).GetChildrenTree(morList);
                tree.children.Add(subTree);
            }
            return tree;
        }

        /// <summary>
        ///     Creates ManufacturingOrders for semi products
        /// </summary>
        /// <returns></returns>
        public List<int> CreateManufacturingOrdersForSemiProducts()
        {
            var newMors = new List<int>();
            // An order that has not been saved yet produces an empty list.
            if (DocEntry <= 0)
                return newMors;

            // Returns null rather than an empty list when a transaction is already open, so
            // callers must handle both results.
            if (ConnectionHolder.InTransaction(Token)) return null;

            try
            {
                // The list is prepared before the transaction starts, so only the creation step
                // runs inside it.
                var morList = GetMorListForSemiProductInternal(true, false, 1d);
                ConnectionHolder.StartTransaction(Token);
                newMors = CreateManufacturingOrdersForSemiProductsInternal(morList);
                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);

                return newMors;
            }
            catch (Exception ex)
            {
                // Everything created so far is rolled back, then the error is rethrown with the
                // same message and the original as its inner exception.
                ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        internal ManufacturingOrderProductionDataLoadingProvider DataProvider
        {
            get { return _dataProvider ?? (_dataProvider = new ManufacturingOrderProductionDataLoadingProvider(Token)); }
            set { _dataProvider = value; }
        }
    }
}
