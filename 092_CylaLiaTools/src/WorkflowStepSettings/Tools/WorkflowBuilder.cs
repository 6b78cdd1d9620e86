/*
 * Fills the steps of a loaded workflow with generated controls. For GRPO, GoodsReceipt and
 * SAPReceiptFromProduction, Execute builds two views from the workflow's bound object and merges
 * them into the EditQty, NewSubLine and NewSubLineCreation steps. The results are written back
 * into the Steps array, and other transactions leave the workflow unchanged.
 */
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.Tools.WorkflowStepSettings.Factory;
using CylaLia.Tools.WorkflowStepSettings.Tools.Transaction;
using CylaLia.Tools.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar;
using CylaLia.WebAPI.Model.UI.Workflows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Tools.WorkflowStepSettings.Tools
{
    public class WorkflowBuilder
    {
        private Workflow _workflow { get; set; }

        private TransactionWMS _transaction { get; set; }

        private WMSConnection _connection { get; set; }

        public WorkflowBuilder(Workflow w, TransactionWMS transaction, WMSConnection conn)
        {
            _workflow = w;
            _transaction = transaction;
            _connection = conn;
        }

        /// <summary>
        /// Takes the first step whose name matches ignoring case and pairs it with its array index.
        /// When none matches, the step is null and the index is whatever Array.IndexOf returns for
        /// null.
        /// </summary>
        public KeyValuePair<int, Step> GetStep(string stepName)
        {
            var result = _workflow.Steps.FirstOrDefault(prp => prp.Name.Equals(stepName, StringComparison.InvariantCultureIgnoreCase));
            return new KeyValuePair<int, Step>(Array.IndexOf(_workflow.Steps, result), result);
        }

        public void Execute()
        {
            switch (_transaction)
            {
                case TransactionWMS.GRPO:
                case TransactionWMS.GoodsReceipt:
                case TransactionWMS.SAPReceiptFromProduction:
                    // Both views are built before any step is touched. EditQty and NewSubLine
                    // share the same sub-line view, while NewSubLineCreation gets the
                    // automatic-creation view.
                    FactoryView newAndEditFv = new NewAndEditSubLineBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction).PreparingFactoryView();
                    FactoryView autocreationFv = new AutomaticCreationBuilderWorkflow(_workflow.DataBinding.Object, _connection, _transaction).PreparingFactoryView();
                    KeyValuePair<int, Step> stepEditQty = GetStep("EditQty");
                    KeyValuePair<int, Step> stepNewSubLine = GetStep("NewSubLine");
                    KeyValuePair<int, Step> stepNewSubLineCreation = GetStep("NewSubLineCreation");
                    // The Step returned by AddControlsToView replaces the entry at the looked-up
                    // index.
                    _workflow.Steps[stepEditQty.Key] = newAndEditFv.AddControlsToView(stepEditQty.Value);
                    _workflow.Steps[stepNewSubLine.Key] = newAndEditFv.AddControlsToView(stepNewSubLine.Value);
                    _workflow.Steps[stepNewSubLineCreation.Key] = autocreationFv.AddControlsToView(stepNewSubLineCreation.Value);
                    break;
            }
        }
    }
}
