/*
 * Builds child manufacturing orders for semi-finished components and resets an order when it is
 * cloned. GetMorListForSemiProductInternal keeps the Items rows whose item code and revision match
 * a BOM in ReferenceDictionary. It creates one new order for each quantity that DataProvider
 * returns for a row, then recurses into each new order to collect deeper levels.
 * CreateManufacturingOrdersForSemiProducts runs the internal creation inside a transaction,
 * committing on success and rolling back on any exception. Clone clears run-time data before and
 * after the base copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using CylaLia.Core.DI.Database;
using System.Windows.Forms;
using System.Data;
using CylaLia.ProcessForce.API.Services;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using System.Collections.Concurrent;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.Core.DI.Tools;
using static CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderProductionDataLoadingProvider;
using CylaLia.ProcessForce.Scheduling.Task;
using ItemUtils = CylaLia.Core.DI.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        public List<IManufacturingOrder> GetMorListForSemiProductInternal(bool loadAllSubBomsToCache, bool makeFromMRP = false,double parentQuantity=1)
        {
            List<IManufacturingOrder> mors = new List<IManufacturingOrder>();

            // When makeFromMRP is set, no orders are built and an empty list comes back.
            if (makeFromMRP)
            {
                return mors;
            }
            // Formulas are recalculated first so that U_Result, used as the row quantity below, is
            // current.
            if (RecalcRequired())
            {
                RecalcFormulas();
            }
            if(loadAllSubBomsToCache)
            {
                // Loads the BOM tree for this order's item into the cache so the lookups below can
                // find sub-BOMs; the recursive call passes false to skip reloading it.
                DataProvider.AddBomsTreeToReferenceDictionary(U_ItemCode);
            }
            // Rows whose code and revision, compared case-insensitively, match no cached BOM are
            // dropped.
            var itemsInfo = Items.Where(t => ReferenceDictionary.Any(b => b.Value.U_ItemCode.Equals(t.U_ItemCode, StringComparison.InvariantCultureIgnoreCase) && b.Value.U_Revision.Equals(t.U_Revision, StringComparison.InvariantCultureIgnoreCase))).Select(p => new ItemInfo() { ItemCode = p.U_ItemCode, Revision = p.U_Revision, Quantity = (decimal)p.U_Result }).ToArray();
            
            if(DataProvider.IsSumSemiFG)
            {
                // Rows with the same code and revision are merged; for example, rows of 3 and 2
                // for one item become a single row of 5.
                itemsInfo = itemsInfo.GroupBy(x => new ItemRevisionKey<String, String>(x.ItemCode, x.Revision)).Select(k => new ItemInfo() { ItemCode = k.Key.ItemCode, Revision = k.Key.Revision, Quantity = k.Sum(w => w.Quantity) }).ToArray();
            }
            foreach (var item in itemsInfo)
            {
                // With several matching BOMs, the first one in dictionary order is used.
                KeyValuePair<string, IBillOfMaterial> rBom = ReferenceDictionary.Where(b => b.Value.U_ItemCode.Equals(item.ItemCode, StringComparison.InvariantCultureIgnoreCase) && b.Value.U_Revision.Equals(item.Revision, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                string bom_key = rBom.Value.Code;
                string item_code =item.ItemCode;
                // DataProvider may split the row quantity into several values, and one order is
                // created for each value.
                foreach (double quantity in DataProvider.GetItemQtyValues(item_code, (double)item.Quantity))
                {
                    if (makeFromMRP && ItemUtils.IsMRPMakeItem(Token, item.ItemCode))
                    {
                        continue;
                    }
                                            
                    IManufacturingOrder mor = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                    (mor as ManufacturingOrder).DataProvider = DataProvider;
                    mor.U_BOMCode = bom_key;
                    mor.U_Quantity = quantity;
                    (mor as ManufacturingOrder).Level = Level + 1;
                    (mor as ManufacturingOrder).Parents.Add(this);
                    // The child takes its required date and time from this order.
                    mor.U_RequiredDate = U_RequiredDate;
                    mor.U_RequiredTime = U_RequiredTime;

                    mors.Add(mor);
                    // The list is depth-first, so each order is followed by all of its
                    // descendants.
                    mors.AddRange((mor as ManufacturingOrder).GetMorListForSemiProductInternal(false, false, quantity));
                }
            }

            return mors;
        }


        public List<int> CreateManufacturingOrdersForSemiProducts(int[] rowLineNums)
        {
            List<int> ret = new List<int>();
            // An order without a positive DocEntry produces an empty list.
            if (DocEntry <= 0)
            {
                return ret;
            }
            // Returns null, not an empty list, when a transaction is already open, so callers must
            // check for null.
            if (ConnectionHolder.InTransaction(Token))
            {
                return null;
            }
            try
            {
                ConnectionHolder.StartTransaction(Token);
                ret = CreateManufacturingOrdersForSemiProductsInternal(DocEntry, DocNum, rowLineNums);
                ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                return ret;
            }
            catch (Exception e)
            {
                ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                // The rethrown exception keeps the original message and carries the original as
                // its inner exception.
                throw new Exception(e.Message, e);
            }
        }


        public override void Clone()
        {
            // CloneImpl must run before base.Clone, and AfterClone after it, so the copy starts
            // from cleared values.
            CloneImpl();
            base.Clone();
            AfterClone();
        }

        private void AfterClone()
        {
            foreach (var operation in RoutingOperations.Where(x => x.U_QCTestDocEntry > 0))
            {
                // The clone keeps no link to a QC test document.
                operation.U_QCTestDocEntry = 0;
            }
        }

        private void CloneImpl()
        {
            
            U_ActualQty = 0;
            // With DocEntry set to 0, the clone carries no document entry of its own.
            FieldDictionary.SetValueWithoutHandling("DocEntry", 0);
            U_Status = CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus.NotScheduled;
            U_PlannedStartTime = DateTime.MinValue;
            U_PlannedEndTime = DateTime.MinValue;
            U_PlannedStartDate = DateTime.MinValue;
            U_PlannedEndDate = DateTime.MinValue;
            U_ParentMorDocEntry = 0;
            U_Freeze = Enumerators.YesNoType.No;
            U_ParentMorDocNum = 0;
            U_DistNumber = string.Empty;
            U_AbsManTime = new TimeSpan();
            // The delete handler is detached while derived resource rows are removed and is
            // attached again at the end.
            BeforeDeleteRow -= ManufacturingOrder_BeforeDeleteRow;
            // Positions are deleted in descending order so that earlier positions stay valid; with
            // positions 2 and 5, removing 5 first leaves 2 unchanged.
            foreach (var pos in RoutingOperationResources.Where(p => p.U_RscType == Enumerators.ResourceType.Tool && p.U_BaseRscLine > 0).Select(j => (j as ChildBeans).CurrentPos).OrderByDescending(t => t))
            {
                RoutingOperationResources.DelRowAtPos(pos);
            }

            foreach (var pos in RoutingOperationResources.Where(p => p.U_RscType != Enumerators.ResourceType.Tool && p.U_BaseRscLine > 0).Select(j => (j as ChildBeans).CurrentPos).OrderByDescending(t => t))
            {
                RoutingOperationResources.DelRowAtPos(pos);
            }

            // Residual and actual quantities are cleared on every item row.
            foreach (var item in Items)
            {
                (item as ManufacturingOrderItems).U_ResidualQty = 0;
                (item as ManufacturingOrderItems).U_ActualQty = 0;
            }
            BeforeDeleteRow += ManufacturingOrder_BeforeDeleteRow;

        }
    }
}
