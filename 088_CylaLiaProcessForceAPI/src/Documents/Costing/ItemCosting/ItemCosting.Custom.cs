/*
 * Maintains an item costing record. When the revision changes, its coproduct, scrap and
 * rolled-cost line collections are cleared. They are then rebuilt from the bill of materials, the
 * item's non-drop-ship warehouses and the BOM routings. Whether rows are written per warehouse or
 * once under "ALL" depends on IsItemCostManagedPerWarehouse, which each builder reads again.
 * Before add and before update, the header is validated, a padded sort key is built, and costs are
 * refreshed unless disabled; only add also assigns a generated code as both Code and Name. The
 * recordset helpers read rows one by one and release their recordsets in finally blocks.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCosting
    {
        /// <summary>
        /// Handles the revision change event.
        /// </summary>
        private void ItemCosting_U_RevCodeChanged(object sender, System.EventArgs e)
        {
            // Rows are deleted from the last position down so that removing one does not shift the
            // positions still to be visited; all three collections are emptied before anything is
            // rebuilt.
            for (int i = this.Coproducts.Count - 1; i >= 0; i--)
            {
                this.Coproducts.DelRowAtPos(i);
            }

            for (int i = this.Scrap.Count - 1; i >= 0; i--)
            {
                this.Scrap.DelRowAtPos(i);
            }

            for (int i = this.RolledCostPrecision.Count - 1; i >= 0; i--)
            {
                this.RolledCostPrecision.DelRowAtPos(i);
            }

            // Warehouses and routings are fetched once here and reused by every loop below; an
            // empty item code yields no warehouses, so every per-warehouse branch then adds
            // nothing.
            var warehouses = this.GetWarehouses();
            var bomRoutings = CostingTools.GetBomRoutings(U_ItemCode, U_RevCode, this.Token);

            // Coproduct and scrap rows are rebuilt only when DS_IsBom is set; otherwise those
            // collections stay empty after the clearing above, while rolled-cost rows are still
            // rebuilt.
            if (DS_IsBom)
            {
                var coproducts = this.GetCoproducts();
                var scraps = this.GetScrap();

                // Example: 2 coproducts and 3 warehouses give 6 rows when costs are managed per
                // warehouse, and 2 rows with warehouse "ALL" otherwise.
                foreach (var coproduct in coproducts)
                {
                    // IsItemCostManagedPerWarehouse calls CostingTools on every read, so this
                    // check runs once per coproduct.
                    if (this.IsItemCostManagedPerWarehouse)
                    {
                        foreach (var whsCode in warehouses)
                        {
                            // The fields are set on the last line and then Add is called; a return
                            // value other than 1 is treated as failure and aborts the whole
                            // rebuild, leaving the rows added so far in place.
                            this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);
                            this.Coproducts.U_Use = "Y";
                            this.Coproducts.U_WhsCode = whsCode;
                            this.Coproducts.U_SequenceNo = coproduct.Sequence;
                            this.Coproducts.U_ItemCode = coproduct.ItemCode;

                            if (this.Coproducts.Add() != 1)
                            {
                                throw new System.Exception(string.Format("The '{0}' coproduct could not be added to coproducts collection.",
                                    coproduct.ItemCode));
                            }
                        }
                    }
                    else
                    {
                        this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);
                        this.Coproducts.U_Use = "Y";
                        this.Coproducts.U_WhsCode = "ALL";
                        this.Coproducts.U_SequenceNo = coproduct.Sequence;
                        this.Coproducts.U_ItemCode = coproduct.ItemCode;

                        if (this.Coproducts.Add() != 1)
                        {
                            throw new System.Exception(string.Format("The '{0}' coproduct could not be added to scrap collection.",
                                coproduct.ItemCode));
                        }
                    }
                }

                // Leaves the current line on the last row once all coproducts are added.
                this.Coproducts.SetCurrentLine(this.Coproducts.Count - 1);

                // Scrap rows follow the same pattern as coproducts: one per scrap item per
                // warehouse, or one per scrap item under "ALL".
                foreach (var scrap in scraps)
                {
                    if (this.IsItemCostManagedPerWarehouse)
                    {
                        foreach (var whsCode in warehouses)
                        {
                            this.Scrap.SetCurrentLine(this.Scrap.Count - 1);
                            this.Scrap.U_Use = "Y";
                            this.Scrap.U_WhsCode = whsCode;
                            this.Scrap.U_SequenceNo = scrap.Sequence;
                            this.Scrap.U_ItemCode = scrap.ItemCode;

                            if (this.Scrap.Add() != 1)
                            {
                                throw new System.Exception(string.Format("The '{0}' coproduct could not be added to coproducts collection.",
                                    scrap.ItemCode));
                            }
                        }
                    }
                    else
                    {
                        this.Scrap.SetCurrentLine(this.Scrap.Count - 1);
                        this.Scrap.U_Use = "Y";
                        this.Scrap.U_WhsCode = "ALL";
                        this.Scrap.U_SequenceNo = scrap.Sequence;
                        this.Scrap.U_ItemCode = scrap.ItemCode;

                        if (this.Scrap.Add() != 1)
                        {
                            throw new System.Exception(string.Format("The '{0}' coproduct could not be added to scrap collection.",
                                scrap.ItemCode));
                        }
                    }
                }

                this.Scrap.SetCurrentLine(this.Scrap.Count - 1);
            }

            // Without routings, rolled-cost rows carry only the warehouse or "ALL" and no
            // U_RtgCode; with routings, each routing gets its own row per warehouse. Example:
            // routings R1 and R2 with warehouses W1, W2 and W3 give 6 rows, or 2 rows under "ALL".
            if (bomRoutings.Count == 0)
            {
                // If per-warehouse costing is on but the item has no warehouses, this branch adds
                // no rolled-cost row at all.
                if (this.IsItemCostManagedPerWarehouse)
                {
                    foreach (var whsCode in warehouses)
                    {
                        this.RolledCostPrecision.SetCurrentLine(this.RolledCostPrecision.Count - 1);
                        this.RolledCostPrecision.U_Use = "Y";
                        this.RolledCostPrecision.U_WhsCode = whsCode;

                        if (this.RolledCostPrecision.Add() != 1)
                        {
                            throw new System.Exception(string.Format("The '{0}' warehouse could not be added in rolled cost collection.",
                                whsCode));
                        }
                    }
                }
                else
                {
                    this.RolledCostPrecision.SetCurrentLine(this.RolledCostPrecision.Count - 1);
                    this.RolledCostPrecision.U_Use = "Y";
                    this.RolledCostPrecision.U_WhsCode = "ALL";

                    if (this.RolledCostPrecision.Add() != 1)
                    {
                        throw new System.Exception("Rolled costs could not be added.");
                    }
                }
            }
            else
            {
                foreach (var rtgCode in bomRoutings)
                {
                    if (this.IsItemCostManagedPerWarehouse)
                    {
                        foreach (var whsCode in warehouses)
                        {
                            this.RolledCostPrecision.SetCurrentLine(this.RolledCostPrecision.Count - 1);
                            this.RolledCostPrecision.U_Use = "Y";
                            this.RolledCostPrecision.U_WhsCode = whsCode;
                            this.RolledCostPrecision.U_RtgCode = rtgCode;

                            if (this.RolledCostPrecision.Add() != 1)
                            {
                                throw new System.Exception(string.Format("The '{0}' warehouse and {1} routing could not be added in rolled cost collection.",
                                    whsCode, rtgCode));
                            }
                        }
                    }
                    else
                    {
                        this.RolledCostPrecision.SetCurrentLine(this.RolledCostPrecision.Count - 1);
                        this.RolledCostPrecision.U_Use = "Y";
                        this.RolledCostPrecision.U_WhsCode = "ALL";
                        this.RolledCostPrecision.U_RtgCode = rtgCode;

                        if (this.RolledCostPrecision.Add() != 1)
                        {
                            throw new System.Exception(string.Format("Rolled costs could not be added for {0} routing.",
                                rtgCode));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates the header, builds the sort key, assigns a newly generated code and refreshes
        /// costs before letting the base add proceed; any UDOException thrown here stops the add.
        /// The empty checks must run before SetSortingValue, which reads the lengths of these
        /// fields.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                if (string.IsNullOrEmpty(this.U_ItemCode))
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_ItemCodeCannotBeEmpty"), this.UDOCode);
                }

                if (string.IsNullOrEmpty(this.U_RevCode))
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_RevisionCodeCannotBeEmpty"), this.UDOCode);
                }

                if (string.IsNullOrEmpty(this.U_CostCategoryCode))
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_CostCategoryCodeCannotBeEmpty"), this.UDOCode);
                }

                // Price list validity is checked after the three required fields, so an empty
                // field is reported first.
                if (!this.IsPriceListValid())
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_InvalidPriceList"), this.UDOCode);
                }

                SetSortingValue();

                // An empty result from the code generator stops the add with a translated error;
                // otherwise the value becomes both Code and Name.
                var code = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OITC").GenerateCode(this.Token);

                if (string.IsNullOrEmpty(code))
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), this.UDOCode);
                }

                this.Code = code;
                this.Name = code;
                // Cost recalculation is skipped only when IsDisabledUpdateCosts is set, and it
                // runs after Code has been assigned.
                if (!IsDisabledUpdateCosts)
                {
                    UpdateCosts();
                }

                // The base result is returned unchanged, so the base class still decides whether
                // the add goes ahead.
                var result = base.BeforeAdd();

                return result;
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the same checks, sort key and cost refresh as BeforeAdd but keeps the existing Code
        /// and Name instead of generating new ones.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            try
            {
                if (string.IsNullOrEmpty(this.U_ItemCode))
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_ItemCodeCannotBeEmpty"), this.UDOCode);
                }

                if (string.IsNullOrEmpty(this.U_RevCode))
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_RevisionCodeCannotBeEmpty"), this.UDOCode);
                }

                if (string.IsNullOrEmpty(this.U_CostCategoryCode))
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_CostCategoryCodeCannotBeEmpty"), this.UDOCode);
                }

                if (!this.IsPriceListValid())
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemCostingUDO_InvalidPriceList"), this.UDOCode);
                }

                SetSortingValue();
                if (!IsDisabledUpdateCosts)
                {
                    UpdateCosts();
                }

                var result = base.BeforeUpdate();

                return result;
            }
            catch (System.Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Wraps the body load between the before and after hooks; the COM form reaches the hooks
        /// through an as-cast, so an object of another type arrives there as null.
        /// </summary>
        public override void LoadToForm(CylaLia.Core.UI.Disposable.Form.DisposableForm form)
        {
            try
            {
                BeforeLoadToForm(form.OriginalComObject as SAPbouiCOM.Form);

                LoadToFromBodyNew(form, true);

                AfterLoadToForm(form.OriginalComObject as SAPbouiCOM.Form);
            }
            catch (System.Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a fixed-width sort key by right-padding the item code to 50, the revision to 20
        /// and the cost category to 3 characters, so keys group by item, then revision, then
        /// category. Example: item "A1", revision "01" and category "ST" give "A1" plus 48 spaces,
        /// "01" plus 18 spaces, then "ST" plus 1 space, 73 characters in all. A field longer than
        /// its width makes the padding count negative, and the string constructor throws
        /// ArgumentOutOfRangeException; a null field throws on Length.
        /// </summary>
        private void SetSortingValue()
        {
            var itemCodeForSort = string.Format("{0}{1}", this.U_ItemCode, new string(' ', 50 - this.U_ItemCode.Length));
            var revCodeForSort = string.Format("{0}{1}", this.U_RevCode, new string(' ', 20 - this.U_RevCode.Length));
            var categoryCodeForSort = string.Format("{0}{1}", this.U_CostCategoryCode, new string(' ', 3 - this.U_CostCategoryCode.Length));

            this.U_Sorting = string.Format("{0}{1}{2}", itemCodeForSort, revCodeForSort, categoryCodeForSort);
        }

        /// <summary>
        /// Evaluated again through CostingTools on every read; nothing is cached here.
        /// </summary>
        internal bool IsItemCostManagedPerWarehouse => CostingTools.GetIsItemCostManagedPerWarehouse(this.Token);

        /// <summary>
        /// Gets the current item warehouses that are not for drop-ship.
        /// </summary>
        private System.Collections.Generic.List<string> GetWarehouses()
        {
            // Without an item code there is nothing to look up, so an empty list is returned
            // without calling ItemUtils.
            if (string.IsNullOrEmpty(this.U_ItemCode))
            {
                return new System.Collections.Generic.List<string>();
            }

            try
            {
                return CylaLia.ProcessForce.API.Tools.ItemUtils.GetItemNonDropShipWarehouses(this.Token, this.U_ItemCode);
            }
            catch (System.Exception e)
            {
                // Any failure is rewrapped with a generic message, keeping the original as the
                // inner exception.
                throw new System.Exception("The list with item warehouses could not be retrieved.", e);
            }
        }

        /// <summary>
        /// Gets the coproducts for the selected item code and revision.
        /// </summary>
        private System.Collections.Generic.List<CoproductData> GetCoproducts()
        {
            // Both item and revision are needed to identify the bill of materials; if either is
            // empty, no query runs and the finally block below is never reached.
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode))
            {
                return new System.Collections.Generic.List<CoproductData>();
            }

            // The query runs outside the try, so a failure here propagates unwrapped and there is
            // no recordset to clean.
            var coproductsRecordset = new Queries.CostingQueries.CostingBaseQueries().GetBillOfMaterialsCoproducts(this.Token, this.U_ItemCode, this.U_RevCode);

            try
            {
                // RecordCount is read once and sets a fixed number of MoveNext steps, one per
                // record; each step reads U_Sequence and U_ItemCode from the current row.
                var recordsCount = coproductsRecordset.RecordCount;

                if (recordsCount == 0)
                {
                    return new System.Collections.Generic.List<CoproductData>();
                }

                var result = new System.Collections.Generic.List<CoproductData>();

                for (var i = 0; i < recordsCount; i++)
                {
                    result.Add(new CoproductData(
                        coproductsRecordset.Fields.Item("U_Sequence").Value,
                        coproductsRecordset.Fields.Item("U_ItemCode").Value));

                    coproductsRecordset.MoveNext();
                }

                return result;
            }
            catch (System.Exception e)
            {
                throw new System.Exception("Coproducts could not be retrieved.", e);
            }
            finally
            {
                // Runs on every exit from the try, including the early empty return and the
                // wrapped exception.
                coproductsRecordset.CleanMemory();
            }
        }

        /// <summary>
        /// Gets the scrap for the selected item code and revision.
        /// </summary>
        private System.Collections.Generic.List<ScrapData> GetScrap()
        {
            // Mirrors GetCoproducts, with the scrap query in place of the coproduct query.
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode))
            {
                return new System.Collections.Generic.List<ScrapData>();
            }

            var scrapRecordset = new Queries.CostingQueries.CostingBaseQueries().GetBillOfMaterialsScrap(this.Token, this.U_ItemCode, this.U_RevCode);

            try
            {
                var recordsCount = scrapRecordset.RecordCount;

                if (recordsCount == 0)
                {
                    return new System.Collections.Generic.List<ScrapData>();
                }

                var result = new System.Collections.Generic.List<ScrapData>();

                for (var i = 0; i < recordsCount; i++)
                {
                    result.Add(new ScrapData(
                        scrapRecordset.Fields.Item("U_Sequence").Value,
                        scrapRecordset.Fields.Item("U_ItemCode").Value));

                    scrapRecordset.MoveNext();
                }

                return result;
            }
            catch (System.Exception e)
            {
                throw new System.Exception("Scrap could not be retrieved.", e);
            }
            finally
            {
                scrapRecordset.CleanMemory();
            }
        }

        /// <summary>
        /// Looks up the sequence number of one coproduct in the bill of materials for the current
        /// item and revision. Missing inputs throw before any query runs; no matching row returns
        /// -1; otherwise the first row's U_Sequence is returned.
        /// </summary>
        private int GetCoproductSequenceNo(string coproduct)
        {
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode) || string.IsNullOrEmpty(coproduct))
            {
                throw new System.Exception("Item code, revision and coproduct must be defined for retrieving coproduct's sequence no.");
            }

            var recordset = new Queries.CostingQueries.CostingBaseQueries().GetCoproductSequenceNo(Token, U_ItemCode, U_RevCode, coproduct);

            try
            {
                if (recordset.RecordCount == 0)
                {
                    return -1;
                }

                // Only the first matching row is read.
                return recordset.Fields.Item("U_Sequence").Value;
            }
            catch (System.Exception e)
            {
                // The inner message is copied into the new message and also kept as the inner
                // exception.
                throw new System.Exception(string.Format("Coproduct's sequence no. retrieving failure: {0}.", e.Message), e);
            }
            finally
            {
                recordset.CleanMemory();
            }
        }

        /// <summary>
        /// Same lookup as GetCoproductSequenceNo, using the scrap query; -1 means the scrap item
        /// has no row for this item and revision.
        /// </summary>
        private int GetScrapSequenceNo(string scrap)
        {
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode) || string.IsNullOrEmpty(scrap))
            {
                throw new System.Exception("Item code, revision and scrap must be defined for retrieving scrap's sequence no.");
            }

            var recordset = new Queries.CostingQueries.CostingBaseQueries().GetScrapSequenceNo(Token, U_ItemCode, U_RevCode, scrap);

            try
            {
                if (recordset.RecordCount == 0)
                {
                    return -1;
                }

                return recordset.Fields.Item("U_Sequence").Value;
            }
            catch (System.Exception e)
            {
                throw new System.Exception(string.Format("Scrap's sequence no. retrieving failure: {0}.", e.Message), e);
            }
            finally
            {
                recordset.CleanMemory();
            }
        }
    }
}
