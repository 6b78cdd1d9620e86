/*
 * Rewrites the steps of a workflow for one WMS transaction type by merging in controls from the
 * builder that suits that transaction. Each step is looked up by name, passed through a factory
 * view or a removal list, and the returned step is written back into the same slot of
 * _workflow.Steps. Catch-weight variants first add the catch-weight quantity controls and then
 * strip the standard calculator and quantity box from that result, so the add must run before the
 * removal. Transactions with no special layout leave the workflow untouched.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.WorkflowStepSettings.Tools.Transaction;
using CylaLia.Base.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.Tools.Documents;
using CylaLia.Base.WorkflowStepSettings.Factory;

namespace CylaLia.Base.WorkflowStepSettings.Tools
{
    public class WorkflowBuilder
    {
        /// <summary>
        /// Can be replaced during Execute by the paginated workflow in the batch case, so
        /// afterwards it may no longer be the object passed in.
        /// </summary>
        private Workflow _workflow { get; set; }
        private TransactionWMS _transaction { get; set; }
        private WMSConnection _connection { get; set; }
        public WorkflowBuilder(Workflow w, TransactionWMS transaction, WMSConnection conn, int dy = 0)
        {
            _workflow = w;
            _transaction = transaction;
            _connection = conn;
            _dy = dy;
        }

        /// <summary>
        /// The name match ignores case. With no match, Value is null and Key is whatever
        /// Array.IndexOf gives for null: -1, or the index of a null entry. Any step whose Name is
        /// null makes the lookup throw.
        /// </summary>
        KeyValuePair<int, Step> GetStep(string stepName)
        {
            var step = _workflow.Steps.FirstOrDefault(prp => prp.Name.Equals(stepName, System.StringComparison.InvariantCultureIgnoreCase));
            return new KeyValuePair<int, Step>(System.Array.IndexOf(_workflow.Steps, step), step);
        }
        int _dy;
        /// <summary>
        /// Reads the catch-weight flag and builder input from _workflow.DataBinding.Object and
        /// changes _workflow in place. The steps named in each case must exist, except
        /// AddNewSerialNumberForBatch, because a Key of -1 would throw when used as an index.
        /// </summary>
        public void Execute()
        {
            switch (_transaction)
            {
                case TransactionWMS.GoodsReceipt:
                case TransactionWMS.GoodsReceiptForProduction:
                case TransactionWMS.GoodsIssueForReceipt:
                    {
                        // Both builders receive the same business item, connection and
                        // transaction, so their views are built from the same data.
                        var builderNewAndEditSubLineStep = new NewAndEditSubLineBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                        var newAndEditOrederedBulderStepbuilder = new AutomaticCreationBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                        FactoryView editFV;
                        FactoryView autoCreationFV;


                        // One edit view is built once and merged into up to three steps (EditQty,
                        // NewSubLine and, if present, AddNewSerialNumberForBatch), so these steps
                        // get the same added controls.
                        editFV = builderNewAndEditSubLineStep.PreparingFactoryView();
                        var editSet = GetStep("EditQty");

                        var itemQtySet = GetStep("NewSubLine");

                        autoCreationFV = newAndEditOrederedBulderStepbuilder.PreparingFactoryView();
                        var autoCreationSet = GetStep("NewSubLineCreation");

                        var batchNew = GetStep("AddNewSerialNumberForBatch");


                        // AddControlsToView returns the merged step, and assigning it back into
                        // the array is what makes the change visible in the workflow.
                        _workflow.Steps[editSet.Key] = editFV.AddControlsToView(editSet.Value);
                        _workflow.Steps[itemQtySet.Key] = editFV.AddControlsToView(itemQtySet.Value);
                        _workflow.Steps[autoCreationSet.Key] = autoCreationFV.AddControlsToView(autoCreationSet.Value);
                        // Only the batch serial step is optional. When the workflow lacks it, the
                        // lookup gives a null Value and the step is skipped.
                        if (batchNew.Value != null)
                        {
                            _workflow.Steps[batchNew.Key] = editFV.AddControlsToView(batchNew.Value);
                        }
                        break;
                    }
                case TransactionWMS.GoodsIssueForSales:
                    {
                        var builderNewAndEditSubLineStep = new NewAndEditSubLineBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                        var newAndEditOrederedBulderStepbuilder = new AutomaticCreationBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                        FactoryView newFV;
                        FactoryView autoCreationFV;
                        // NewSubLine takes the sub-line view and NewSubLineCreation takes the
                        // automatic creation view, as in the receipt case but without an EditQty
                        // step.
                        var mediumQtyTextBox = GetStep("NewSubLine"); ;
                        var autoCreatuonSet = GetStep("NewSubLineCreation");

                        newFV = builderNewAndEditSubLineStep.PreparingFactoryView();
                        autoCreationFV = newAndEditOrederedBulderStepbuilder.PreparingFactoryView();

                        _workflow.Steps[mediumQtyTextBox.Key] = newFV.AddControlsToView(mediumQtyTextBox.Value);
                        _workflow.Steps[autoCreatuonSet.Key] = autoCreationFV.AddControlsToView(autoCreatuonSet.Value);

                        // For catch-weight items, btnUndo and btnGoToAutoCreationTT are stripped
                        // from the first tooltip. This needs at least one entry in
                        // _workflow.ToolTips.
                        if (_workflow.DataBinding.Object.GetValue<bool>("CatchWeightItem"))
                        {
                            var removeButtonsTh = new FactoryRemoveToolTip();
                            removeButtonsTh.AddRemoveItemName("btnUndo");
                            removeButtonsTh.AddRemoveItemName("btnGoToAutoCreationTT");
                            _workflow.ToolTips[0] = removeButtonsTh.RemoveControlsToView(_workflow.ToolTips[0]);
                        }
                    }
                    break;
                case TransactionWMS.GoodsIssueForBatch:
                    {
                        // The serial builder returns several views, not one. BuilderPagination
                        // spreads them over the AddNewSerialNumberForBatch step and builds a new
                        // workflow.
                        var addSerialNumberBuilder = new AddNewSerialForBatchBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                        var factories = addSerialNumberBuilder.PreparingFactoryViews();
                        var builderFV = new BuilderPagination(_workflow, factories, "AddNewSerialNumberForBatch");
                        builderFV.Execute();
                        // GetResult is read only after Execute, and the builder's own reference
                        // now points to the paginated workflow.
                        _workflow = builderFV.GetResult();
                        break;
                    }
                case TransactionWMS.GoodsIssueReturn:
                case TransactionWMS.GoodsIssueForDelivery:
                case TransactionWMS.GoodsReceiptForDelivery:
                    {
                        // Without the catch-weight flag these transactions keep their standard
                        // steps.
                        if (_workflow.DataBinding.Object.GetValue<bool>("CatchWeightItem"))
                        {
                            var CatchWeightBuilderFV = new Transaction.CatchWeight.CatchWeightQuantityBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                            FactoryView catchWeightFV = CatchWeightBuilderFV.PreparingFactoryView();
                            var mediumQtyTextBox = GetStep("ItemQty");
                            _workflow.Steps[mediumQtyTextBox.Key] = catchWeightFV.AddControlsToView(mediumQtyTextBox.Value);
                            // The removal list runs after the catch-weight controls are merged, so
                            // btnCalculator and tbxQty are taken from the already merged ItemQty
                            // step.
                            var removeCalculatorAndQtyTb = new FactoryRemoveView();
                            removeCalculatorAndQtyTb.AddRemoveItemName("btnCalculator");
                            removeCalculatorAndQtyTb.AddRemoveItemName("tbxQty");
                            _workflow.Steps[mediumQtyTextBox.Key] = removeCalculatorAndQtyTb.RemoveControlsToView(_workflow.Steps[mediumQtyTextBox.Key]);
                        }

                    }
                    break;
                case TransactionWMS.StockCountingAndReconciliation:
                    {
                        // One catch-weight view and one removal list are reused for three quantity
                        // steps, so all three end up with the same controls added and removed.
                        if (_workflow.DataBinding.Object.GetValue<bool>("CatchWeightItem"))
                        {
                            var CatchWeightBuilderFV = new Transaction.CatchWeight.CatchWeightQuantityBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                            FactoryView catchWeightFV = CatchWeightBuilderFV.PreparingFactoryView();
                            var removeCalculatorAndQtyTb = new FactoryRemoveView();
                            removeCalculatorAndQtyTb.AddRemoveItemName("btnCalculator");
                            removeCalculatorAndQtyTb.AddRemoveItemName("tbxQty");

                            var QtyTextBox = GetStep("Qty");
                            _workflow.Steps[QtyTextBox.Key] = catchWeightFV.AddControlsToView(QtyTextBox.Value);
                            _workflow.Steps[QtyTextBox.Key] = removeCalculatorAndQtyTb.RemoveControlsToView(_workflow.Steps[QtyTextBox.Key]);

                            QtyTextBox = GetStep("EditQty");
                            _workflow.Steps[QtyTextBox.Key] = catchWeightFV.AddControlsToView(QtyTextBox.Value);
                            _workflow.Steps[QtyTextBox.Key] = removeCalculatorAndQtyTb.RemoveControlsToView(_workflow.Steps[QtyTextBox.Key]);

                            // The lookup ignores case, so "itemQty" also finds a step named
                            // ItemQty.
                            QtyTextBox = GetStep("itemQty");
                            _workflow.Steps[QtyTextBox.Key] = catchWeightFV.AddControlsToView(QtyTextBox.Value);
                            _workflow.Steps[QtyTextBox.Key] = removeCalculatorAndQtyTb.RemoveControlsToView(_workflow.Steps[QtyTextBox.Key]);
                        }
                    }
                    break;
                case TransactionWMS.GoodsReceiptForBatch:
                case TransactionWMS.GoodsIssueFromBatch:
                case TransactionWMS.GoodsIssueForBatch_PickAndPack:
                case TransactionWMS.GoodsReceiptForBatchAndPick:
                    {
                        // The batch transactions apply the same add-then-remove pattern to the
                        // batch-number quantity step and the batch edit step.
                        if (_workflow.DataBinding.Object.GetValue<bool>("CatchWeightItem"))
                        {
                            var CatchWeightBuilderFV = new Transaction.CatchWeight.CatchWeightQuantityBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                            FactoryView catchWeightFV = CatchWeightBuilderFV.PreparingFactoryView();
                            var removeCalculatorAndQtyTb = new FactoryRemoveView();
                            removeCalculatorAndQtyTb.AddRemoveItemName("btnCalculator");
                            removeCalculatorAndQtyTb.AddRemoveItemName("tbxQty");

                            var QtyTextBox = GetStep("ItemQtyBN");
                            _workflow.Steps[QtyTextBox.Key] = catchWeightFV.AddControlsToView(QtyTextBox.Value);
                            _workflow.Steps[QtyTextBox.Key] = removeCalculatorAndQtyTb.RemoveControlsToView(_workflow.Steps[QtyTextBox.Key]);

                            QtyTextBox = GetStep("EditBatchQty");
                            _workflow.Steps[QtyTextBox.Key] = catchWeightFV.AddControlsToView(QtyTextBox.Value);
                            _workflow.Steps[QtyTextBox.Key] = removeCalculatorAndQtyTb.RemoveControlsToView(_workflow.Steps[QtyTextBox.Key]);
                        }
                    }
                    break;
                case TransactionWMS.GoodsIssueFromSerial:
                    // Unlike the other catch-weight cases, lblQty is removed as well, and the
                    // target is the ShowBatchQuantity step.
                    if (_workflow.DataBinding.Object.GetValue<bool>("CatchWeightItem"))
                    {
                        var CatchWeightBuilderFV = new Transaction.CatchWeight.CatchWeightQuantityBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction);
                        FactoryView catchWeightFV = CatchWeightBuilderFV.PreparingFactoryView();
                        var remove = new FactoryRemoveView();
                        remove.AddRemoveItemName("btnCalculator");
                        remove.AddRemoveItemName("tbxQty");
                        remove.AddRemoveItemName("lblQty");

                        var targetStep = GetStep("ShowBatchQuantity");
                        _workflow.Steps[targetStep.Key] = catchWeightFV.AddControlsToView(targetStep.Value);
                        _workflow.Steps[targetStep.Key] = remove.RemoveControlsToView(_workflow.Steps[targetStep.Key]);
                    }
                    break;
                // These transactions have no special layout. They break out of the switch, which
                // leaves the workflow unchanged, as does the default return for any other value.
                case TransactionWMS.GoodsIssueForSaleOrder:
                case TransactionWMS.GoodsIssueForAssemblyOrder:
                case TransactionWMS.GoodsIssueForConsumption:
                case TransactionWMS.GoodsIssueForScrap:
                case TransactionWMS.GoodsIssueForDocumentProduction:
                case TransactionWMS.GoodsIssueForTransferOrder:
                case TransactionWMS.GoodsReceiptForOrder:
                case TransactionWMS.PickForOtherDocumentType:
                case TransactionWMS.PickForProduction:
                case TransactionWMS.PickForTransferOrder:
                case TransactionWMS.PickForSaleOrder:
                case TransactionWMS.Pack:
                    break;
                default:
                    return;
            }
        }
    }
}
