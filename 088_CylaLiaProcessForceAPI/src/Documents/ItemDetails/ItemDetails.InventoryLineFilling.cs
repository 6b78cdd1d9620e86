/*
 * Validates an item-details record before it is saved, normalizes some of its values, and then
 * brings its child rows into line with the database and the item master. BeforeUpdate runs the
 * checks in a fixed order, throwing a translated exception at the first failure. It then records
 * whether the MRP default revision differs from the stored rows and rebuilds the inventory lines
 * from the item's warehouses and its active revisions. Finally it gives revisions not yet stored
 * the item-master MRP parameters before calling the base update. GetWarehouseRevisions,
 * RemoveUnwantedInventoryLines and GetMissingItemRevision share the same list of (revision,
 * warehouse, line index) entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        #region protected

        #region BeforeUpdate

        protected override bool BeforeUpdate()
        {
            // A true result from ValidateItemCode means the item code is rejected, so the update
            // stops here.
            if (ValidateItemCode())
            {
                throw new UDOException(Translation.GetTranslatedMessage("ItemDetailsItemCodeError"),
                    this.UDOCode);
            }

            // The item-master existence check is skipped when IsItemCodeChangeIntentional is set.
            if (!IsItemCodeChangeIntentional && ValidateIfItemMasterDataExists())
            {
                throw new UDOException(Translation.GetTranslatedMessage("ItemDetailsItemMasterDataDoesntExistsError"),
                    this.UDOCode);
            }

            // Only rows that pass IsRowFilled have their codes checked for forbidden characters,
            // and this happens before AddDefaultRevision runs.
            var revisionCodes = Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()).Select(o => o.U_Code).ToList();
            if (CheckRevisionCodesAgainstSpecificCharacters(revisionCodes))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RevisionCodeContainsForbiddenChars"),
                    "Revision");
            }

            AddDefaultRevision();

            // A revision row that has a code but fails IsRowFilled rejects the whole update.
            if (Revisions.Where(p => !string.IsNullOrEmpty(p.U_Code) && !(p as ItemDetailsRevisions).IsRowFilled()).Count() > 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("ItemDetailsRevisionsDescr_Status_Dates"),
                    this.UDOCode);
            }

            // Shelf-time rules apply only when the item's manage type is not "N" and U_Inherit is
            // No.
            if (CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, this.U_ItemCode) != "N" && this.U_Inherit == YesNoType.No)
            {
                // REGEX must expose a named group "Days", which the next steps read as a whole
                // number of days.
                var regex = new Regex(REGEX);
                if (!regex.IsMatch(this.U_ShelfTime))
                {
                    throw new ShelfTimeFormatException(Translation.GetTranslatedMessage("CT_PF_U_ShelfTimeValidation"));
                }

                var shelfTime = Convert.ToInt32(regex.Match(this.U_ShelfTime).Groups["Days"].Value);
                int consExpWarnValue = 0;
                // If both flags are Yes, the consumption warning replaces the expiry warning
                // because it is assigned last.
                if (this.U_Expiry == YesNoType.Yes)
                {
                    consExpWarnValue = this.U_ExpWarn;
                }
                if (this.U_Consume == YesNoType.Yes)
                {
                    consExpWarnValue = this.U_ConsWarn;
                }
                // A shelf time of 0 is never compared with the warning. For example, shelf 10 with
                // warning 15 throws, while shelf 0 with warning 15 passes.
                if (shelfTime != 0 || consExpWarnValue != 0)
                {
                    if (shelfTime < consExpWarnValue && shelfTime != 0)
                    {
                        throw new ShelfTimeFormatException(Translation.GetTranslatedMessage("CT_PF_U_ShelfTimeWarningValidation"));
                    }
                }
            }

            // Batch and serial templates are required only when they are not inherited.
            if (this.U_InheritBatch == YesNoType.No && string.IsNullOrEmpty(U_BtchTmpl))
            {
                throw new BatchOrSerialTemplateMissingException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateMustBeFilled"));
            }

            if (this.U_InheritSerial == YesNoType.No && string.IsNullOrEmpty(U_SrlTmpl))
            {
                throw new BatchOrSerialTemplateMissingException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateMustBeFilled"));
            }

            // Exactly one filled row must be the default and have Active or Engineering status;
            // zero or two such rows both throw. This also guarantees that at least one filled row
            // exists for the First() call below.
            if (Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled() && p.U_Default == YesNoType.Yes && (p.U_Status == RevisionStatus.Active || p.U_Status == RevisionStatus.Engineering)).Count() != 1)
            {
                throw new ItemDetailsMustHaveOneDefaultRevisionException(Translation.GetTranslatedMessage("ItemDetailsOneDefaultRevisionException"));
            }

            // The single-MRP-default rule applies only when at least one bill of materials is
            // defined.
            if (IsAtLeastOneBillOfMaterialsDefined())
            {
                if (Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled() && p.U_IsMrpDefault == YesNoType.Yes).Count() != 1)
                {
                    throw new ItemDetailsMustHaveOneDefaultRevisionForMrpException(Translation.GetTranslatedMessage("ItemDetailsOneDefaultRevisionForMrpException"));
                }
            }

            // More than one costing default throws. With none, the first filled row becomes the
            // costing default, and the earlier default-revision check ensures such a row exists.
            var costingCount = Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled() && p.U_IsCostingDefault == YesNoType.Yes).Count();
            if (costingCount > 1)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_StandardItemMustHaveOneDefaultRevisionForCostingException"));
            }
            if (costingCount == 0)
            {
                Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()).First().U_IsCostingDefault = YesNoType.Yes;
            }

            CheckDuplicateRevisionCodes();
            // When the cost type is not inherited from the item group, it must be set. Cost types
            // "PL" and "PN" also need a price list.
            if (this.U_InhCstTpFromItmGrp == YesNoType.No && string.IsNullOrEmpty(this.U_DfltCostType))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ItemGroup_DefaultCostTypeMustBeDefined"));
            }
            if (this.U_InhCstTpFromItmGrp == YesNoType.No)
            {
                if (this.U_DfltCostType == "PL" || this.U_DfltCostType == "PN")
                {
                    if (string.IsNullOrEmpty(this.U_DfltCostPriceList))
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_ItemGroup_DefaultPriceListMustBeDefined"));
                    }
                }
            }

            // Non-positive values fall back to a batch size of 1 and a yield of 100.
            if (U_BatchSize <= 0)
                U_BatchSize = 1;

            if (U_Yield <= 0)
                U_Yield = 100;

            // isDefaultMRPChanged is reset on every update. It becomes true if the number of
            // filled rows differs from the number of stored rows, or if a stored row with the same
            // code has a different MRP default flag.
            isDefaultMRPChanged = false;

            if (Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()).Count() > 0)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_IDT1";
                qm.SetSimpleResultFields("U_Code", "U_IsMrpDefault");
                qm.SetSimpleWhereFields("U_ParentItemCode");
                var revisions = new List<Tuple<string, bool>>();

                using (var rs = qm.ExecuteSimpleParameters(Token, U_ItemCode))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // The stored flag counts as true only for the exact value "Y".
                        revisions.Add(new Tuple<string, bool>(rs.Fields.Item("U_Code").Value, string.Equals("Y", rs.Fields.Item("U_IsMrpDefault").Value)));
                        rs.MoveNext();
                    }
                }

                if (Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()).Count() != revisions.Count())
                {
                    isDefaultMRPChanged = true;
                }

                if (!isDefaultMRPChanged)
                {
                    foreach (var revision in Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()))
                    {
                        // Rows are matched by code, so a new row with no stored counterpart is not
                        // compared here. For example, stored A(Y), B(N) against form A(N), B(Y)
                        // has the same count, but A differs, so the flag becomes true.
                        var dbRevision = revisions.Where(c => c.Item1.Equals(revision.U_Code)).FirstOrDefault();
                        if (dbRevision != null && !string.IsNullOrEmpty(dbRevision.Item1))
                        {
                            if (dbRevision.Item2 != ConvertEnumToBool(revision.U_IsMrpDefault))
                            {
                                isDefaultMRPChanged = true;
                            }
                        }
                    }
                }
            }

            ValidateRevisonStatuses();

            // Inventory lines are rebuilt before the base update. CopyMRPDataForNewRevisions must
            // also run before it, because it detects new revisions by their absence from the
            // stored table.
            FillInventoryLines();
            CopyMRPDataForNewRevisions();
            return base.BeforeUpdate();
        }
        /// <summary>
        /// Walks every inventory line by moving the current-line cursor, which is left on the last
        /// line. It records the index of each filled line so that rows can later be deleted by
        /// position.
        /// </summary>
        private List<WhsRevision> GetWarehouseRevisions()
        {
            List<WhsRevision> whsRevisions = new List<WhsRevision>();
            for (int i = 0; i < InventoryLines.Count; i++)
            {
                InventoryLines.SetCurrentLine(i);
                if (InventoryLines.IsRowFilled())
                {
                    whsRevisions.Add(new WhsRevision(InventoryLines.U_RevisionCode, InventoryLines.U_WhsCode, i));
                }
            }
            return whsRevisions;
        }
        /// <summary>
        /// Makes the inventory lines equal the cross product of the item's warehouses and its
        /// filled, non-obsolete revisions. It first deletes lines outside that set and duplicate
        /// lines, then appends a row for each missing pair with stock values taken from the
        /// warehouse info.
        /// </summary>
        private void FillInventoryLines()
        {
            var idWhsInfos = CylaLia.Core.DI.Tools.ItemUtils.GetItemWhsInfos(Token, new[] { this.U_ItemCode });
            var whsRevisions = GetWarehouseRevisions();
            var activeRevisions = new HashSet<string>(Revisions.Where(p => p.IsRowFilled() && p.U_Status != RevisionStatus.Obsolete).Select(p => p.U_Code));
            RemoveUnwantedInventoryLines(whsRevisions, activeRevisions, idWhsInfos);

            // The missing pairs are computed from the list taken before deletion. Duplicates
            // removed earlier keep their first occurrence, so their pairs still count as present.
            var missingItemRevision = GetMissingItemRevision(whsRevisions, activeRevisions, idWhsInfos);
            if (!missingItemRevision.Any())
                return;

            // If the last row is filled, a blank row is added so that writes do not overwrite it;
            // an empty last row is reused.
            InventoryLines.SetCurrentLine(InventoryLines.Count - 1);
            if (InventoryLines.IsRowFilled())
                InventoryLines.Add(); 

            foreach (var revision in missingItemRevision)
            {
                InventoryLines.U_RevisionCode = revision.Revision;
                InventoryLines.U_WhsCode = revision.Whs;
                // Each missing pair was built from idWhsInfos, so a matching warehouse is found
                // here.
                var itemWhs = idWhsInfos.FirstOrDefault(p => p.WhsCode == revision.Whs);

                InventoryLines.U_MaxStock = itemWhs.MaxStock;
                InventoryLines.U_MinStock = itemWhs.MinStock;
                // The warehouse's minimum order quantity is stored as the line's required stock.
                InventoryLines.U_ReqStock = itemWhs.MinOrder;
                InventoryLines.Add();
            }
        }

        /// <summary>
        /// Marks a line for removal when its revision is not active or its warehouse is not one of
        /// the item's warehouses. It also marks every line after the first that repeats the same
        /// warehouse and revision.
        /// </summary>
        private void RemoveUnwantedInventoryLines(List<WhsRevision> whsRevisions, HashSet<string> activeRevisions, ItemWhsInfo[] itemWarehouses)
        {
            var whsSet = new HashSet<string>(itemWarehouses.Select(p => p.WhsCode));
            var linesToRemove = new HashSet<WhsRevision>();
            foreach (var revision in whsRevisions)
            {
                if (!activeRevisions.Contains(revision.Revision) || ! whsSet.Contains(revision.Whs))
                {
                    linesToRemove.Add(revision);
                    continue;
                }
            }

            foreach (var revision in whsRevisions
                .GroupBy(p => new { p.Whs, p.Revision })
                .Where(g => g.Count() > 1)
                .SelectMany(g => g.Skip(1)))
            {
                linesToRemove.Add(revision);
            }
                

            foreach (var whsRevision in linesToRemove.OrderByDescending(r => r.LineNum))
            {
                if (whsRevision.LineNum.HasValue)
                    InventoryLines.DelRowAtPos(whsRevision.LineNum.Value);
            }
        }

        /// <summary>
        /// Returns every (warehouse, active revision) pair with no existing line. For example,
        /// warehouses W1 and W2, revisions R1 and R2, and an existing line (W1, R1) give (W1, R2),
        /// (W2, R1) and (W2, R2).
        /// </summary>
        private IReadOnlyCollection<WhsRevision> GetMissingItemRevision(List<WhsRevision> whsRevisions, HashSet<string> activeRevisions, ItemWhsInfo[] itemWarehouses)
        {
            List<WhsRevision> revisionToAdd = new List<WhsRevision>();
            var warehouses = new HashSet<string>(itemWarehouses.Select(w => w.WhsCode));
            var existingWarehouseRevisions = new HashSet<(string Whs, string Revision)>(whsRevisions.Select(wr => (wr.Whs, wr.Revision)));

            foreach (var warehouse in warehouses)
            {
                foreach (var activeRevision in activeRevisions)
                {
                    var requiredTuple = (warehouse, activeRevision);

                    // jeśli tej kombinacji brakuje - dodaj brakującą rewizję do magazynu
                    if (!existingWarehouseRevisions.Contains(requiredTuple))
                    {
                        // No line index is passed because this row does not exist in
                        // InventoryLines yet.
                        var wr = new WhsRevision(activeRevision, warehouse);
                        revisionToAdd.Add(wr);
                    }
                }
            }

            return revisionToAdd;
        }

        /// <summary>
        /// Gives each revision whose code is not yet stored for this item the MRP parameters from
        /// the item master data; stored revisions keep their own values. The parameters are fetched
        /// at most once, and only when a new revision is found.
        /// </summary>
        private void CopyMRPDataForNewRevisions()
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_IDT1";
            qm.SetSimpleResultFields("U_Code");
            qm.SetSimpleWhereFields("U_ParentItemCode");
            HashSet<string> revisions = new HashSet<string>();
            CylaLia.ProcessForce.API.Documents._Item_Details_.ItemDetails.MRPParameters mRPParameters = null;

            using (var rs = qm.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    revisions.Add(rs.Fields.Item("U_Code").Value);
                    rs.MoveNext();
                }
            }

            // Any row with a non-empty code is considered here, whether or not it passes
            // IsRowFilled.
            foreach (var revision in Revisions.Where(p => !string.IsNullOrEmpty(p.U_Code)))
            {
                if (!revisions.Contains(revision.U_Code))
                {
                    if (mRPParameters == null)
                    {
                        mRPParameters = GetItemMasterDataParams();
                    }

                    revision.U_PlanningMethod = mRPParameters.U_PlanningMethod;
                    revision.U_ProcurementMethod = mRPParameters.U_ProcurementMethod;
                    revision.U_ComponentWH = mRPParameters.U_ComponentWH;
                    revision.U_OrderInterval = mRPParameters.U_OrderInterval;
                    revision.U_OrderMultiple = mRPParameters.U_OrderMultiple;
                    revision.U_LeadTime = mRPParameters.U_LeadTime;
                    revision.U_ToleranceDays = mRPParameters.U_ToleranceDays;
                    revision.U_ILeadTime = mRPParameters.U_ILeadTime;
                    revision.U_MinOrderQty = mRPParameters.U_MinOrderQty;
                    revision.U_MaxOrderQty = mRPParameters.U_MaxOrderQty;
                    revision.U_ILeadTimeScope = mRPParameters.U_ILeadTimeScope;
                    revision.U_ManagInvByWhs = mRPParameters.U_ManagInvByWhs;
                    revision.U_MinStock = mRPParameters.U_MinStock;
                    revision.U_MaxStock = mRPParameters.U_MaxStock;
                    revision.U_ReqStock = mRPParameters.U_ReqStock;
                }
            }
        }

        #endregion BeforeUpdate

        #endregion protected
    }
}
