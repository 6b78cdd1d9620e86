/*
 * Builds the form layout (a FactoryView of labels and text boxes) for automatically creating batch
 * or serial numbers in a goods-receipt-like transaction. PreparingFactoryView resets the shared
 * _fv and _lastTop and then picks the batch or serial branch from the header "Type" value. Any
 * other type returns an empty view. Each branch takes template controls and passes the ones it
 * will show to a ControlTopResizer created with 63, which sets their Top values. It then places
 * each label relative to its text box and stores the last resized top in _lastTop. It ends by
 * adding the separator icon and the custom fields for its item type.
 */
using CylaLia.Base.WorkflowStepSettings.Factory;
using CylaLia.Base.WorkflowStepSettings.Tools.Transaction.CatchWeight;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Base.Extensions;

namespace CylaLia.Base.WorkflowStepSettings.Tools.Transaction.GoodsReceiptAndSimilar
{
    public class AutomaticCreationBuilderWorkflow : CommonBuilderWorkflow
    {
        public AutomaticCreationBuilderWorkflow(CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, WMSConnection conn, TransactionWMS transaction)
            : base(value, conn, transaction)
        {
        }

        public override FactoryView PreparingFactoryView()
        {
            // A new view and top on every call keep controls from an earlier call out of this
            // layout.
            _fv = new FactoryView();
            _lastTop = 0;

            // The match ignores case, so "bn" and "BN" both select the batch branch.
            if (_value.Header.GetValue<string>("Type").Equals("BN", System.StringComparison.InvariantCultureIgnoreCase))
                PreparingBatchWorkflow();
            else if (_value.Header.GetValue<string>("Type").Equals("SN", System.StringComparison.InvariantCultureIgnoreCase))
                PreparingSerialWorkflow();
            return _fv;
        }

        private void PreparingBatchWorkflow()
        {
            bool showClassification = ShowClassificationBatch();
            bool catchWeight = CatchWeightEnabled();
            // True only when catch weight is on, the header has InvUoM set to false, and
            // BaseDocumentType exists and equals "22" (case-insensitive).
            bool CatchWeightWithoutConversionToInventoryUoM = catchWeight && _value.Header.Exists(k => k.Name.EqualsICIC("InvUoM")) && !(bool)_value["InvUoM"] && _value.Header.Exists(k => k.Name.EqualsICIC("BaseDocumentType")) && _value.GetValue<string>("BaseDocumentType", null).EqualsICIC(22.ToString());

            var lblQuantity = TemplateControl.GoodsReceipt.Manager.GetLabel();
            var lblQuantityCatchWeight = TemplateControl.GoodsReceipt.Manager.GetLabel();
            var lblNumberOfCreateCatchWeight = TemplateControl.GoodsReceipt.Manager.GetLabel();
            var lblClassification = TemplateControl.GoodsReceipt.Manager.GetLabel();
            var lblBin = TemplateControl.GoodsReceipt.Manager.GetLabel();

            var txtQuantity = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            var txtNumberOfCreateCatchWeight = TemplateControl.GoodsReceipt.Manager.GetQuantityCatchWeightSmallTbx();
            var txtNumberOfCreates = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            var btnCalculator = TemplateControl.GoodsReceipt.Manager.GetBtnCalculator();
            var txtClassification = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();

            // PFPickReceipt uses its own location text box template, and every other transaction
            // uses the goods-receipt one.
            var txtBin = _transaction == TransactionWMS.PFPickReceipt ? TemplateControl.PFPickReceipt.Manager.GetTextBoxLocation() : TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            lblNumberOfCreateCatchWeight.With = 80;
            txtNumberOfCreates.BindField = "NoOfCreate";
            lblQuantity.SetText("Quantity");
            lblNumberOfCreateCatchWeight.SetText("No. Of Create");
            lblClassification.SetText("Classification");
            lblBin.SetText("Location");

            // Controls go to the resizer in this order: quantity and count, then the optional
            // catch-weight, classification and location boxes.
            var resizer = new ControlTopResizer(63);

            resizer.AddControl(txtQuantity);
            resizer.AddControl(txtNumberOfCreates);

            // A non-empty ExtraField pushes the lower rows down by 18. For example, the
            // classification label then sits at its box top + 2 + 18.
            int additionalSpace = string.IsNullOrEmpty(_value.GetValue<string>("ExtraField", null)) ? 0 : 18;

            if (catchWeight)
            {
                if (CatchWeightWithoutConversionToInventoryUoM)
                {

                    // The UoM label uses UoMCatchWeight unless it is empty or "BOX". Otherwise it
                    // uses InvntryUom if that field exists and is not empty, and otherwise "(Inv.
                    // Un.)". For example, UoMCatchWeight "BOX" with InvntryUom "KG" gives "Qty
                    // KG".
                    var catchWeightUoM = !string.IsNullOrEmpty(_value.GetValue<string>("UoMCatchWeight", null)) && !_value.GetValue<string>("UoMCatchWeight", null).EqualsICIC("BOX") ? _value.GetValue<string>("UoMCatchWeight", null) : (_value.Header.Exists(k => k.Name.EqualsICIC("InvntryUom")) && !string.IsNullOrEmpty(_value.GetValue<string>("InvntryUom", null)) ? _value.GetValue<string>("InvntryUom", null) : "(Inv. Un.)");
                    lblQuantity.SetText($"Qty {catchWeightUoM}");
                    lblQuantityCatchWeight.SetText($"Qty {_value.GetValue<string>("UoM", null)}");
                }
                else
                {
                    // Otherwise a shared helper sets both quantity labels and is given the
                    // connection.
                    CatchWeightUoMLabelsTool.CatchWeightUoMLabelsSet(_value, lblQuantity, lblQuantityCatchWeight, _connection);
                }

                resizer.AddControl(txtNumberOfCreateCatchWeight);
            }

            if (showClassification)
                resizer.AddControl(txtClassification);

            // A false ShowBinSelection leaves the location box out of the resizer, so it does not
            // take a row.
            if (_value["ShowBinSelection"])
            {
                resizer.AddControl(txtBin);
            }

            resizer.Resize();

            // Label tops come from the text box tops, so these assignments must come after Resize.
            lblQuantity.Top = txtQuantity.Top + 6;
            lblQuantityCatchWeight.Top = txtNumberOfCreateCatchWeight.Top + 6;

            lblNumberOfCreateCatchWeight.Top = txtNumberOfCreates.Top + 6;

            _fv.AddControls(lblQuantity);
            _fv.AddControls(lblNumberOfCreateCatchWeight);
            _fv.AddControls(txtQuantity);
            _fv.AddControls(txtNumberOfCreates);

            resizer.Resize();
            // _lastTop is read before the ExtraField shift below, so it does not include the
            // 18-pixel gap.
            _lastTop = resizer.GetLastControlTop();

            if (showClassification)
            {
                lblClassification.With = 80;
                // Classification and location get the extra gap here, before the quantity row gets
                // it further down.
                lblClassification.Top = txtClassification.Top + 2 + additionalSpace;
                txtClassification.Top += additionalSpace;
                _fv.AddControls(lblClassification);
                _fv.AddControls(txtClassification);

            }

            if (_value["ShowBinSelection"])
            {
                lblBin.Top = txtBin.Top + 3 + additionalSpace;
                txtBin.Top += additionalSpace;
                _fv.AddControls(lblBin);
                _fv.AddControls(txtBin);
            }
            // Catch weight adds the second quantity label and box. Without it, the calculator
            // button is shown instead.
            if (catchWeight)
            {
                _fv.AddControls(lblQuantityCatchWeight);
                _fv.AddControls(txtNumberOfCreateCatchWeight);
            }
            else
            {
                _fv.AddControls(btnCalculator);
            }

            // This moves the quantity row, the calculator and the catch-weight controls by the
            // same gap. The button and catch-weight controls move even when they were not added to
            // the view.
            if (additionalSpace > 0)
            {
                lblQuantity.Top += additionalSpace;
                lblNumberOfCreateCatchWeight.Top += additionalSpace;
                txtQuantity.Top += additionalSpace;
                txtNumberOfCreates.Top += additionalSpace;
                btnCalculator.Top += additionalSpace;
                lblQuantityCatchWeight.Top += additionalSpace;
                txtNumberOfCreateCatchWeight.Top += additionalSpace;
            }

            // The separator icon gets the same gap, so it stays in step with the shifted rows.
            AddSepareteIcon(additionalSpace);
            PreparingCustomField(CustomFieldItemTypeEnum.Batch);
        }

        /// <summary>
        /// Serial items get only the count, classification and location rows, with no quantity,
        /// catch-weight or calculator controls and no ExtraField gap.
        /// </summary>
        private void PreparingSerialWorkflow()
        {
            bool showClassification = ShowClassificationSerial();

            var lblNumberOfCreateCatchWeight = TemplateControl.GoodsReceipt.Manager.GetLabel();
            var lblClassification = TemplateControl.GoodsReceipt.Manager.GetLabel();
            var lblBin = TemplateControl.GoodsReceipt.Manager.GetLabel();

            var txtNumberOfCreates = TemplateControl.GoodsReceipt.Manager.GetQuantitySmallTbx();
            var txtClassification = TemplateControl.GoodsReceipt.Manager.GetTextBoxClassification();

            var txtBin = _transaction == TransactionWMS.PFPickReceipt ? TemplateControl.PFPickReceipt.Manager.GetTextBoxLocation() : TemplateControl.GoodsReceipt.Manager.GetTextBoxLocation();

            lblNumberOfCreateCatchWeight.With = 80;
            txtNumberOfCreates.BindField = "NoOfCreate";
            lblNumberOfCreateCatchWeight.SetText("No. Of Create");
            lblClassification.SetText("Classification");
            lblBin.SetText("Location");

            var resizer = new ControlTopResizer(63);

            resizer.AddControl(txtNumberOfCreates);

            if (showClassification)
                resizer.AddControl(txtClassification);

            if (_value["ShowBinSelection"])
            {
                resizer.AddControl(txtBin);
            }

            resizer.Resize();

            // Set after the first Resize for the same reason as in the batch branch.
            lblNumberOfCreateCatchWeight.Top = txtNumberOfCreates.Top + 6;

            _fv.AddControls(lblNumberOfCreateCatchWeight);
            _fv.AddControls(txtNumberOfCreates);

            resizer.Resize();
            _lastTop = resizer.GetLastControlTop();

            if (showClassification)
            {
                lblClassification.With = 80;
                // Here the offsets do not add a gap. They use + 2 for classification and + 3 for
                // location, as in the batch branch.
                lblClassification.Top = txtClassification.Top + 2;
                _fv.AddControls(lblClassification);
                _fv.AddControls(txtClassification);

            }

            if (_value["ShowBinSelection"])
            {
                lblBin.Top = txtBin.Top + 3;
                _fv.AddControls(lblBin);
                _fv.AddControls(txtBin);
            }

            // Zero is passed because this layout never applies the ExtraField gap.
            AddSepareteIcon(0);
            PreparingCustomField(CustomFieldItemTypeEnum.Serial);
        }
    }
}
