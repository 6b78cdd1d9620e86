/*
 * Lays out the add/edit sub-line form for a receipt line, choosing one of three layouts from the
 * header's Type value. Each layout takes its controls from the GoodsReceipt template manager,
 * stacks the input boxes with a ControlTopResizer starting at top 63, and aligns labels and
 * buttons to the tops this produces. It then adds everything to _fv and records the last top in
 * _lastTop. The batch and serial layouts go on to call the inherited PreparingCustomField, which
 * uses that _lastTop to place custom fields underneath. Classification rows appear only when the
 * matching ShowClassification check passes, and location rows only when the ShowBinSelection value
 * is set.
 */
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools.WorkflowStepSettings.CustomFieldWorkflow;
using CylaLia.Tools.WorkflowStepSettings.Factory;
using CylaLia.WebAPI.Model.BusinessItem;

using System;

namespace CylaLia.Tools.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar
{
    internal class NewAndEditSubLineBuilderWorkflow : CommonBuilderWorkflow
    {
        public NewAndEditSubLineBuilderWorkflow(BusinessItem value, WMSConnection conn, TransactionWMS transaction) : base(value, conn, transaction)
        {

        }

        /// <summary>
        /// Starts a fresh view and top on every call, so repeated calls don't pile up controls.
        /// 'BN' and 'SN' are matched without regard to case, and any other Type gets the plain
        /// quantity layout.
        /// </summary>
        public override FactoryView PreparingFactoryView()
        {
            _fv = new FactoryView();

            _lastTop = 0;
            if (_value.Header.GetValue<string>("Type").Equals("BN", StringComparison.InvariantCultureIgnoreCase))
            {
                PreparingBatchWorkflow();
            }
            else if (_value.Header.GetValue<string>("Type").Equals("SN", StringComparison.InvariantCultureIgnoreCase))
            {
                PreparingSerialWorkflow();
            }
            else
            {
                PreparingNonWorkflow();
            }

            return _fv;
        }

        private void PreparingBatchWorkflow()
        {
            // Boxes go into the resizer in display order: quantity, optional classification, batch
            // number, optional location. A row that is not shown is never added, so the rows below
            // it move up.
            bool isClassificationShow = ShowClassificationBatch();
            FactoryLabelControl lblQty = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblClassification = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblBatch = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblLoc = TemplateControl.GoodsReceipt.Manager.GetLabel();

            FactoryControl tboxQty = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            FactoryButtonImgControl btnCal = TemplateControl.GoodsReceipt.Manager.GetBtnCalculator();

            FactoryControl tboxClassification = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();

            FactoryControl tBoxDistNumber = TemplateControl.GoodsReceipt.Manager.GetTextBoxDistNumber();
            FactoryButtonImgControl btnBatchGenerator = TemplateControl.GoodsReceipt.Manager.GetBtnBatchGenerator();

            FactoryControl tboxLocation = TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            lblQty.SetText("Quantity");
            lblClassification.SetText("Classification");
            lblBatch.SetText("Batch");
            lblLoc.SetText("Location");

            ControlTopResizer ctrTop1 = new ControlTopResizer(63, 0);
            ctrTop1.AddControl(tboxQty);

            if (isClassificationShow) ctrTop1.AddControl(tboxClassification);
            ctrTop1.AddControl(tBoxDistNumber);
            if (_value["ShowBinSelection"]) ctrTop1.AddControl(tboxLocation);
            ctrTop1.Resize();

            // These tops are read after Resize because they depend on the boxes' assigned tops:
            // labels sit 6 below their box and the generator button sits 2 above.
            lblQty.Top = tboxQty.Top + 6;
            lblBatch.Top = tBoxDistNumber.Top + 6;
            btnBatchGenerator.Top = tBoxDistNumber.Top - 2;

            _fv.AddControls(lblQty);
            _fv.AddControls(lblBatch);
            _fv.AddControls(tboxQty);
            _fv.AddControls(btnCal);
            _fv.AddControls(tBoxDistNumber);
            _fv.AddControls(btnBatchGenerator);
            // Resized again after the view additions, and _lastTop is taken from it so that the
            // custom batch fields start below the last stacked box.
            ctrTop1.Resize();
            _lastTop = ctrTop1.GetLastControlTop();

            // The classification and location boxes were already placed by the resizer. Here they
            // and their labels join the view only when their rows exist.
            if (isClassificationShow)
            {
                lblClassification.With = 80;
                lblClassification.Top = tboxClassification.Top + 2;
                _fv.AddControls(lblClassification);
                _fv.AddControls(tboxClassification);
            }

            if (_value["ShowBinSelection"])
            {
                lblLoc.Top = tboxLocation.Top + 3;
                _fv.AddControls(lblLoc);
                _fv.AddControls(tboxLocation);
            }
            // The separator goes in before the custom batch fields are appended.
            AddSepareteIcon();
            PreparingCustomField(CustomFieldItemTypeEnum.Batch);
        }

        private void PreparingSerialWorkflow()
        {
            // Follows the same flow as the batch layout but has no quantity box. The label named
            // lblQty shows 'Serial' beside the number box, and lblSerial shows 'Location'.
            bool isClassificationShow = ShowClassificationSerial();
            FactoryLabelControl lblQty = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblClassification = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblSerial = TemplateControl.GoodsReceipt.Manager.GetLabel();

            FactoryControl tboxClassification = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();

            FactoryControl tboxSerial = TemplateControl.GoodsReceipt.Manager.GetTextBoxDistNumber();
            FactoryButtonImgControl btnSerialGenerator = TemplateControl.GoodsReceipt.Manager.GetBtnSerialGenerator();

            FactoryControl tboxLocation = TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            // The remove button receives the transaction and is added to the view without an
            // explicit top.
            FactoryButtonImgControl btnRemoveSerial = TemplateControl.GoodsReceipt.Manager.GetBtnRemoveSerial(_transaction);
            lblClassification.SetText("Classification");
            lblQty.SetText("Serial");
            lblSerial.SetText("Location");

            ControlTopResizer ctrTop1 = new ControlTopResizer(63, 0);
            if (isClassificationShow) ctrTop1.AddControl(tboxClassification);
            ctrTop1.AddControl(tboxSerial);
            if (_value["ShowBinSelection"]) ctrTop1.AddControl(tboxLocation);
            ctrTop1.Resize();

            lblQty.Top = tboxSerial.Top + 6;
            btnSerialGenerator.Top = tboxSerial.Top - 2;
            _fv.AddControls(lblQty);
            _fv.AddControls(tboxSerial);
            _fv.AddControls(btnSerialGenerator);
            _fv.AddControls(btnRemoveSerial);

            ctrTop1.Resize();

            _lastTop = ctrTop1.GetLastControlTop();

            if (isClassificationShow)
            {
                lblClassification.With = 80;
                lblClassification.Top = tboxClassification.Top + 2;
                _fv.AddControls(lblClassification);
                _fv.AddControls(tboxClassification);
            }

            if (_value["ShowBinSelection"])
            {
                lblSerial.Top = tboxLocation.Top + 3;
                _fv.AddControls(lblSerial);
                _fv.AddControls(tboxLocation);
            }
            AddSepareteIcon();
            PreparingCustomField(CustomFieldItemTypeEnum.Serial);
        }

        /// <summary>
        /// Layout for items tracked by neither batch nor serial: quantity and an optional location
        /// only, with no custom fields after the separator.
        /// </summary>
        private void PreparingNonWorkflow()
        {
            FactoryLabelControl lblQty = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblLoc = TemplateControl.GoodsReceipt.Manager.GetLabel();

            FactoryControl tboxQty = GetQuantityTbxNonItem();
            FactoryButtonImgControl btnCal = TemplateControl.GoodsReceipt.Manager.GetBtnCalculator();

            FactoryControl tboxLocation = TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            lblQty.SetText("Quantity");
            lblLoc.SetText("Location");

            ControlTopResizer ctrTop1 = new ControlTopResizer(63, 0);
            ctrTop1.AddControl(tboxQty);
            if (_value["ShowBinSelection"]) ctrTop1.AddControl(tboxLocation);
            ctrTop1.Resize();
            // In this layout the quantity label sits 4 below its box rather than 6.
            lblQty.Top = tboxQty.Top + 4;

            _fv.AddControls(lblQty);
            _fv.AddControls(tboxQty);
            _fv.AddControls(btnCal);
            ctrTop1.Resize();
            _lastTop = ctrTop1.GetLastControlTop();

            if (_value["ShowBinSelection"])
            {
                lblLoc.Top = tboxLocation.Top + 3;
                _fv.AddControls(lblLoc);
                _fv.AddControls(tboxLocation);
            }
            AddSepareteIcon();
        }

        /// <summary>
        /// Offers the negative-quantity box only when three conditions hold: the transaction is
        /// GRPO, the parent workflow ID is 'GoodsReceiptPO' in any case, and the config flag is
        /// true. The &amp;&amp; chain reads the config only after the first two pass; otherwise the
        /// regular quantity box is returned.
        /// </summary>
        private FactoryControl GetQuantityTbxNonItem()
        {
            return ((_transaction == TransactionWMS.GRPO) && _value["ParentWorkflowID"].ToString().Equals("GoodsReceiptPO", StringComparison.InvariantCultureIgnoreCase) && CustomConfigReader.Manager.ReadBoolValue("GRPOEnableNegativeQuantityForUnmanagedItem"))
                ? TemplateControl.GoodsReceipt.Manager.GetQuantityNegativeSmallTbx()
                : TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
        }
    }
}
