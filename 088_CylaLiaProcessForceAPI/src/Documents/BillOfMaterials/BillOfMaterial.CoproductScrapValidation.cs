/*
 * Validates a bill of materials and prepares it for saving before an update. BeforeUpdate is the
 * entry point: it runs header and row checks in a fixed order and stops at the first failure by
 * throwing. It then fills defaults, recalculates formulas, normalizes issue types, strips empty
 * rows, and runs the routing, operation and resource checks before handing over to the base
 * implementation. Several checks query the database with the document's Token. The coproduct and
 * scrap checks collect (item code, revision) pairs and send them to one shared helper query. The
 * circular-reference check loads the bills of materials of child items recursively.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.CostedBillOfMaterials;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial
    {
        /// <summary>
        /// Builds a map from item code to the label of the first section it appears in, checking
        /// the header, then Items, CoProducts, Scraps and Phantoms in that order. An item code
        /// found in both Items and Scraps keeps the value "ITEM". Blank codes are skipped.
        /// </summary>
        private Dictionary<string, string> GetInactiveItemsValidationData()
        {
            Dictionary<string, string> inactiveItemsToValidate = new Dictionary<string, string>();
            // Add header item
            if (!string.IsNullOrEmpty(this.U_ItemCode))
            {
                // No Contains check is needed here because the dictionary is still empty.
                inactiveItemsToValidate.Add(this.U_ItemCode, "HEADER");
            }

            foreach (IBillOfMaterialItems item in this.Items)
            {
                var itemCode = item.U_ItemCode;
                if (!string.IsNullOrEmpty(itemCode) && (!inactiveItemsToValidate.Keys.Contains(itemCode)))
                {
                    inactiveItemsToValidate.Add(itemCode, "ITEM");
                }
            }

            foreach (IBillOfMaterialCoProducts item in this.CoProducts)
            {
                var itemCode = item.U_ItemCode;
                if (!string.IsNullOrEmpty(itemCode) && (!inactiveItemsToValidate.Keys.Contains(itemCode)))
                {
                    inactiveItemsToValidate.Add(itemCode, "COPRODUCT");
                }
            }

            foreach (IBillOfMaterialScraps item in this.Scraps)
            {
                var itemCode = item.U_ItemCode;
                if (!string.IsNullOrEmpty(itemCode) && (!inactiveItemsToValidate.Keys.Contains(itemCode)))
                {
                    inactiveItemsToValidate.Add(itemCode, "SCRAP");
                }
            }

            foreach (IBillOfMaterialPhantoms item in this.Phantoms)
            {
                var itemCode = item.U_ItemCode;
                if (!string.IsNullOrEmpty(itemCode) && (!inactiveItemsToValidate.Keys.Contains(itemCode)))
                {
                    inactiveItemsToValidate.Add(itemCode, "PHANTOM");
                }
            }

            return inactiveItemsToValidate;
        }

        private void ValidateItemNotUsedCoproductsScrap()
        {
            // Looks up records that use this header item code and revision; any returned row makes
            // the update fail.
            var recordSet = CylaLia.ProcessForce.API.Queries.Query.TechnologyQueries.ValidateItemNotUsedCoproductsScrap(this.Token, this.U_ItemCode, this.U_Revision);

            if (recordSet.RecordCount >= 1)
            {
                var itemCode = recordSet.Fields.Item("U_ItemCode").Value;
                throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_BOMCodeRevisionUsedInCoproductsScrap")), this.UDOCode);
            }
            recordSet.CleanMemory();
        }

        private void ValidateScraps()
        {
            // Each pair holds a scrap's item code and its revision. Rows without an item code are
            // left out, so the query sees only real items.
            List<Tuple<string, string>> itemsToValidate = new List<Tuple<string, string>>();

            foreach (IBillOfMaterialScraps scrap in Scraps)
            {
                if (!string.IsNullOrEmpty(scrap.U_ItemCode))
                {
                    Tuple<string, string> itemTuple = Tuple.Create(scrap.U_ItemCode, scrap.U_Revision);
                    itemsToValidate.Add(itemTuple);
                }
            }
            // Skips the database round trip when no scrap row has an item code.
            if (ListNotEmpty(itemsToValidate))
            {
                this.ValidateCoproductsScrapHelper(itemsToValidate, ItemType.Scrap);
            }
        }

        /// <summary>
        /// Sends all pairs in one query. If any row comes back, it throws using the item code of
        /// the first returned record. The message key depends on itemType, so Coproduct and Scrap
        /// callers get different texts. Disposing the record set through the using block also
        /// covers the throwing path.
        /// </summary>
        private void ValidateCoproductsScrapHelper(List<Tuple<string, string>> items, ItemType itemType)
        {
            using (var recordSet = CylaLia.ProcessForce.API.Queries.Query.TechnologyQueries.ValidateCoproductsScraps(Token, items))
            {
                if (recordSet.RecordCount >= 1)
                {
                    var itemCode = recordSet.Fields.Item("U_ItemCode").Value;
                    var errorMessage = string.Empty;
                    if (itemType == ItemType.Coproduct)
                        errorMessage = String.Format(Translation.GetTranslatedMessage("CT_PF_CoproductHasBomDefinedWithSameRevision"), itemCode);

                    else if (itemType == ItemType.Scrap)
                        errorMessage = String.Format(Translation.GetTranslatedMessage("CT_PF_ScrapHasBomDefinedWithSameRevision"), itemCode);

                    throw new UDOException(errorMessage, this.UDOCode);
                }
            }
        }

        private void ValidateCoproducts()
        {
            List<Tuple<string, string>> itemsToValidate = new List<Tuple<string, string>>();

            foreach (IBillOfMaterialCoProducts coProduct in CoProducts)
            {
                if (!string.IsNullOrEmpty(coProduct.U_ItemCode))
                {
                    Tuple<string, string> itemTuple = Tuple.Create(coProduct.U_ItemCode, coProduct.U_Revision);
                    itemsToValidate.Add(itemTuple);
                }
            }
            if (ListNotEmpty(itemsToValidate))
            {
                this.ValidateCoproductsScrapHelper(itemsToValidate, ItemType.Coproduct);
            }
        }

        private bool ListNotEmpty(List<Tuple<string, string>> ls)
        {
            if (ls.Count != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks every non-empty row of the given collection and returns true if any row leads
        /// back to this document's header item. All rows are visited even after a match, because
        /// Result is only ever set to true.
        /// </summary>
        private bool CircularReferenceCheck(IBillOfMaterialItems billOfMaterialItems)
        {
            bool Result = false;
            foreach (IBillOfMaterialItems childBean in billOfMaterialItems)
            {
                if (!IsEmpty(childBean))
                {
                    if (CircularReferenceCheckItem(childBean))
                        Result = true;
                }
            }

            return Result;
        }

        private bool IsEmpty(IBillOfMaterialItems item)
        {
            return String.IsNullOrEmpty(item.U_ItemCode);
        }

        /// <summary>
        /// If the row's item has its own bill of materials, loads that document by its Code and
        /// repeats the check on its Items. The recursion goes down one level for each nested bill
        /// of materials. Only an item without a bill of materials is compared with the header item
        /// code. For example, the header X contains A, A's bill of materials contains X, and X has
        /// no stored bill of materials: then X is reached as a plain item, and the check returns
        /// true.
        /// </summary>
        private bool CircularReferenceCheckItem(IBillOfMaterialItems item)
        {
            string code = string.Empty;
            if (ItemIsBillOfMaterials(((string)item.U_ItemCode), out code))
            {
                IBillOfMaterial bom = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial) as IBillOfMaterial;
                bom.GetByKey(code);
                return CircularReferenceCheck(bom.Items);
            }
            else
            {
                if (item.U_ItemCode.Equals(this.U_ItemCode))
                    return true;
            }
            return false;
        }

        private void ValidateYield()
        {
            // Only an exact zero is rejected here; negative yields pass this check.
            if (U_Yield == 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_YieldCannotBeZero"), this.UDOCode);
        }

        /// <summary>
        /// Passes as soon as one filled row is found in Items, then CoProducts, then Scraps,
        /// checked in that order. Phantom rows are not counted. A document whose only filled rows
        /// are phantoms still throws.
        /// </summary>
        private void AtLeastOneItemInDocument()
        {
            int numberOfRows = 0;
            numberOfRows += Items.Count(p => (p as CylaLia.ProcessForce.API.Core.ChildBeans).IsRowFilled()); // LINQ method
            if (numberOfRows > 0) return;

            numberOfRows += CoProducts.Count(p => (p as CylaLia.ProcessForce.API.Core.ChildBeans).IsRowFilled()); // LINQ method
            if (numberOfRows > 0) return;

            numberOfRows += Scraps.Count(p => (p as CylaLia.ProcessForce.API.Core.ChildBeans).IsRowFilled()); // LINQ method
            if (numberOfRows > 0) return;

            throw new UDOException(Translation.GetTranslatedMessage("CT_PFAtLeastOneItemInBillOfMaterial"), this.UDOCode);
        }

        /// <summary>
        /// Searches the bill of materials table by item code. If it matches, code receives the Code
        /// column of the first returned row, and the method returns true. If nothing matches, code
        /// is null and the method returns false.
        /// </summary>
        private bool ItemIsBillOfMaterials(string itemCode, out string code)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OBOM";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_ItemCode");
            using (CTRecordset recordSet = qm.ExecuteSimpleParameters(Token, itemCode))
            {
                if (recordSet.RecordCount == 0)
                {
                    code = null;
                    return false;
                }
                code = recordSet.Fields.Item("Code").Value as string;
                return true;
            }
        }

        /// <summary>
        /// The order of the steps matters. Header and quantity checks come first. The batch size
        /// default and formula recalculation come before the normalization, warehouse and revision
        /// checks. Empty operation and resource rows are removed before the sequence and operation
        /// validations that follow. base.BeforeUpdate is called only after every check has passed.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            AtLeastOneItemInDocument();
            if (ValidateIfHeaderIsPresentInItemsScrapsOrCoproducts())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOMHeaderItemCanNotBeInItemsCoproductNeitherScrap"), this.UDOCode);

            if (string.IsNullOrEmpty(U_Revision))
            {
                throw new RevisonMissingForBOMException(Translation.GetTranslatedMessage("CT_PF_RevisionForBOMMissing"));
            }

            BomLoopValidation();
            if (U_Quantity <= 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BillOfMaterials_HigherThan0"), this.UDOCode);

            // Reads the company setting ContInvnt. The valuation-method check below runs only when
            // it equals "Y".
            string contInvnt = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "ContInvnt");

            if (contInvnt == "Y")
            {
                // Only non-empty Items rows are sent. Coproduct and scrap codes are not part of
                // this check. A non-empty result is inserted into the error message.
                string invalidValuationMethodItems = CylaLia.ProcessForce.API.Queries.Query.SystemQueries.MORItemsValuationMethodValidation(Token, Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)).Select(p => p.U_ItemCode));

                if (!string.IsNullOrEmpty(invalidValuationMethodItems))
                {
                    throw new UDOException(String.Format(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ItemValuationMethodValidation"), invalidValuationMethodItems), this.UDOCode);
                }
            }

            if (!IsBillOfMaterialsPhantomOrStockItem())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NotPhantomAndNonStockItemValidation"), this.UDOCode);

            // A zero or negative batch size is replaced with 1 instead of being rejected.
            if (U_BatchSize <= 0)
                U_BatchSize = 1;
            this.ValidateSequenceNumbers();
            // The circular-reference walk runs only for bills of materials that
            // IsBillOfMaterialsPhantom reports as phantom.
            if (IsBillOfMaterialsPhantom())
            {
                if (CircularReferenceCheck(this.Items))
                    throw new ItemCodeAlreadyUsedInParentBillOfMaterialsExcpetion(Translation.GetTranslatedMessage("CT_PF_ItemCodeAlreadyUsedInParentBillOfMaterials"));
            }
            if (string.IsNullOrEmpty(this.U_WhsCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OBOM_WarehouseCodeIsMissingError"), this.UDOCode);
            if (!this.DoesEveryItemHasWhsCode())
                throw new WarehouseNotSetForItemException(Translation.GetTranslatedMessage("CT_PF_BOM_WarehouseForItemsNotSetException"));
            this.ValidateYield();
            // Assigns a different value and then restores the saved one. The setter runs twice,
            // and U_Factor ends with the value it had before.
            var tmpFactor = U_Factor;
            U_Factor = 939281239;
            U_Factor = tmpFactor;
            this.RemoveAloneChilds();

            // RecalcRequired picks one of the two recalculation paths. Exactly one of them runs on
            // each update.
            if (this.RecalcRequired())
                this.RecalcFormulasNew();
            else
                this.RecalcFormulas();
            this.NormalizeIssueTypesForItem();
            this.NormalizeIssueTypeForScrapsAndCoproducts();
            this.ValidateItemWarehouses();
            this.ValidateNonStockItems();
            this.ValidateRevisions(false);
            this.ValidateCoproductScrapByPercentageValue();
            this.ValidateAdvancedRelationsRules();
            this.RemoveEmptyRowsFromOperations();
            this.RemoveEmptyResourcesLines();
            this.RemoveEmptyOperationPropertieRow();
            this.RemoveEmptyResourcePropertiesRow();
            this.RemoveEmptyRowsFromIOProperties();
            this.RemoveEmptyOperationBindFromRemoveOperation();

            // This check runs after the empty operation rows have been removed above.
            if (!this.ValidateOperationUniqueSequence())
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AddOperationWithTheSAmeSequence"), this.UDOCode);

            this.ValidateOperations();
            ValidateAdvancedOperationRelations();
            this.ValidateResources();
            this.ValidateOperationProperiesResources();
            ValidateWarehouseCodeForMasterItem();
            CheckIfNumberOfResourcesIsLessThanZero();
            ValidateCyclesHasPositiveNumber();
            ValidateTimesHasPositiveNumber();
            ValidateRunTimeHasFixedValueWhenHasCycleOn();
            ValidateIttCpScRevisions();
            ValidateOperationOverlaY();
            ValidateRoutingConditions();
            ValidateDistributionRules();
            ValidateMachineToolReference();
            ValidateSubcontracting();
            CalculateAllOperationsTimes();
            ValidateCoproductOrScrapNonInventoryItems();
            ValidateInactiveResources();
            UpdateToolsProperties();
            RemoveOldOperationResourceLines();
            CheckRunTimesForBalancing();
            CheckItemsBinCodes();
            CheckChangeOfRevisionCode();
            ValidatePhantomOperationBinding();
            ValidateAdvancedOperationRelationForPhantom();
            ValidateEmptyFormulas();
            ValidateOperationsSequenceForOverlayedOperation();
            return base.BeforeUpdate();
        }

        private void ValidateEmptyFormulas()
        {
            // Any Items row with an item code but no formula fails the update. Rows without an
            // item code are ignored. This throws a plain Exception rather than a UDOException.
            if (Items.Any(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Formula)))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_CannotUpdateEmptyFormula"));
        }

        private void ValidatePhantomOperationBinding()
        {
            var result = RoutingsOperationInputOutput.Where(t => IsPhantom(t.U_ItemCode))
                .GroupBy(p => new { p.U_RtgCode, p.U_ItemCode, p.U_BaseLine }).Where(p => p.Count() > 1);
            if (result.Any())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_PhantomCanBeBoundOnlyForOneOperation"));
        }

        private void CheckChangeOfRevisionCode()
        {
            // Nothing is checked when either the header item code or the revision is blank.
            if (string.IsNullOrWhiteSpace(this.U_ItemCode) || string.IsNullOrWhiteSpace(this.U_Revision)) return;

            // Fails if any manufacturing order exists for this document's Code together with its
            // current revision.
            using (CTRecordset recordSet = new CostedBillOfMaterialsQueries().GetManufacturingOrdersWithBOM(this.Token, this.Code, this.U_Revision))
            {
                if (recordSet.RecordCount > 0)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_RevisionCodeCannotBeChanged"));
            }
        }

        /// <summary>
        /// Rows are checked in order, and the first failing row stops the update.
        /// </summary>
        private void CheckItemsBinCodes()
        {
            foreach (IBillOfMaterialItems item in Items)
            {
                if (!string.IsNullOrEmpty(item.U_BinCode))
                {
                    // Issue type "M" is compared case-insensitively. A row with that issue type
                    // may not carry a bin code at all.
                    if (item.U_IssueType.Equals("M", StringComparison.InvariantCultureIgnoreCase))
                        throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_CannotSetBinWithManual"), item.U_ItemCode, item.DS_ItemName));
                    QueryManager qm = new QueryManager();
                    qm.SimpleTableName = "OBIN";
                    qm.SetSimpleResultFields("AbsEntry");
                    qm.SetSimpleWhereFields("WhsCode", "BinCode");
                    // The bin must exist in the OBIN table for the row's own warehouse. A bin code
                    // that exists only in another warehouse still fails.
                    using (CTRecordset recordSet = qm.ExecuteSimpleParameters(Token, item.U_WhsCode, item.U_BinCode))
                    {
                        if (recordSet.RecordCount < 1)
                            throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_BinIsNotInWhs"), item.U_BinCode, item.U_WhsCode, item.U_ItemCode, item.DS_ItemName));
                    }
                }
            }
        }

        private void CheckRunTimesForBalancing()
        {
            // Runs only when the configuration field U_UseRscBlc equals "Y". Otherwise no resource
            // row is checked.
            if (QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_UseRscBlc") == "Y")
            {
                foreach (IBillOfMaterialRoutingOperationResources operationResources in RoutingOperationResources)
                {
                    // Only Machine and Subcontractor resources with a resource code are examined.
                    // Other resource types pass whatever their times are.
                    if (!string.IsNullOrEmpty(operationResources.U_RscCode))
                        if (operationResources.U_RscType == ResourceType.Machine || operationResources.U_RscType == ResourceType.Subcontractor)
                        {
                            // Fails only when run, setup, queue and stock time are all zero. A
                            // single non-zero time, such as a setup time of 5 with everything else
                            // 0, is enough to pass.
                            if (operationResources.U_RunTime == 0 && operationResources.U_SetupTime == 0
                                && operationResources.U_QueueTime == 0 && operationResources.U_StockTime == 0)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RscRunTimeZeroButBalancingTurnedOn", operationResources.U_RtgCode, operationResources.U_OprCode, operationResources.U_RscCode), this.UDOCode);
                            }
                        }
                }
            }
        }
    }
}
