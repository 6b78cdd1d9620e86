/*
 * Lays out the automatic-creation screen for batch or serial sub-lines. PreparingFactoryView
 * resets the view and the layout cursor, then picks the batch or serial layout from the header's
 * Type, BN or SN in any case; any other Type yields an empty view. Both layouts take controls from
 * the shared GoodsReceipt templates, pass the boxes to a ControlTopResizer, align labels to their
 * boxes, then add a separator and the custom fields of the matching kind. Classification and
 * bin-location rows are included only when their flags are set.
 */
using CylaLia.Connection;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools.Extensions;
using CylaLia.Tools.WorkflowStepSettings.Factory;
using CylaLia.WebAPI.Model.BusinessItem;
using System;

namespace CylaLia.Tools.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar
{
    public class AutomaticCreationBuilderWorkflow : CommonBuilderWorkflow
    {
        public AutomaticCreationBuilderWorkflow(BusinessItem value, WMSConnection conn, Documents.TransactionWMS transaction) : base(value, conn, transaction)
        {
        }

        public override FactoryView PreparingFactoryView()
        {
            // Both _fv and _lastTop are reset on each call, so running the builder again starts a
            // fresh view instead of adding to the old one.
            _fv = new FactoryView();
            _lastTop = 0;
            // Type is read and compared ignoring case, first against BN and then against SN, so
            // the Header must carry it.
            if (_value.Header.GetValue<string>("Type").Equals("BN", StringComparison.InvariantCultureIgnoreCase))
                PreparingBatchWorkflow();
            else if (_value.Header.GetValue<string>("Type").Equals("SN", StringComparison.InvariantCultureIgnoreCase))
                PreparingSerialWorkflow();

            return _fv;
        }

        private void PreparingBatchWorkflow()
        {
            bool showClassification = ShowClassificationBatch();

            FactoryLabelControl lblQty = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblNoOfCreate = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblClassification = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblLocation = TemplateControl.GoodsReceipt.Manager.GetLabel();

            // Both boxes come from the quantity template, which binds to Quantity. The second box
            // is rebound to NoOfCreate below.
            FactoryControl tbx = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            FactoryControl tbxNoOfCreate = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            // The calculator button is never given to the resizer and keeps the template's fixed
            // left 57 and top 60.
            FactoryControl btnCalc = TemplateControl.GoodsReceipt.Manager.GetBtnCalculator();
            FactoryControl tbxClassification = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();
            FactoryControl tbxLocation = TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            // Widened from the template's 72 to 80.
            lblNoOfCreate.With = 80;

            tbxNoOfCreate.BindField = "NoOfCreate";
            lblQty.SetText("Quantity");
            lblNoOfCreate.SetText("No. Of Create");
            lblClassification.SetText("Classification");
            lblLocation.SetText("Location");
            // Only controls added to the resizer are laid out by it. The optional boxes are added
            // under the same flags that later decide whether they go into the view.
            var resizer = new ControlTopResizer(63);
            resizer.AddControl(tbx);
            resizer.AddControl(tbxNoOfCreate);

            if (showClassification)
                resizer.AddControl(tbxClassification);

            if (_value["ShowBinSelection"])
                resizer.AddControl(tbxLocation);

            resizer.Resize();

            // Labels take their Top from their box after Resize, so this must follow it. For
            // example, a box at Top 100 puts its label at 106.
            lblQty.Top = tbx.Top + 6;
            lblNoOfCreate.Top = tbxNoOfCreate.Top + 6;

            _fv.AddControls(lblQty);
            _fv.AddControls(lblNoOfCreate);
            _fv.AddControls(tbx);
            _fv.AddControls(tbxNoOfCreate);
            _fv.AddControls(btnCalc);

            // Resize runs again before the last top is read, and _lastTop takes that value as the
            // start for the separator.
            resizer.Resize();
            _lastTop = resizer.GetLastControlTop();
            if (showClassification)
            {
                // The classification label is offset by 2 and the location label by 3, against 6
                // for the 25-high quantity boxes.
                lblClassification.With = 80;
                lblClassification.Top = tbxClassification.Top + 2;
                _fv.AddControls(lblClassification);
                _fv.AddControls(tbxClassification);
            }

            if (_value["ShowBinSelection"])
            {
                lblLocation.Top = tbxLocation.Top + 3;
                _fv.AddControls(lblLocation);
                _fv.AddControls(tbxLocation);
            }

            // The separator is added after all fixed rows, and PreparingCustomField for the batch
            // kind is called after it, so it sees _lastTop already moved past the separator.
            AddSepareteIcon();
            PreparingCustomField(Documents.Enums.CustomFieldItemTypeEnum.Batch);
        }

        /// <summary>
        /// Follows the batch flow without the quantity box and calculator button, so No. Of Create
        /// is the first row given to the resizer.
        /// </summary>
        private void PreparingSerialWorkflow()
        {
            bool showClassification = ShowClassificationSerial();

            FactoryLabelControl lblNoOfCreate = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblClassification = TemplateControl.GoodsReceipt.Manager.GetLabel();
            FactoryLabelControl lblLocation = TemplateControl.GoodsReceipt.Manager.GetLabel();

            FactoryControl tbxNoOfCreate = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            FactoryControl tbxClassification = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();
            FactoryControl tbxLocation = TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            lblNoOfCreate.With = 80;

            tbxNoOfCreate.BindField = "NoOfCreate";
            lblNoOfCreate.SetText("No. Of Create");
            lblClassification.SetText("Classification");
            lblLocation.SetText("Location");

            var resizer = new ControlTopResizer(63);
            resizer.AddControl(tbxNoOfCreate);

            if (showClassification)
                resizer.AddControl(tbxClassification);

            if (_value["ShowBinSelection"])
                resizer.AddControl(tbxLocation);

            resizer.Resize();

            lblNoOfCreate.Top = tbxNoOfCreate.Top + 6;

            _fv.AddControls(lblNoOfCreate);
            _fv.AddControls(tbxNoOfCreate);

            resizer.Resize();
            _lastTop = resizer.GetLastControlTop();
            
            if (showClassification)
            {
                lblClassification.With = 80;
                lblClassification.Top = tbxClassification.Top + 2;
                _fv.AddControls(lblClassification);
                _fv.AddControls(tbxClassification);
            }

            if (_value["ShowBinSelection"])
            {
                lblLocation.Top = tbxLocation.Top + 3;
                _fv.AddControls(lblLocation);
                _fv.AddControls(tbxLocation);
            }

            AddSepareteIcon();
            // Uses the Serial kind here, where the batch layout uses Batch.
            PreparingCustomField(Documents.Enums.CustomFieldItemTypeEnum.Serial);
        }
    }
}
