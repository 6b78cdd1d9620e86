/*
 * Runs the save lifecycle for a bill of materials record. BeforeAdd validates the header, lines,
 * operations and routings, assigns a newly generated Code and Name, prunes empty rows and computes
 * operation times before handing over to the base check. After a successful add, update or delete,
 * follow-up steps refresh item costing, resynchronize the SAP bill of materials and adjust the
 * item costing type. Delete also removes the SAP product tree when the deleted revision is the
 * item's default. Exceptions in these after-hooks are caught and discarded, so the caller never
 * sees them.
 */
using System;
using System.Linq;
using CylaLia.Core.AppEngine.Jobs;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Resources;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.DynamicCosting.Synchronization;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.Scheduling.Task;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial, IManufacturingOrderTask
    {
        /// <summary>
        /// Reads only the first column of the first row of the last-code query; an empty result
        /// yields an empty string rather than null.
        /// </summary>
        private string GetLastCode()
        {
            using (var rs = TechnologyQueries.GetLastCodeForBOM(Token))
            {
                if (rs.RecordCount == 0)
                    return string.Empty;
                else
                    return rs.Fields.Item(0).Value;
            }
        }

        public override void AfterAdd(bool sucess)
        {
            // Each follow-up step has its own try block, so a failure in costing synchronization
            // does not stop the SAP bill of materials sync or the costing type update that follow.
            try
            {
                if (sucess)
                    SynchronizeCosting();
            }
            catch (Exception ex)
            {
            }

            try
            {
                // The sync lambda is passed to AEJobManager together with the job name, and
                // AEJobManager decides whether it runs here. The false argument is passed
                // unchanged to SynchronizeSAPBOM.
                if (sucess)
                    AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "SynchronizeBillOfMaterialsJob", () => { SynchronizeSAPBOM(Token, false); }, true);
            }
            catch (Exception ex)
            {
            }

            try
            {
                // The true flag marks the bill as created; AfterDelete passes false for the same
                // call.
                if (sucess) new CostingBaseQueries().UpdateItemCostingTypeForCreatedOrDeletedBom(Token, U_ItemCode, U_Revision, true);
            }
            catch (Exception ex)
            {
            }

            // Store is cleared whether or not the add succeeded, and always before the base hook
            // runs.
            Store?.Clear();
            base.AfterAdd(sucess);
        }

        /// <summary>
        /// Mirrors AfterAdd but skips the costing type update, since an update neither creates nor
        /// removes a bill for the item and revision.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
            try
            {
                if (sucess)
                    SynchronizeCosting();
            }
            catch (Exception ex)
            {
            }

            try
            {
                if (sucess)
                    AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "SynchronizeBillOfMaterialsJob", () => { SynchronizeSAPBOM(Token, false); }, true);
            }
            catch (Exception ex)
            {
            }

            Store?.Clear();
            base.AfterUpdate(sucess);
        }

        /// <summary>
        /// Unlike add and update, this hook neither clears Store nor calls the base AfterDelete.
        /// </summary>
        public override void AfterDelete(bool success)
        {
            try
            {
                if (success)
                {
                    // Costing sync and product tree removal share the outer try block. An
                    // exception from SynchronizeCosting therefore skips both the tree deletion and
                    // the costing type update.
                    SynchronizeCosting();
                    DeleteProductionTree();
                    try
                    {
                        new CostingBaseQueries().UpdateItemCostingTypeForCreatedOrDeletedBom(Token, U_ItemCode, U_Revision, false);
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Removes the SAP product tree only when an item code is set, the deleted revision is the
        /// default one, and an OITT row with that item code exists. The tree is fetched by item
        /// code, so non-default revisions leave it in place.
        /// </summary>
        private void DeleteProductionTree()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return;

            if (IsDefaultRevision() && ProductionTreeExists())

            {
                dynamic productTree = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oProductTrees);
                try
                {
                    if (productTree.GetByKey(U_ItemCode))
                    {
                        // A nonzero Remove result is turned into an exception carrying the
                        // company's last error text; AfterDelete's catch then absorbs it.
                        if (productTree.Remove() != 0)
                            throw new Exception(string.Format("Production Tree could not be deleted: {0}", ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                    }
                }
                finally
                {
                    // The COM business object is released in finally, so it is freed even when
                    // GetByKey or Remove throws.
                    Memory.ReleaseComObject(productTree);
                }
            }
        }

        /// <summary>
        /// Returns true when at least one OITT row has Code equal to the item code.
        /// </summary>
        private bool ProductionTreeExists()
        {
            var qm = new QueryManager();

            qm.SimpleTableName = "OITT";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("Code");

            using (var rs = qm.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                if (rs.RecordCount == 0)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Requires exactly one matching revision row; zero or several rows give false. U_Default
        /// is compared without regard to case, so "y" and "Y" both count as default.
        /// </summary>
        private bool IsDefaultRevision()
        {
            var qm = new QueryManager();

            qm.SimpleTableName = "@CT_PF_IDT1";
            qm.SetSimpleResultFields("U_Default");
            qm.SetSimpleWhereFields("U_ParentItemCode", "U_Code");

            using (var rs = qm.ExecuteSimpleParameters(Token, U_ItemCode, U_Revision))
            {
                if (rs.RecordCount == 1)
                    return Convert.ToString(rs.Fields.Item("U_Default").Value).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                else
                    return false;
            }
        }

        private void SynchronizeCosting()
        {
            // Costing is keyed by item and revision, so a missing value in either field skips the
            // sync entirely.
            if (string.IsNullOrEmpty(U_ItemCode) || string.IsNullOrEmpty(U_Revision))
                return;

            new ItemCostingDbSynchronizer(Token) { ItemCode = U_ItemCode, RevisionCode = U_Revision }.Execute();
        }

        private void CalculateAllOperationsTimes()
        {
            // Only rows that report themselves filled get times calculated; blank grid rows are
            // ignored.
            foreach (BillOfMaterialRoutingOperations row in RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                row.CalculateOperationTimes();
            }
        }

        protected override bool BeforeAdd()
        {
            try
            {
                AtLeastOneItemInDocument();

                if (ValidateIfHeaderIsPresentInItemsScrapsOrCoproducts())
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOMHeaderItemCanNotBeInItemsCoproductNeitherScrap"), UDOCode);
                }


                if (string.IsNullOrEmpty(U_Revision))
                {
                    throw new RevisonMissingForBOMException(Translation.GetTranslatedMessage("CT_PF_RevisionForBOMMissing"));
                }

                // A batch size of zero or less is replaced rather than rejected: 0 or -3 both
                // become 1.
                if (U_BatchSize <= 0)
                    U_BatchSize = 1;
                BomLoopValidation();
                if (U_Quantity <= 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BillOfMaterials_HigherThan0"),UDOCode);
                }

                // The valuation-method check runs only when OADM.ContInvnt is "Y". Lines with an
                // empty item code are excluded, and any returned item code is named in the error.
                if (QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "ContInvnt") == "Y")
                {
                    var itemCode = SystemQueries.MORItemsValuationMethodValidation(Token,
                        Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)).Select(p => p.U_ItemCode));
                    if (!string.IsNullOrEmpty(itemCode))
                    {
                        throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ItemValuationMethodValidation"), itemCode), UDOCode);
                    }
                }

                if (!IsBillOfMaterialsPhantomOrStockItem())
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NotPhantomAndNonStockItemValidation"), UDOCode);
                }

                ValidateSequenceNumbers();
                // The code is generated after sequence validation but before the remaining checks.
                // Those checks, and U_Browser, can therefore rely on Code already being set.
                var newCode = GenerateNextCodeNumber();

                Code = newCode;
                Name = newCode;


                ValidateYield();

                // The circular-reference check runs only for phantom bills.
                if (IsBillOfMaterialsPhantom() && CircularReferenceCheck(Items))
                {
                    throw new ItemCodeAlreadyUsedInParentBillOfMaterialsExcpetion(Translation.GetTranslatedMessage("CT_PF_ItemCodeAlreadyUsedInParentBillOfMaterials"));
                }

                if (string.IsNullOrEmpty(U_WhsCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OBOM_WarehouseCodeIsMissingError"),UDOCode);
                }

                if (!DoesEveryItemHasWhsCode())
                {
                    throw new WarehouseNotSetForItemException(Translation.GetTranslatedMessage("CT_PF_BOM_WarehouseForItemsNotSetException"));
                }

                // U_Browser is the item code followed by the new code, for example "ITM1" and "15"
                // giving "ITM115".
                U_Browser = U_ItemCode + Code;
                RemoveAloneChilds();
                RecalcFormulas();

                ValidateRevisions(true);
                ValidateOperations();
                ValidateAdvancedOperationRelations();
                ValidateResources();
                ValidateAdvancedRelationsRules();
                ValidateOperationProperiesResources();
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
                ValidateItemNotUsedCoproductsScrap();
                ValidateSubcontracting();
                // Operation times are computed before the uniqueness check and before empty
                // operation rows are removed.
                CalculateAllOperationsTimes();

                if(!ValidateOperationUniqueSequence())
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AddOperationWithTheSAmeSequence"),UDOCode);
                }
                RemoveEmptyRowsFromOperations();
                RemoveEmptyResourcesLines();
                RemoveEmptyOperationPropertieRow();
                RemoveEmptyResourcePropertiesRow();
                RemoveEmptyRowsFromIOProperties();
                RemoveEmptyOperationBindFromRemoveOperation();
                ValidateCoproductOrScrapNonInventoryItems();
                ValidateInactiveResources();
                UpdateToolsProperties();
                ValidateCoproductScrapByPercentageValue();

                CheckRunTimesForBalancing();
                CheckItemsBinCodes();
                ValidatePhantomOperationBinding();
                ValidateAdvancedOperationRelationForPhantom();
                ValidateEmptyFormulas();
                ValidateOperationsSequenceForOverlayedOperation();

                return base.BeforeAdd();
                
            }
            catch (Exception)
            {
                // The catch rethrows unchanged, so every validation exception reaches the caller
                // with its original stack.
                throw;
            }
        }

        /// <summary>
        /// The three routing checks run in this order, and the first one that throws stops the
        /// rest.
        /// </summary>
        private void ValidateRoutingConditions()
        {
            ValidateRoutingsExist();
            ValidateRoutingDefault();
            ValidateRoutingRollUpDefault();
        }

        private void ValidateRoutingsExist()
        {
            var qm = new QueryManager();

            qm.SimpleTableName = "@CT_PF_ORTG";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_RtgCode");

            foreach (var routing in Routings.Where(p => !string.IsNullOrEmpty(p.U_RtgCode)))
            {
                using (var rs = qm.ExecuteSimpleParameters(Token, routing.U_RtgCode))
                {
                    if (rs.RecordCount == 0)
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RoutingDoesNotExists", routing.U_RtgCode), UDOCode);
                    }
                }
            }
        }
    }
}
