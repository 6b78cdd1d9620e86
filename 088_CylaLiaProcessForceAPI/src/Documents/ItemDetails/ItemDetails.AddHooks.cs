/*
 * Validates and completes an item details record before it is added, then synchronizes it once the
 * add succeeds. BeforeAdd generates the code, checks the item against the database, ensures a
 * default revision exists and enforces rules on shelf time, batch and serial templates, default
 * revisions and cost type. The order matters: the default revision is inserted before any revision
 * rule is checked, and the per-revision planning values are copied from item master data only
 * after validation passes. Helpers query the database through the shared Token for the
 * configuration, OITM and BOM tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Services;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        protected override bool BeforeAdd()
        {
            // Code and Name both take the generated value, so the record is named after its own
            // code.
            string code = GenerateCode();
            Code = code;
            Name = code;

            if (ValidateItemCode())
                throw new UDOException(Translation.GetTranslatedMessage("ItemDetailsItemCodeError"), UDOCode);
            if (ValidateIfItemMasterDataExists())
                throw new UDOException(Translation.GetTranslatedMessage("ItemDetailsItemMasterDataDoesntExistsError"), UDOCode);
            // Runs before the revision checks below so that a record with no filled revision gets
            // one from configuration and can pass the one-default rule.
            AddDefaultRevision();

            // A revision row that has a code but is not fully filled (per the message:
            // description, status and dates) rejects the add.
            if (Revisions.Where(p => !string.IsNullOrEmpty(p.U_Code) && !(p as ItemDetailsRevisions).IsRowFilled()).Count() > 0)
                throw new UDOException(Translation.GetTranslatedMessage("ItemDetailsRevisionsDescr_Status_Dates"), UDOCode);

            // Shelf-time checks run only when the item's manage type is anything other than "N",
            // and only when values are not inherited.
            if (ItemUtils.GetItemManageType(Token, this.U_ItemCode) != "N")
            {
                if (U_Inherit == YesNoType.No)
                {
                    Regex regex = new Regex(REGEX);
                    if (!regex.IsMatch(U_ShelfTime))
                        throw new ShelfTimeFormatException(Translation.GetTranslatedMessage("CT_PF_U_ShelfTimeValidation"));

                    // Shelf time is the number captured by the pattern's Days group.
                    int ShelfTime = Convert.ToInt32(regex.Match(U_ShelfTime).Groups["Days"].Value);
                    int Warning = 0;

                    // When both expiry and consumption are Yes, the consumption warning overwrites
                    // the expiry one.
                    if (U_Expiry == YesNoType.Yes)
                        Warning = U_ExpWarn;
                    if (U_Consume == YesNoType.Yes)
                        Warning = U_ConsWarn;

                    // Example: shelf time 30 and warning 40 throws; shelf time 0 skips the
                    // comparison whatever the warning is.
                    if (ShelfTime != 0 || Warning != 0)
                        if (ShelfTime < Warning && ShelfTime != 0)
                            throw new ShelfTimeFormatException(Translation.GetTranslatedMessage("CT_PF_U_ShelfTimeWarningValidation"));
                }
            }

            if (U_InheritBatch == YesNoType.No && string.IsNullOrEmpty(U_BtchTmpl))
                throw new BatchOrSerialTemplateMissingException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateMustBeFilled"));
            // Inherited templates are blanked so a stale template value is not stored alongside
            // the inherit flag.
            if (U_InheritBatch != YesNoType.No)
                U_BtchTmpl = string.Empty;

            if (U_InheritSerial == YesNoType.No && string.IsNullOrEmpty(U_SrlTmpl))
                throw new BatchOrSerialTemplateMissingException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateMustBeFilled"));
            if (U_InheritSerial != YesNoType.No)
                U_SrlTmpl = string.Empty;

            // Exactly one filled revision must be default and in Active or Engineering status;
            // zero or two both throw.
            if (Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled() && p.U_Default == YesNoType.Yes && (p.U_Status == RevisionStatus.Active || p.U_Status == RevisionStatus.Engineering)).Count() != 1)
                throw new ItemDetailsMustHaveOneDefaultRevisionException(Translation.GetTranslatedMessage("ItemDetailsOneDefaultRevisionException"));

            // The single MRP default is required only when at least one bill of materials exists
            // for this item.
            if (IsAtLeastOneBillOfMaterialsDefined())
                if (Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled() && p.U_IsMrpDefault == YesNoType.Yes).Count() != 1)
                    throw new ItemDetailsMustHaveOneDefaultRevisionForMrpException(Translation.GetTranslatedMessage("ItemDetailsOneDefaultRevisionForMrpException"));

            int costingDefaultRevsionCounter = Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled() && p.U_IsCostingDefault == YesNoType.Yes).Count();
            if (costingDefaultRevsionCounter > 1)
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_StandardItemMustHaveOneDefaultRevisionForCostingException"));
            // First cannot run out of rows here, since the check above already required exactly
            // one filled default revision.
            if (costingDefaultRevsionCounter == 0)
                Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()).First().U_IsCostingDefault = YesNoType.Yes;


            CheckDuplicateRevisionCodes();

            List<string> filledRevision = Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()).Select(o => o.U_Code).ToList();

            // Only filled revision codes are checked for forbidden characters.
            if (CheckRevisionCodesAgainstSpecificCharacters(filledRevision))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RevisionCodeContainsForbiddenChars"), "Revision");


            if (U_InhCstTpFromItmGrp == YesNoType.No && string.IsNullOrEmpty(U_DfltCostType))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ItemGroup_DefaultCostTypeMustBeDefined"));

            // For the two cost types "PL" and "PN" a default price list is also required.
            if (U_InhCstTpFromItmGrp == YesNoType.No)
                if (U_DfltCostType == "PL" || U_DfltCostType == "PN")
                    if (string.IsNullOrEmpty(U_DfltCostPriceList))
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_ItemGroup_DefaultPriceListMustBeDefined"));


            // Zero or negative batch size falls back to 1, and a non-positive yield below falls
            // back to 100.
            if (U_BatchSize <= 0)
                U_BatchSize = 1;

            if (U_Yield <= 0)
                U_Yield = 100;

            // Runs after all validation, so a rejected add leaves revision parameters untouched.
            SyncRevisionParamsBasedOnItemMasterData();

            FillInventoryLines();

            // Returns whatever the base class decides once all local rules have passed.
            return base.BeforeAdd();
        }

        private void CheckDuplicateRevisionCodes()
        {
            // Grouping ignores case, so "A1" and "a1" count as the same revision code.
            var duplicateCounts = Revisions
                    .Where(p => (p as ItemDetailsRevisions).IsRowFilled())
                    .GroupBy(p => p.U_Code, StringComparer.InvariantCultureIgnoreCase)
                    .Select(grp => new { Code = grp.Key, count = grp.Count() });

            // Only the first duplicate found is reported, with its code quoted in the message.
            var duplicateRevisioncode = duplicateCounts.Where(p => p.count > 1).FirstOrDefault();

            if(duplicateRevisioncode != null)
                throw new ItemDetailsMustHaveOneDefaultRevisionException($"{Translation.GetTranslatedMessage("CT_PF_IDT_MULTILPE_REVISION_CODE")} \"{duplicateRevisioncode.Code}\"");
        }

        private void AddDefaultRevision()
        {
            // Runs only when no revision row is filled; existing revisions are never replaced.
            if (Revisions.Where(p => (p as ItemDetailsRevisions).IsRowFilled()).Count() == 0)
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_CONFIG";
                queryManager.SetSimpleResultFields(new string[] { "U_RevCode", "U_RevName" });
                // Reads the default revision code and name from the configuration table's first
                // returned row.
                using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(Token))
                {
                    // Values are set on Revisions before Add is called, so the appended row
                    // carries them; it is marked default, active, MRP default and costing default
                    // so the later checks in BeforeAdd pass.
                    Revisions.U_Code = recordset.Fields.Item("U_RevCode").Value;
                    Revisions.U_Description = recordset.Fields.Item("U_RevName").Value;
                    Revisions.U_Default = YesNoType.Yes;
                    Revisions.U_Status = RevisionStatus.Active;
                    Revisions.U_IsMrpDefault = YesNoType.Yes;
                    Revisions.U_IsCostingDefault = YesNoType.Yes;
                    Revisions.Add();
                }
            }
        }

        public void SyncRevisionParamsBasedOnItemMasterData()
        {
            var itemMasterData = GetItemMasterDataParams();

            // Fifteen planning fields are copied onto every filled revision, overwriting whatever
            // each revision held.
            foreach(IItemDetailsRevisions revision in Revisions.Where(p => p.IsRowFilled()))
            {
                revision.U_PlanningMethod = itemMasterData.U_PlanningMethod ;
                revision.U_ProcurementMethod = itemMasterData.U_ProcurementMethod ;
                revision.U_ComponentWH = itemMasterData.U_ComponentWH ;
                revision.U_OrderInterval = itemMasterData.U_OrderInterval ;
                revision.U_OrderMultiple = itemMasterData.U_OrderMultiple ;
                revision.U_LeadTime = itemMasterData.U_LeadTime ;
                revision.U_ToleranceDays = itemMasterData.U_ToleranceDays ;
                revision.U_ILeadTime = itemMasterData.U_ILeadTime ;
                revision.U_MinOrderQty = itemMasterData.U_MinOrderQty ;
                revision.U_MaxOrderQty = itemMasterData.U_MaxOrderQty ;
                revision.U_ILeadTimeScope = itemMasterData.U_ILeadTimeScope ;
                revision.U_ManagInvByWhs = itemMasterData.U_ManagInvByWhs ;
                revision.U_MinStock = itemMasterData.U_MinStock ;
                revision.U_MaxStock = itemMasterData.U_MaxStock ;
                revision.U_ReqStock = itemMasterData.U_ReqStock ;
            }
        }

        private bool ValidateIfItemMasterDataExists()
        {
            // Returns true when the OITM lookup yields no item code, which makes BeforeAdd throw
            // the missing master data error.
            return string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "ItemCode", "ItemCode", U_ItemCode));
        }

        private void DeleteDuplicatedInventoryLines()
        {
            // Collects the line numbers to keep.
            List<int> correctLines = new List<int>();
            // Keeps the first line of each warehouse and revision pair; every later line with the
            // same pair is treated as a duplicate.
            foreach (var grp in InventoryLines.GroupBy(p => new { Code = p.U_WhsCode, Type = p.U_RevisionCode }))
                correctLines.Add(grp.FirstOrDefault().U_LineNum);

            // Positions are deleted from highest to lowest so each removal leaves the remaining
            // lower positions valid.
            foreach (int position in InventoryLines.Select((p, position) => new { p.U_LineNum, position }).Where(p => !correctLines.Contains(p.U_LineNum)).Select(p => p.position).OrderByDescending(p => p).ToList())
                InventoryLines.DelRowAtPos(position);
        }


        /// <summary>
        /// If contains special charactres returns true
        /// </summary>
        /// <param name="filledRevision"></param>
        /// <returns></returns>
        private bool CheckRevisionCodesAgainstSpecificCharacters(List<string> filledRevision)
        {
            // Returns on the first forbidden character found; an empty list returns false.
            foreach (string revision in filledRevision)
                foreach (char specialChar in new char[] { '*', '{', '}', '!', '^', '=', '<', '>', '?', '|', '%' })
                    if (revision.Contains(specialChar))
                        return true;
            return false;
        }

        private bool IsAtLeastOneBillOfMaterialsDefined()
        {
            // Without an item code no query is run and no BOM is assumed.
            if(string.IsNullOrEmpty(U_ItemCode))
                return false;

            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_OBOM";
            queryManager.SetSimpleResultFields(new string[] { "Code" });
            // nameof yields "U_ItemCode", which is used as the column name in the BOM table
            // filter.
            queryManager.SetSimpleWhereFields(new string[] { nameof(U_ItemCode) });
            using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(Token,U_ItemCode))
            {
                // Any returned row counts as a defined bill of materials.
                if (recordset.RecordCount == 0)
                    return false;
                else
                    return true;
            }
        }

        public override void AfterAdd(bool sucess)
        {
            // Synchronization runs only after a successful add; a failed add leaves it undone.
            if (sucess)
                Synchronize();
        }
    }
}
