/*
 * Validates a pick order before it is updated and, while the _AutoIssue flag is set, runs a
 * goods-issue action for the manufacturing orders or maintenance orders passed in. BeforeUpdate
 * skips every check for internal updates and clears actionReferences. It then runs the date,
 * quantity, relation, branch and status steps in order, followed by AutoIssueBefore and the base
 * update; any step can throw and stop the update. The two AutoIssueAfter overloads share one path:
 * build the action, fill memos from base document numbers, choose default series by branch, hand
 * over the orders, run the action, commit when appropriate, and keep the created document
 * references.
 */
using CylaLia.ProcessForce.API.Actions;
using CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue;
using CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnProductionIssue;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.DI.Tools;
    using CylaLia.Core.Translations;
    using Core;
    using System.Collections.Generic;

    partial class PickOrder : UDOBean, IPickOrder
    {
        #region Create ManufacturingOrder Methods

        /// <summary>
        /// The body runs only while _AutoIssue is set. The flag is cleared before the action runs,
        /// so a second call on the same instance does nothing.
        /// </summary>
        private void AutoIssueAfter(List<IManufacturingOrder> mors)
        {
            if (_AutoIssue)
            {
                ConnectionHolder.InTransaction(Token);
                ICreateGoodsIssueFromPickOrderBasedOnProductionIssue goodsIssuePoR = UdoFactoryClass.CreateAction(Token, ActionType.CreateGoodsIssueFromPickOrderBasedOnProductionIssue);
                goodsIssuePoR.PickOrderID = DocEntry;
                // Base entries are deduplicated before querying, so each manufacturing order's
                // DocNum is read from @CT_PF_OMOR once. Lines with no picked quantity do not
                // appear in the memos. For example, lines from entries 5, 5 and 7 give two
                // lookups, joined with a comma and space.
                var exitNumbersString = RequiredItems.Where(p => p.U_PickedQty > 0).Select(p => p.U_BaseEntry).Distinct()
                    .Select(p => QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "DocNum", "DocEntry", p)).ToArray();
                goodsIssuePoR.SetPickOrder(this);
                _AutoIssue = false;
                var exitNumbers = string.Join(", ", exitNumbersString);
                goodsIssuePoR.DocumentMemo = Translation.GetTranslatedMessage("CT_PF_GoodsIssueDocMeno", exitNumbers);
                goodsIssuePoR.JurnalMemo = Translation.GetTranslatedMessage("CT_PF_GoodsIssueJM", exitNumbers);
                // defaultSeries only receives the out value of both series lookups and is
                // overwritten by the second one.
                int defaultSeries = 0;
                int materialBranchCode = 0;
                // With branches off, the branch code stays 0 for the series lookups. Otherwise it
                // comes from the first filled required line only; mixed branches were already
                // rejected by ValidateBranches during BeforeUpdate.
                if (ItemUtils.BrancheEnabled(Token))
                {
                    var req = RequiredItems.FirstOrDefault(p => (p as ChildBeans).IsRowFilled());
                    if (req != null)
                    {
                        materialBranchCode = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, req.U_BaseEntry);
                    }
                }
                // Object types "60" (goods issue) and "30" (journal entry) get their default
                // series for the pick order date, which also becomes the tax and document date.
                goodsIssuePoR.GeExitSeries = DocumentsHelper.GetDefaultSeriesForDocument(Token, "60", materialBranchCode, out defaultSeries, U_Date);
                goodsIssuePoR.JurnalEntrySeries = DocumentsHelper.GetDefaultSeriesForDocument(Token, "30", materialBranchCode, out defaultSeries, U_Date);
                goodsIssuePoR.TaxDate = U_Date;
                goodsIssuePoR.DocDate = U_Date;
                object error = 0;
                // Orders are keyed by DocEntry, so Add throws if the list holds the same order
                // twice.
                foreach (var item in mors)
                {
                    (goodsIssuePoR as CreateGoodsIssueFromPickOrderBasedOnProductionIssue).morslist.Add(item.DocEntry, item);
                }
                goodsIssuePoR.DoAction(out error);
                ConnectionHolder.InTransaction(Token);
                // Commits only when _wasInTransaction is false and a transaction is open, so a
                // transaction begun by an enclosing caller is left for that caller to end.
                if (!_wasInTransaction && ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                // Replaces the list that BeforeUpdate reset with the documents the action created.
                actionReferences = goodsIssuePoR.GetCreatedDocumentReferences();
            }
        }

        private void AutoIssueAfter(List<IMaintenanceOrder> maintenanceOrders)
        {
            if (_AutoIssue)
            {
                ConnectionHolder.InTransaction(Token);
                ICreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue goodsIssuePoR = UdoFactoryClass.CreateAction(Token, ActionType.CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue);
                goodsIssuePoR.PickOrderID = DocEntry;
                var exitNumbersString = RequiredItems.Where(p => p.U_PickedQty > 0).Select(p => p.U_BaseEntry).Distinct()
                    .Select(p => QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMTR", "DocNum", "DocEntry", p)).ToArray();
                var exitNumbers = string.Join(", ", exitNumbersString);
                goodsIssuePoR.SetPickOrder(this);
                _AutoIssue = false;
                goodsIssuePoR.DocumentMemo = Translation.GetTranslatedMessage("CT_PF_GoodsIssueMaintenanceDocMeno", exitNumbers);
                goodsIssuePoR.JurnalMemo = Translation.GetTranslatedMessage("CT_PF_GoodsIssueMaintenanceJM", exitNumbers);
                int defaultSeries = 0;
                int maintenanceBranchCode = 0;
                if (ItemUtils.BrancheEnabled(Token))
                {
                    var req = RequiredItems.FirstOrDefault(p => (p as ChildBeans).IsRowFilled());
                    if (req != null)
                    {
                        maintenanceBranchCode = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMaintenanceOrderBranchCode(Token, req.U_BaseEntry);
                    }
                }
                goodsIssuePoR.GeExitSeries = DocumentsHelper.GetDefaultSeriesForDocument(Token, "60", maintenanceBranchCode, out defaultSeries, U_Date);
                goodsIssuePoR.JurnalEntrySeries = DocumentsHelper.GetDefaultSeriesForDocument(Token, "30", maintenanceBranchCode, out defaultSeries, U_Date);
                goodsIssuePoR.TaxDate = U_Date;
                goodsIssuePoR.DocDate = U_Date;
                object error = 0;
                foreach (var item in maintenanceOrders)
                {
                    (goodsIssuePoR as CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue).maintenanceOrderList.Add(item.DocEntry, item);
                }
                goodsIssuePoR.DoAction(out error);
                ConnectionHolder.InTransaction(Token);
                if (!_wasInTransaction && ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }
                actionReferences = goodsIssuePoR.GetCreatedDocumentReferences();
            }
        }

        #endregion Create ManufacturingOrder Methods

        /// <summary>
        /// Internal updates return at once, skipping validation, relation syncing and auto-issue
        /// preparation.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (InternalUpdate)
            {
                return true;
            }
            // Reset on each update so references from an earlier auto-issue do not carry over.
            actionReferences = new List<Actions.DocRef>();
            // MinValue or MaxValue count as no date; the date later drives the series choice and
            // the goods-issue dates.
            if (U_Date == DateTime.MinValue || U_Date == DateTime.MaxValue)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyDateValue"), "PickOrder");
            }
            ValidateNegativeQty();
            ValidateAssignmentsRequiredItems();
            CopyRelationsBetweenRelationTableAndColumnInPickedTableBothWays();
            ValidatePickedItemsQuantity();
            ValidateBranches();
            ChangeStatusToStarted();

            AutoIssueBefore();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Runs three passes: drop stale relation rows, add relations for linked picked lines, then
        /// copy relation links back onto picked lines lacking one.
        /// </summary>
        private void CopyRelationsBetweenRelationTableAndColumnInPickedTableBothWays()
        {
            var toDelete = new List<int>();
            // delete not correct relations
            for (var i = Relations.Count - 1; i >= 0; i--)
            {
                Relations.SetCurrentLine(i);

                // Rows with either line number below 1 are left alone, not deleted.
                if (Relations.U_PickItemLineNo < 1 || Relations.U_ReqItemLineNo < 1)
                {
                    continue;
                }

                // A relation is kept only if both its required line and its picked line still
                // exist; picked lines are searched only once the required line is found.
                var foundReq = false;
                var foundPick = false;
                for (var r = 0; r < RequiredItems.Count; r++)
                {
                    RequiredItems.SetCurrentLine(r);
                    if (RequiredItems.U_LineNum == Relations.U_ReqItemLineNo)
                        foundReq = true;
                }
                if (foundReq)
                {
                    for (var p = 0; p < PickedItems.Count; p++)
                    {
                        PickedItems.SetCurrentLine(p);
                        if (PickedItems.U_LineNum == Relations.U_PickItemLineNo)
                            foundPick = true;
                    }
                }
                if (!foundReq || !foundPick)
                    toDelete.Add(i);
            }

            foreach (var d in toDelete)
                Relations.DelRowAtPos(d);

            // Pick -> Relations
            for (var i = 0; i < PickedItems.Count; i++)
            {
                PickedItems.SetCurrentLine(i);
                // Picked lines without a required-line link or an item code, or already present in
                // Relations, get no new relation row.
                if (PickedItems.U_ReqItmLn <= 0 || string.IsNullOrEmpty(PickedItems.U_ItemCode) ||
                    Relations.Any(x => x.U_PickItemLineNo == PickedItems.U_LineNum))
                {
                    continue;
                }
                Relations.U_PickItemLineNo = PickedItems.U_LineNum;
                Relations.U_ReqItemLineNo = PickedItems.U_ReqItmLn;
                Relations.Add();
            }

            // Relations -> Pick 
            for (var i = 0; i < Relations.Count; i++)
            {
                Relations.SetCurrentLine(i);
                if (Relations.U_PickItemLineNo < 1 || Relations.U_ReqItemLineNo < 1)
                    continue;
                for (int j = 0; j < PickedItems.Count; j++)
                {
                    PickedItems.SetCurrentLine(j);
                    if (PickedItems.U_LineNum == Relations.U_PickItemLineNo && PickedItems.U_ReqItmLn <= 0)
                        PickedItems.U_ReqItmLn = Relations.U_ReqItemLineNo;
                }
            }
        }

        /// <summary>
        /// Builds one branch per distinct base document and per source warehouse from the filled
        /// required lines, then requires a single shared branch. For example, document branches {1}
        /// and warehouse branches {1, 2} throw.
        /// </summary>
        private void ValidateBranches()
        {
            if (ItemUtils.BrancheEnabled(Token))
            {
                Dictionary<int, int> BaseEntryBranch = new Dictionary<int, int>();
                Dictionary<string, int> WhsBranch = new Dictionary<string, int>();
                foreach (var item in RequiredItems.Where(p => (p as ChildBeans).IsRowFilled()))
                {
                    if (!BaseEntryBranch.ContainsKey(item.U_BaseEntry))
                    {
                        // Base type "999000004" uses the maintenance-order branch lookup; any
                        // other type uses the manufacturing-order lookup.
                        BaseEntryBranch.Add(item.U_BaseEntry,
                            item.U_BaseType == "999000004"
                                ? CylaLia.ProcessForce.API.Tools.ItemUtils.GetMaintenanceOrderBranchCode(Token, item.U_BaseEntry)
                                : CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, item.U_BaseEntry));
                    }
                    if (!WhsBranch.ContainsKey(item.U_SrcWhsCode))
                    {
                        WhsBranch.Add(item.U_SrcWhsCode, ItemUtils.GetBranchCode(Token, item.U_SrcWhsCode));
                    }
                }
                if (BaseEntryBranch.Values.Distinct().Count() > 1)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);
                }
                if (WhsBranch.Values.Distinct().Count() > 1)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);
                }
                // With no filled lines both dictionaries are empty, so both values default to 0
                // and the comparison passes.
                int Branch1 = BaseEntryBranch.FirstOrDefault().Value;
                int Branch2 = WhsBranch.FirstOrDefault().Value;
                if (Branch1 != Branch2)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);
                }
                int SeriesBranch = 0;
                // Any failure while reading the series branch leaves SeriesBranch at 0, which
                // skips the final check, as does a document branch of 0.
                try
                {
                    SeriesBranch = QueryManager.ExecuteSimpleQuery<int>(Token, "NNM1", "BPLId", "Series", this.Series);
                } catch (Exception)
                {
                }
                

                if (SeriesBranch > 0 && Branch1 > 0 && SeriesBranch != Branch1)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrderBranchUnique"), UDOCode);
                }
            }
        }

        /// <summary>
        /// Rejects a required line with an item code and zero picked quantity while its unissued
        /// picked lines still hold stock. For example, unissued picked quantities of 2 and 3 sum to
        /// 5 and throw; lines with U_Issued "Y" are ignored.
        /// </summary>
        private void ValidatePickedItemsQuantityZero()
        {
            var srcWhsMissing = from k in RequiredItems where !string.IsNullOrEmpty(k.U_ItemCode) && k.U_PickedQty == 0 select k;
            foreach (IPickOrderRequiredItems item in srcWhsMissing)
            {
                var reqq = from k in PickedItems where k.U_ReqItmLn == item.U_LineNum && k.U_Issued != "Y" select k;
                if ((reqq.Sum(k => (decimal)k.U_Quantity) > 0))
                {
                    throw new BatchNumberQuantityMissMatchException(
                        Translation.GetTranslatedMessage("CT_PF_PICK_Receipt_batchQtyMissMatch"));
                }
            }
        }
    }
}
