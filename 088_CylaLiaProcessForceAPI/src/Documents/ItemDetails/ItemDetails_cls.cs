/*
 * Loads an item-details record by item code and prepares its form. FillAllUserDataSource fills
 * display-only values before the record is shown: batch creation settings, plus lookup names for
 * each kind of child line, fetched with one lookup call per kind. AfterLoadToForm runs after the
 * base load. It saves the focused control or matrix cell first and restores it at the end. In
 * between, it locks revision codes already used in BOMs and sets up the traceability controls from
 * the item's manage type and inherit flags. RevisionColumnIndex is found once and kept for later
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Other_;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.UI.BatchTreacebility;
using SAPbouiCOM;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetails : UDOBean, IItemDetails
    {
        /// <summary>
        /// Resolves the item code to a details code and loads that record, returning true only when
        /// the code is non-empty and GetByKey returns 0.
        /// </summary>
        public bool GetByItemCode(string itemCode)
        {
            string itemDetailsCode = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailCode(this.Token, itemCode).Trim();
            // An empty details code means no load is attempted and the result is false.
            if (string.IsNullOrEmpty(itemDetailsCode))
            {
                return false;
            }
            else if (this.GetByKey(itemDetailsCode) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans the columns in order for the one whose UniqueID is "revCodCol" and returns its
        /// zero-based position; when no column matches, the result is 0.
        /// </summary>
        private int GetRevisionColumnIndex(SAPbouiCOM.Matrix revmtx)
        {
            int col_cnt = revmtx.Columns.Count;

            int revCodeColumnIndex = 0;

            for (int index = 0; index < col_cnt; index++)
            {
                if (revmtx.Columns.Item(index).UniqueID == "revCodCol")
                {
                    revCodeColumnIndex = index;
                    break;
                }
            }
            return revCodeColumnIndex;
        }

        public override void AfterLoadToForm(SAPbouiCOM.Form frm)
        {
            string activeItem = string.Empty;
            // Any exception from reading ActiveItem is swallowed, leaving activeItem empty so
            // focus restoration further down is skipped.
            try
            {
                activeItem = frm.ActiveItem;
            }
            catch { }
            SAPbouiCOM.CellPosition cellPos = null;
            // A cell position is saved only when the active item is one of the child matrices
            // named in ChildDictionary and really is a Matrix; otherwise cellPos stays null.
            if (this.ChildDictionary.ContainsValue(activeItem))
            {
                if (frm.Items.Item(activeItem).Specific is SAPbouiCOM.Matrix)
                {
                    cellPos = (frm.Items.Item(activeItem).Specific as SAPbouiCOM.Matrix).GetCellFocus();
                }
            }
            // Focus is captured before the base load so it can be put back after the form is
            // repopulated.
            base.AfterLoadToForm(frm);
            if (frm.PaneLevel == 1)
            {
                frm.Select();
                var revmtx =(SAPbouiCOM.Matrix) frm.Items.Item("idtRevMtx").Specific;

                // A value of 0 counts as not yet found, so the search also repeats on every load
                // if the column sits at position 0 or is missing.
                if (RevisionColumnIndex == 0)
                {
                    RevisionColumnIndex = GetRevisionColumnIndex(revmtx);
                }

                // Row counter for the revision matrix, starting at the first row and advanced once
                // per revision below.
                int columnIndex = 1; // ROW Index

                revmtx.SetCellFocus(columnIndex, RevisionColumnIndex + 1);

                // Revision codes of this item that are referenced in bills of materials, used to
                // decide which codes may still be changed.
                var usedRevisions =  CylaLia.ProcessForce.API.Tools.ItemUtils.GetUsedRevisionsInBOM(this.Token, this.U_ItemCode);

                foreach (IItemDetailsRevisions rev in this.Revisions)
                {
                    // A code cell stays editable when the revision is new (LineId 0), has no code
                    // yet, or its code is not used in any BOM. For example, a saved revision "A"
                    // found in usedRevisions becomes read-only. Row n matches the n-th entry of
                    // Revisions.
                    revmtx.CommonSetting.SetCellEditable(columnIndex++, RevisionColumnIndex, (rev.LineId == 0 || String.IsNullOrEmpty(rev.U_Code) || !usedRevisions.Contains(rev.U_Code)));
                }
            }
            if (!string.IsNullOrEmpty(U_ItemCode))
            {
                string[] names = { "ExpDateCbx", "ConDateCbx", "ShelfEdt", "InsEdt", "wpexEdt", "wpcoEdt", "HierCbx" };

                // For manage type "N" every control named above is disabled. The binding branches
                // below run only for other manage types.
                if (CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(this.Token, this.U_ItemCode) == "N")
                {
                    foreach (string name in names)
                    {
                        Item itm = frm.Items.Item(name);

                        itm.Enabled = false;
                        itm.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)BoModeVisualBehavior.mvb_True, BoModeVisualBehavior.mvb_False);
                    }
                }
                else if (this.U_Inherit == YesNoType.Yes)
                {
                    // When U_Inherit is Yes the traceability fields bind to user data sources;
                    // otherwise they bind to the "@CT_PF_OIDT" database data source.
                    BatchTreacebilityBindingHelper.Bind(BatchTreacebilityBindingHelper.BindingType.UDS, "@CT_PF_OIDT", frm);
                }
                else
                {
                    BatchTreacebilityBindingHelper.Bind(BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", frm);
                }

                // Serial and batch fields pick their binding from their own inherit flags. This
                // runs for every non-empty item code, including manage type "N".
                BatchTreacebilityBindingHelper.BindSerial(this.U_InheritSerial == YesNoType.Yes ? BatchTreacebilityBindingHelper.BindingType.UDS : BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", frm);
                BatchTreacebilityBindingHelper.BindBatch(this.U_InheritBatch == YesNoType.Yes ? BatchTreacebilityBindingHelper.BindingType.UDS : BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", frm);

                SAPbouiCOM.Items oItems = frm.Items;
                try
                {
                    // With no saved matrix cell, the previously active control gets a click to
                    // restore focus. A combo box is swapped for "idtItCTbx" as the click target.
                    if (cellPos == null)
                    {
                        if (!string.IsNullOrEmpty(activeItem))
                        {
                            if (oItems.Item(activeItem).Specific is SAPbouiCOM.ComboBox)
                            {
                                activeItem = "idtItCTbx";
                            }
                            frm.Items.Item(activeItem).Click();
                        }
                    }
                    else if (frm.Items.Item(activeItem).Specific is SAPbouiCOM.Matrix)
                    {
                        // Returns the cursor to the same row and column of the child matrix that
                        // had focus before loading.
                        SAPbouiCOM.Matrix mtx = frm.Items.Item(activeItem).Specific as SAPbouiCOM.Matrix;
                        mtx.SetCellFocus(cellPos.rowIndex, cellPos.ColumnIndex);
                    }
                    // Yield is editable in OK and Add modes unless U_IgnoreYield is Yes.
                    frm.Items.Item("yield").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, (int)(BoAutoFormMode.afm_Ok | BoAutoFormMode.afm_Add), U_IgnoreYield == YesNoType.Yes ? BoModeVisualBehavior.mvb_False : BoModeVisualBehavior.mvb_True);
                }
                finally
                {
                    // The Items collection is released in finally so the COM reference is freed
                    // even when a focus call throws.
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(oItems);
                }
            }
        }

        /// <summary>
        /// Each DS_ value comes from its matching getter. Batch creation settings and child-line
        /// names are filled last.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            this.DS_UnitOfMeasure = this.GetDS_UnitOfMeasure();
            this.DS_ItemName = this.GetDS_ItemName();
            this.DS_Expire = this.GetDS_Expire();
            this.DS_ShelfLifeTime = this.GetDS_ShelfLifeTime();
            this.DS_Consume = this.GetDS_Consume();
            this.DS_ExpireWarning = this.GetDS_ExpireWarning();
            this.DS_InspectionInterval = this.GetDS_InspectionInterval();
            this.DS_batchTempl = this.GetDS_batchTempl();
            this.DS_SerialTempl = this.GetDS_SerialTempl();
            this.DS_BatchQueue = this.GetDS_BatchQueue();
            this.DS_PFBQCStat = this.GetDS_PFBQCStat();
            this.DS_PFBStat = this.GetDS_PFBStat();
            this.DS_SAPBStat = this.GetDS_SAPBStat();
            this.DS_SAPBQCStat = this.GetDS_SAPBQCStat();
            this.DS_ExpiryType = this.GetDS_ExpiryType();
            this.DS_ExpiryTemplate = this.GetDS_ExpiryTemplate();
            this.DS_ConsumeWarning = this.GetDS_ConsumeWarning();
            SetBatchCreationDataDatasources();
            this.InitChildUDS();
        }

        private void SetBatchCreationDataDatasources()
        {
            // The recordset is disposed when the block ends; both fields are read from its current
            // row.
            using (var customRecordset = Queries.Query.SystemQueries.GetBatchGenerationSettingsForItem(this.Token, this.U_ItemCode))
            {
                this.DS_CreateBatch = customRecordset.Fields.Item("U_BatchCreate").Value;
                this.DS_CreateBatchPoint = customRecordset.Fields.Item("U_GenBatchPoint").Value;
            }
        }
        private void InitChildUDS()
        {
            // Every child kind follows the same pattern: collect the distinct non-empty codes,
            // fetch a code-to-name map in a single call, then copy names onto matching lines.
            // Lines whose code is absent from the map keep their current value.
            Dictionary<string, string> clsCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemClassificationNames(this.Token, this.Classifications.Where(c => !string.IsNullOrEmpty(c.U_ClsCode)).Select(c => c.U_ClsCode).Distinct());
            foreach (IItemDetailsClassifications classification in this.Classifications)
                if (clsCodeName.ContainsKey(classification.U_ClsCode))
                    classification.ClassificationName = clsCodeName[classification.U_ClsCode];
            Dictionary<string, string> grpCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemGroupNames(this.Token, this.Groups.Where(c => !string.IsNullOrEmpty(c.U_GrpCode)).Select(c => c.U_GrpCode).Distinct());
            foreach (IItemDetailsGroups group in this.Groups)
                if (grpCodeName.ContainsKey(group.U_GrpCode))
                    group.GroupName = grpCodeName[group.U_GrpCode];
            Dictionary<string, string> countryCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetCountryNames(this.Token, this.Origins.Where(c => !string.IsNullOrEmpty(c.U_CountryCode)).Select(c => c.U_CountryCode).Distinct());
            // DS_CountryName is set through the concrete ItemDetailsOrigins class rather than the
            // interface.
            foreach (IItemDetailsOrigins origin in this.Origins)
                if (countryCodeName.ContainsKey(origin.U_CountryCode))
                    (origin as CylaLia.ProcessForce.API.Documents.ItemDetails.ItemDetailsOrigins).DS_CountryName = countryCodeName[origin.U_CountryCode];
            Dictionary<string, string> phrCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemPhraseNames(this.Token, this.Phrases.Where(c => !string.IsNullOrEmpty(c.U_PhCode)).Select(c => c.U_PhCode).Distinct());
            foreach (IItemDetailsPhrases phrase in this.Phrases)
                if (phrCodeName.ContainsKey(phrase.U_PhCode))
                    phrase.PhraseName = phrCodeName[phrase.U_PhCode];
            // Each property code maps to name, unit of measure, added date and updated date. The
            // two dates pass through ConvertDate before being stored.
            Dictionary<string, Tuple<string, string, string, string>> prpCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetPropertyData(this.Token, this.Properties.Where(c => !string.IsNullOrEmpty(c.U_PrpCode)).Select(c => c.U_PrpCode).Distinct());
            // Word names are looked up separately from property data, so a line can receive a word
            // name even when its property code is not found.
            Dictionary<string, string> wordCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetWordNames(this.Token, this.Properties.Where(c => !string.IsNullOrEmpty(c.U_WordCode)).Select(c => c.U_WordCode).Distinct());
            foreach (IItemDetailsProperties prp in this.Properties)
            {
                if (prpCodeName.ContainsKey(prp.U_PrpCode))
                {
                    Tuple<string, string, string, string> tmpTuple = prpCodeName[prp.U_PrpCode];
                    prp.DS_PrpName = tmpTuple.Item1;
                    prp.DS_PrpUoM = tmpTuple.Item2;
                    prp.DS_PrpAddDate = this.ConvertDate(tmpTuple.Item3);
                    prp.DS_PrpUpdateDate = this.ConvertDate(tmpTuple.Item4);
                }

                if (wordCodeName.ContainsKey(prp.U_WordCode))
                    prp.DS_WordName = wordCodeName[prp.U_WordCode];

            }
            Dictionary<string, string> txtCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetTextNames(this.Token, this.Texts.Where(c => !string.IsNullOrEmpty(c.U_TxtCode)).Select(c => c.U_TxtCode).Distinct());
            foreach (IItemDetailsTexts text in this.Texts)
                if (txtCodeName.ContainsKey(text.U_TxtCode))
                    text.TextName = txtCodeName[text.U_TxtCode];
            // Warehouse names are filled for inventory lines by warehouse code in the same way.
            Dictionary<string, string> whsCodeName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetWarehouseNames(this.Token, this.InventoryLines.Where(c => !string.IsNullOrEmpty(c.U_WhsCode)).Select(c => c.U_WhsCode).Distinct());
            foreach (IItemDetailsInventoryLines warehouse in this.InventoryLines)
                if (whsCodeName.ContainsKey(warehouse.U_WhsCode))
                    warehouse.DS_WhsName = whsCodeName[warehouse.U_WhsCode];

        }
    }
}
