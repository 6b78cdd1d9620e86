/*
 * Validates and normalizes a manufacturing order just before an update is saved. BeforeUpdate
 * first generates the batch number and reads the stored status. If the update is an inventory
 * transaction it stops there. Otherwise it runs a long chain of checks, each of which throws on
 * failure, then normalizes issue types and expands phantoms. It then handles the closing steps,
 * writes advanced relations (in a transaction if none is open) and refreshes planned costs when
 * the status changes, before handing over to base.BeforeUpdate. The stored status must be read
 * before any step that depends on it, and the statusChanged field it sets is read later in the
 * same pass.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Linq;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.Core.UI.Tools;


namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder
    {
        protected override bool BeforeUpdate()
        {
            GenerateBatchNumber(false);
            // Read before anything else so the status saved in the database, not the edited one,
            // is kept for the transition check and cost handling below; this call also sets the
            // statusChanged field used near the end.
            var previousStatus = GetPreviousStatusAndSetStatusChangedFlag();
            
            // Inventory-driven updates return true at once, skipping every validation below and
            // also base.BeforeUpdate.
            if (inventoryTransaction)
                return true;
            if (ValidateIfHeaderIsPresentInItemsScrapsOrCoproducts())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MORHeaderItemCanNotBeInItemsCoproductNeitherScrap"), UDOCode);
            }
            if (!ValidateItemsSequenceNumbers())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ItemsSequenceMustBeUniqueError"), UDOCode);
            }
            if (!ValidateCoproductsSequenceNumbers())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_CoproductsSequenceMustBeUniqueError"), UDOCode);
            }
            if (!ValidateScrapSequenceNumbers())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ScrapSequenceMustBeUniqueError"), UDOCode);
            }
            if (!ValidatePhantomsSequenceNumbers())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_PhantomsSequenceMustBeUniqueError"), UDOCode);
            }
            ValidateInactiveItems();
            ValidatePlannedAndRequiredDateBelow1899();

            // A quantity of zero or less is rejected, while a batch size of zero or less is
            // quietly replaced with 1 rather than raising an error.
            if (U_Quantity <= 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_HigherThan0"), UDOCode);
            }
            if (U_BatchSize <= 0)
            {
                U_BatchSize = 1;
            }

            if (RecalcRequired())
            {
                RecalcFormulasNew();
            }

            OperationOverlayIDValidation();

            // The valuation-method check runs only for updates that are not internal and when the
            // company setting OADM.ContInvnt is "Y". Rows with an empty item code are left out,
            // and any non-empty message returned is inserted into the translated error text.
            if (!InternalUpdate)
            {
                if (QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "ContInvnt") == "Y")
                {
                    var mergeItemCodeMessage = Query.SystemQueries.MORItemsValuationMethodValidation(Token, Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode)).Select(p => p.U_ItemCode));
                    if (!String.IsNullOrEmpty(mergeItemCodeMessage))
                    {
                        throw new UDOException(String.Format(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ItemValuationMethodValidation"), mergeItemCodeMessage), UDOCode);
                    }
                }

            }
            // DateTime.MinValue marks a required date that was never set; that is accepted only
            // while the order is NotScheduled.
            if (U_RequiredDate == DateTime.MinValue && U_Status != ManufacturingOrderStatus.NotScheduled)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_DATESTATVALUDATION"), "ManufacturingOrder");
            }
            if (!DoesEveryItemHasWhsCode())
            {
                throw new WarehouseNotSetForItemException(Translation.GetTranslatedMessage("CT_PF_BOM_WarehouseForItemsNotSetException"));
            }
            if (!ValidateOperationUniqueSequence())
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AddOperationWithTheSAmeSequence"), UDOCode);
            }
            CheckIfThereIsPhantomWithoutBOM();
            AtLeastOneItemInDocument();
            NormalizeIssueTypesForItem();
            NormalizeIssueTypeForScrapsAndCoproducts();
            ValidateItemWarehouses();
            ValidateRevisions(false);
            ValidateNonStockItems();
            ValidateNumberOfResourcesLessZero();
            ValidateOperationResources();
            ValidateCyclesHasPositiveNumber();
            ValidateTimesHasPositiveNumber();
            ValidateDistributionRules();
            ValidateRunTimeHasFixedValueWhenHasCycleOn();
            ValidateOperationOverlaY();
            ValidateBranches(true);
            Auto_CloseOperations();
            ValidatePostingPeriod();
            ValidateYield();
            // Phantom lines are expanded only after CheckIfThereIsPhantomWithoutBOM has run
            // earlier, so every phantom reaching this point has been checked for a bill of
            // materials.
            ExpandPhantomItems();
            ValidateRoutingOperationsRelationsNoCycles();
            ValidateAdvancedRelationsRules();
            ValidateResourceActivity();
            ValidatemachineToolReference();
            ValidateNonStockItemsMustBeBackflush();
            ValidateSubcontracting();
            ValidateRecommendationDates();
            // This applies only when moving into Closed or Finished, meaning the stored status is
            // neither CL nor FI. It looks up rows in @CT_PF_OTRT whose U_BaseEntry is this
            // DocEntry and whose U_Status is "O". In UI mode the user is asked about them, and
            // choosing button 2 ("No") cancels the update. In DI mode there is no prompt and the
            // update continues.
            if (U_Status == ManufacturingOrderStatus.Closed || U_Status == ManufacturingOrderStatus.Finished)
            {
                if (!new string[] { "CL", "FI" }.Contains(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_Status", "DocEntry", DocEntry)))
                {
                    var qm = new QueryManager();
                    qm.SetSimpleResultFields("Code");
                    qm.SetSimpleWhereFields("U_BaseEntry", "U_Status");
                    qm.SimpleTableName = "@CT_PF_OTRT";
                    using (var rs = qm.ExecuteSimpleParameters(Token, DocEntry, "O"))
                    {
                        if (rs.RecordCount > 0)
                        {
                            if (!DIMode)
                            {
                                if (ConnectionHolder.Application.MessageBox(Translation.GetTranslatedMessage("CT_PF_OpenedPDCTasksFinished"), 2, Translation.GetTranslatedMessage("Yes"), Translation.GetTranslatedMessage("No"), "") == 2)
                                {
                                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CANCELED_ADD_BY_USER"), UDOCode);
                                }
                            }
                        }
                    }
                }
            }

            // Runs only on the first close, when both the in-memory and the stored U_JrnlTransId
            // are 0. If WiP variance posting is enabled, the close date may not be earlier than
            // the order's minimum closing date. It may also not be later than the company date
            // unless OADM.AllowFuPos is "Y". Only then are the variances calculated.
            if (U_Status == ManufacturingOrderStatus.Closed && U_JrnlTransId == 0 && QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR", "U_JrnlTransId", "DocEntry", DocEntry) == 0)
            {
                CheckTempEntriesCreated();
                if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_PostWiPVar").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                {
                    var minDate = Query.SystemQueries.GetMinClosingDateForMor(Token, DocEntry);
                    if (U_CloseDate < minDate)
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MORCLOSINGDATEVALIDATIONNIM"), UDOCode);
                    }
                    if (U_CloseDate > ConnectionHolder.GetCompanyDate(Token) && !QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "AllowFuPos").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MORCLOSINGDATEVALIDATIONNIM"), UDOCode);
                    }
                    CalculateWiPVariancesBefore();
                }

            }

            if (U_Status == ManufacturingOrderStatus.Closed || U_Status == ManufacturingOrderStatus.Finished)
            {
                UpdatePickOrdersAndPickReceiptsStatus2Closed();
            }

            SubcontractingBeforeUpdateHandling();
            ValidateAllRelationsLoops();

            RecalculateOperationResult(true);

            // Reset on every update so the catch below rolls back only a transaction that this
            // update itself started.
            AdvancedRelationsTransaction = false;

            // Any relations the form has edited are held in FormDataHolder under the key "MOR"
            // plus DocEntry. If nothing is held there, an empty model is used, and its
            // IsSomethingToBeUpdated result decides whether the block below runs.
            dynamic relationModel = CylaLia.Core.UI.Tools.FormDataHolder.GetResource("MOR" + DocEntry, "relationModel");
            ManufacturingAdvancedRelationsModel morAdvancedRelationsModel;
            if (relationModel != null)
            {
                morAdvancedRelationsModel = (ManufacturingAdvancedRelationsModel)relationModel;
            }
            else
            {
                morAdvancedRelationsModel = new ManufacturingAdvancedRelationsModel();
            }

            if (morAdvancedRelationsModel.IsSomethingToBeUpdated())
            {

                // A transaction is started only when none is already active. On failure, the
                // rollback is done only if the flag shows this code opened it, and the original
                // message is appended to the translated error. On success the transaction is not
                // ended in this method.
                if (!ConnectionHolder.InTransaction(Token))
                {
                    AdvancedRelationsTransaction = true;
                    ConnectionHolder.StartTransaction(Token);
                }
                try
                {
                    AddRelationsAndCreatedMorsDuringRelations();
                }
                catch (Exception ex)
                {
                    if (ConnectionHolder.InTransaction(Token) && AdvancedRelationsTransaction)
                    {
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                    }
                    throw new UDOException(string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_AdvancedRelationsError"), ex.Message), ex);
                }
            }


            UpdateToolsProperties();
            CheckRunTimesForBalancing();

            CheckBomRoutingValidations();
            ValidateIfStartDatesAreBeforeEndDates();

            ValidateCoproductOrScrapNonInventoryItems();

            // Checked after all other validation, using the status read at the start of the pass.
            ValidateStatusChange(previousStatus);

            var statusHasChangedToReleased = false;
            // Exactly one cost path runs when the status changes. For example, Scheduled to
            // Released calls RefreshPlannedCosts, while Released to Closed calls
            // UpdatePlannedCosts(Closed). If the status is unchanged, neither runs.
            if (U_Status == ManufacturingOrderStatus.Released && previousStatus != ManufacturingOrderStatus.Released)
            {
                RefreshPlannedCosts();

                statusHasChangedToReleased = true;
            }

            if (!statusHasChangedToReleased && statusChanged)
            {
                UpdatePlannedCosts(U_Status);
            }

            CheckItemsBinCodes();

            ValidatePDCTasks();

            UpdatePlannedDates();

            ValidateEmptyFormulas();

            ValidateOperationsSequenceForOverlayedOperation();

            ValidateSalesOrders();
            return base.BeforeUpdate();

        }
        /// <returns>Previous Status</returns>
        private ManufacturingOrderStatus GetPreviousStatusAndSetStatusChangedFlag()
        {
            // Reads the saved U_Status for this DocEntry, converts it to the enum, and records
            // whether the in-memory status differs from it.
            var previousStatus = ManufacturingOrderStatusConverter.Convert(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_Status", "DocEntry", DocEntry));
            statusChanged = previousStatus != this.U_Status;

            return previousStatus;
        }
        /// <summary>
        /// For each filled routing operation, works out its predecessor and throws if the
        /// operation's sequence is lower than the predecessor's. A positive U_OprOverlayId is used
        /// directly as the predecessor's U_LineNum. Otherwise the predecessor comes from a relation
        /// whose U_BaseLine equals this line. Example: an operation with sequence 10 that overlays
        /// an operation with sequence 20 fails. Duplicate U_LineNum values among filled rows would
        /// make ToDictionary throw.
        /// </summary>
        private void ValidateOperationsSequenceForOverlayedOperation()
        {
            var mapLineNumToRoutingOperation = RoutingOperations.Where(p => p.IsRowFilled()).ToDictionary(p => p.U_LineNum);
            // Only relations with a positive U_POprLine count, and when several share a base line,
            // only the first in list order is used.
            var mapSequenceFollowingRoutingOperationToRelation = RoutingOperationRelations.Where(p=>p.U_POprLine>0).GroupBy(p=>p.U_BaseLine).ToDictionary(g=>g.Key, g=>g.First());
            foreach (var routingOperation in RoutingOperations.Where(p => p.IsRowFilled()))
            {
                IManufacturingOrderRoutingOperations previousOperation=null;
                if(routingOperation.U_OprOverlayId > 0)
                {
                    // If the overlay id matches no filled operation, previousOperation stays null
                    // and the operation is not checked.
                    mapLineNumToRoutingOperation.TryGetValue(routingOperation.U_OprOverlayId, out previousOperation);
                }
                else
                {
                    if(mapSequenceFollowingRoutingOperationToRelation.TryGetValue(routingOperation.U_LineNum, out var relation))
                    {
                        mapLineNumToRoutingOperation.TryGetValue(relation.U_POprLine, out previousOperation);
                    }
                }

                if(previousOperation != null)
                {
                    if(routingOperation.U_OprSequence < previousOperation.U_OprSequence)
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OverlayedOperationSequenceErrorMOR", routingOperation.U_OprCode, routingOperation.U_OprSequence, previousOperation.U_OprCode,  previousOperation.U_OprSequence), UDOCode);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates the allowed-transition rule to ManufacturingOrderStatusConverter and throws a
        /// plain Exception naming both the previous and the new status.
        /// </summary>
        private void ValidateStatusChange(ManufacturingOrderStatus previousStatus)
        {
            if (!ManufacturingOrderStatusConverter.CanChangeStatus(previousStatus, U_Status))
            {
                throw new Exception(String.Format(Translation.GetTranslatedMessage("CT_PF_MORStatusChangeNotAllowed"), previousStatus, this.U_Status));
            }
        }

        /// <summary>
        /// Returns false whenever only MRP properties are loaded. Otherwise it returns true when
        /// there is no routing code or no resource with a code other than Labour. Example: a
        /// routing that uses only labour resources returns true, while one with a machine resource
        /// returns false.
        /// </summary>
        internal bool CheckIfUpdatedPlannedDatesIsNeeded()
        {
            bool isNeeded;
            if (IsLoadOnlyNeededForMRPProperites)
            {
                return false;
            }
            bool hasOperations = RoutingOperationResources.Any(p => !String.IsNullOrEmpty(p.U_RscCode) && p.U_RscType != ResourceType.Labour);

            if (String.IsNullOrEmpty(this.U_RtgCode) || !hasOperations)
            {
                isNeeded = true;
            }
            else
            {
                isNeeded = false;
            }

            return isNeeded;
        }
    }
}
