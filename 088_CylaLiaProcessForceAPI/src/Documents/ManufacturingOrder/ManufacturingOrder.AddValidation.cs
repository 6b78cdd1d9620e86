/*
 * Runs the checks and adjustments a manufacturing order goes through before it is added, and
 * throws an exception at the first failing rule. BeforeAdd calls the validations in a fixed order
 * and finally defers to the base class. Along the way it may fill in defaults such as the series
 * and the batch size. The routing-relation cycle check, the sales order reference check and the
 * coproduct/scrap stock check are defined here; they read the order's collections and, for the
 * last two, query the company database through QueryManager.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using DI_EXC = CylaLia.Core.DI.Database;

using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
{
    /// <summary>
    /// Treats each routing operation line number as a node and each relation as an edge from
    /// U_POprLine to U_BaseLine, then walks the edges depth first, throwing as soon as an edge
    /// leads back into the current path.
    /// </summary>
    protected void ValidateRoutingOperationsRelationsNoCycles()
    {
        var nodes = RoutingOperations.Select(ro => ro.U_LineNum).ToList();

        var relations = RoutingOperationRelations.Select(ror => (ror.U_POprLine, ror.U_BaseLine)).ToList();
        List<int> visitedNodes = new();

        nodes.ForEach(n =>
        {
            // Only whole starting points are skipped here; inside the walk, a node reached again
            // through another branch is still expanded.
            if (visitedNodes.Contains(n)) return;

            // Each stack entry carries its own path, so branches of the walk do not see each
            // other's nodes.
            List<(int Node, List<int> RecursionStack)> stack = new();

            stack.Add((n, new()));

            while (stack.Count > 0)
            {
                // Taking the last entry makes the list behave as a stack, giving a depth-first
                // order.
                var (currentNode, recursionStack) = stack.Last();
                stack.RemoveAt(stack.Count - 1);

                visitedNodes.Add(currentNode);
                recursionStack.Add(currentNode);
                var neighbors = relations.Where(r => r.U_POprLine == currentNode).Select(r => r.U_BaseLine).ToList();

                // A neighbour already on the current path closes a cycle. For example, with
                // relations 1→2 and 2→1 starting at 1: path [1] pushes 2, then path [1,2] has
                // neighbour 1, so the intersection is [1] and the error is raised.
                var cycleNodes = neighbors.Intersect(recursionStack).ToList();
                if (cycleNodes.Any())
                {
                    // The message lists the operation sequences of the neighbours that closed the
                    // cycle, not every operation in the loop.
                    var RecursionOprSequences = RoutingOperations.Where(ro => cycleNodes.Any(cn => cn == ro.U_LineNum)).Select(ro => ro.U_OprSequence).ToList();
                    throw new ExtendedUDOException(Translation.GetTranslatedMessage("CT_PF_MOR_RoutingOperationRelationCycleError", string.Join(",", RecursionOprSequences)), "ManufacturingOrder", "RoutingOperationRelations", "U_BaseLineNum", currentNode);
                }

                if (neighbors.Any())
                {
                    // Each neighbour gets a copy of the path, because sharing one list would add
                    // sibling nodes to each other's paths and report false cycles.
                    stack.AddRange(neighbors.Select(nn => (nn, recursionStack.ToArray().ToList())));
                }
            }
        });
    }
    /// <summary>
    /// The order of calls matters. Defaults are set before the rules that read them, and phantom
    /// items are expanded before the non-stock backflush, subcontracting and relation checks.
    /// Planned costs, operation results, the batch number and planned dates are refreshed last,
    /// before the base add runs.
    /// </summary>
    protected override bool BeforeAdd()
    {
        if (this.ValidateIfHeaderIsPresentInItemsScrapsOrCoproducts())
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MORHeaderItemCanNotBeInItemsCoproductNeitherScrap"), UDOCode);

        this.ValidatePlannedAndRequiredDateBelow1899();

        // A series of 0 is replaced with the default first, so the series and warehouse-branch
        // check below sees the series that will be saved.
        if (this.Series == 0)
            SetDefaultSeries();

        if (!ValidateSeriesAndWarehouseBranchFeasibility())
            throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BOM_MOR_SeriesAndWarehouseBranchIsDifferent"), this.UDOCode);


        if (!this.ValidateItemsSequenceNumbers())
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ItemsSequenceMustBeUniqueError"), UDOCode);

        if (!this.ValidateCoproductsSequenceNumbers())
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_CoproductsSequenceMustBeUniqueError"), UDOCode);

        if (!this.ValidateScrapSequenceNumbers())
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ScrapSequenceMustBeUniqueError"), UDOCode);

        if (!ValidatePhantomsSequenceNumbers())
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_PhantomsSequenceMustBeUniqueError"), UDOCode);

        ValidateInactiveItems();

        // The item valuation method check below runs only when the ContInvnt flag in OADM is "Y".
        var countForMethod = DI_EXC.QueryManager.ExecuteSimpleQuery<string>(this.Token, "OADM", "ContInvnt");

        if (countForMethod == "Y")
        {
            // Rows with an empty item code are left out. A non-empty result names the offending
            // items and is formatted into the message.
            var invalidItems = SystemQueries.MORItemsValuationMethodValidation(this.Token, this.Items.Where(p => !String.IsNullOrEmpty(p.U_ItemCode)).Select(p => p.U_ItemCode));
            if (!string.IsNullOrEmpty(invalidItems))
            {
                throw new UDOException(String.Format(Translation.GetTranslatedMessage("CT_PF_BOM_MOR_ItemValuationMethodValidation"), invalidItems), UDOCode);
            }
        }

        if (this.U_Quantity <= 0)
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrder_HigherThan0"), this.UDOCode);

        // A batch size of zero or below is reset to 1 instead of being rejected, unlike the
        // quantity.
        if (this.U_BatchSize <= 0)
            this.U_BatchSize = 1;

        if (string.IsNullOrEmpty(this.U_ItemCode))
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OMOR_Form_Empty_Code_Error_Message"), "ManufacturingOrder");
        if (string.IsNullOrEmpty(this.U_BOMCode))
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OMOR_BillOfMaterialNotFound"), "ManufacturingOrder");

        if (this.RecalcRequired())
            this.RecalcFormulasNew();

        // A required date may be left unset only while the order is NotScheduled.
        if (U_RequiredDate == DateTime.MinValue && U_Status != ManufacturingOrderStatus.NotScheduled)
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_DATESTATVALUDATION"), "ManufacturingOrder");

        if (!this.DoesEveryItemHasWhsCode())
            throw new WarehouseNotSetForItemException(Translation.GetTranslatedMessage("CT_PF_BOM_WarehouseForItemsNotSetException"));

        if (!this.ValidateOperationUniqueSequence())
            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_AddOperationWithTheSAmeSequence"), UDOCode);

        this.CheckIfThereIsPhantomWithoutBOM();
        this.AtLeastOneItemInDocument();
        this.NormalizeIssueTypesForItem();
        this.NormalizeIssueTypeForScrapsAndCoproducts();

        ValidateRevisions(true);

        this.ValidateNonStockItems();
        this.ValidateHeaderPhantom();

        this.ValidateItemWarehouses();

        this.ValidateNumberOfResourcesLessZero();
        this.ValidateOperationResources();

        this.ValidateDistributionRules();

        OperationOverlayIDValidation();

        ValidateCyclesHasPositiveNumber();
        ValidateTimesHasPositiveNumber();

        ValidateRunTimeHasFixedValueWhenHasCycleOn();

        ValidateOperationOverlaY();
        ValidateBranches(false);

        Auto_CloseOperations();

        ValidateYield();

        ExpandPhantomItems();

        this.ValidateNonStockItemsMustBeBackflush();
        ValidateSubcontracting();
        ValidateRoutingOperationsRelationsNoCycles();
        ValidateAdvancedRelationsRules();
        ValidatemachineToolReference();
        ValidatePostingPeriod();

        ValidateResourceActivity();

        this.UpdateToolsProperties();
        this.RefreshPlannedCosts();

        this.CheckRunTimesForBalancing();

        this.CheckBomRoutingValidations();

        ValidateIfStartDatesAreBeforeEndDates();

        ValidateCoproductOrScrapNonInventoryItems();
        ValidateAllRelationsLoops();

        this.RecalculateOperationResult(true);
        this.SubcontractingBeforeUpdateHandling();

        GenerateBatchNumber(true);
        this.CheckItemsBinCodes();
        this.ValidateRecommendationDates();
        this.UpdatePlannedDates();
        this.ValidateEmptyFormulas();
        this.ValidateOperationsSequenceForOverlayedOperation();
        this.ValidateSalesOrders();
        // Only after every rule above passes does the base class continue the add.
        return base.BeforeAdd();
    }

    /// <summary>
    /// Confirms that each filled sales order link matches an existing RDR1 row by DocEntry, LineNum
    /// and ItemCode.
    /// </summary>
    private void ValidateSalesOrders()
    {
        // Internal updates skip this database lookup.
        if (InternalUpdate) return;
        var salesOrders = SalesOrders.Where(p => p.IsRowFilled()).ToList();
        if (salesOrders.Count == 0) return;

        // A single query covers all referenced documents, using an IN list of their distinct
        // DocEntry values.
        var salesOdersDocEntrys = salesOrders.Select(p => p.U_DocEntry).Distinct().ToList();
        var queryManager = new DI_EXC.QueryManager
        {
            SimpleTableName = "RDR1"
        };
        queryManager.SetSimpleResultFields("DocEntry", "LineNum", "ItemCode");
        queryManager.SetSimpleWhereFields("DocEntry");
        var SalesOrdersDuplications = new HashSet<(int, int, string)>();
        using (var Rs = queryManager.ExecuteSimpleParameters(this.Token, DI_EXC.QueryManager.GenerateSqlInStatment(salesOdersDocEntrys)))
        {
            // The recordset is read row by row and advanced with MoveNext, collecting every line
            // of those documents into a set.
            for (int i = 0; i < Rs.RecordCount; i++)
            {
                SalesOrdersDuplications.Add(((int)Rs.Fields.Item("DocEntry").Value, (int)Rs.Fields.Item("LineNum").Value, (string)Rs.Fields.Item("ItemCode").Value));
                Rs.MoveNext();
            }
        }

        foreach (var salesOrder in salesOrders)
        {
            if (!SalesOrdersDuplications.Contains((salesOrder.U_DocEntry, salesOrder.U_LineNo, salesOrder.U_ItemCode)))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_SalesOrderReferenceNotFound",
                 salesOrder.U_DocNo, salesOrder.U_LineNo, salesOrder.U_ItemCode), UDOCode);
            }

        }

    }

    private int GetItemLeadTime(string ItemCode, string Revision) => DataProvider.GetItemLeadTime(ItemCode, Revision);

    /// <summary>
    /// Rejects coproducts and scraps whose item master marks them as non-inventory (InvntItem =
    /// "N").
    /// </summary>
    private void ValidateCoproductOrScrapNonInventoryItems()
    {
        // Codes from both collections are merged, duplicates and empty codes are removed, and the
        // query is skipped when nothing remains.
        List<string> itemCodesTofind = Coproducts.Select(x => x.U_ItemCode).Union(Scraps.Select(x => x.U_ItemCode)).Distinct().Where(x => !string.IsNullOrEmpty(x)).ToList();

        if (itemCodesTofind.Count > 0)
        {
            var qm = new DI_EXC.QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleWhereFields("InvntItem", "ItemCode");
            qm.SetSimpleResultFields("ItemCode");

            // The parameters follow the order of the where fields: "N" for InvntItem, then the IN
            // list for ItemCode.
            using (var Rs = qm.ExecuteSimpleParameters(Token, "N", DI_EXC.QueryManager.GenerateSqlInStatment(itemCodesTofind)))
            {
                if (Rs.RecordCount > 0)
                {
                    // Any returned row fails the check, and the message names the first matching
                    // item code.
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_CoproductOrScrapAreNonStock", Rs.Fields.Item(0).Value), UDOCode);
                }
            }
        }

    }
}
